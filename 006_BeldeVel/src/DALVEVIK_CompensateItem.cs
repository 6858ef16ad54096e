using System;
using BeldeVel.HardWare;

namespace BeldeVel
{
    /// <summary>
    /// 补偿项的定义，对应关系: 0 对应 F1 ， 3,对应 F4
    /// \分层次模型\层次一：样品激光通道的定义\ （界面设计 Tab 1 ）
    /// </summary>
    [Serializable]
    public class DALVEVIK_CompensateItem
    {
        /// <summary>
        /// 补偿系数, 除了当前荧光素的补偿系数为1外，其他荧光检测器都不会等于1
        /// </summary>
        public float Compensate { get; set; }

        /// <summary>
        /// 增益,三级行管级别
        /// </summary>
        public int Gain { get; set; }

        /// <summary>
        /// 滤光片
        /// </summary>
        public string Filter { get; set; }

        /// <summary>
        /// 小管ID，运行时类似 WDM_ID , 本身没有实际效果
        /// </summary>
        public EnumWDM_ID WDM_ID { get; set; }

        /// <summary>
        ///  检测器对应的荧光素
        /// </summary>
        public string Fluorescence { get; set; }

        /// <summary>
        /// Starts every text field as "" rather than null so IsEqual compares values without null
        /// handling.
        /// </summary>
        public DALVEVIK_CompensateItem()
        {
            this.Compensate = 0;
            this.Gain = 0;
            this.Filter = "";
            this.WDM_ID = EnumWDM_ID.None;
            this.Fluorescence = "";
        }

        /// <summary>
        /// 比较所有补偿项字段是否相同
        /// </summary>
        /// <param name="compensateItem"></param>
        /// <returns></returns>
        public bool IsEqual(DALVEVIK_CompensateItem compensateItem)
        {

            // Exact float comparison: coefficients equal only if bit-for-bit the same value, so a
            // recomputed coefficient may compare unequal.
            if (this.Compensate != compensateItem.Compensate)
                return false;

            if (this.Gain != compensateItem.Gain)
                return false;

            // String == here is ordinal and case-sensitive, so "530/30" and "530/30 " differ.
            if (this.Filter != compensateItem.Filter)
                return false;

            if (this.WDM_ID != compensateItem.WDM_ID)
                return false;

            if (this.Fluorescence != compensateItem.Fluorescence)
                return false;

            return true;
        }

    }
}
