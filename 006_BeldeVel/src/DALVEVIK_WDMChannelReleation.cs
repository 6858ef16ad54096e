/*
 * Stored configuration of one channel slot in a WDM: channel ID, high-voltage index HID, name,
 * filter, fluorescence names, WDM ID and the channel definition ChannelFLID, plus a runtime link
 * to a WDMChannel that is not serialized. ToString shows the channel name, or the first
 * fluorescence name when the channel name is empty. IsUsed is true when a name is set, or when
 * fluorescence names and a filter are both set. IsValid accepts those used slots and also a slot
 * that is completely empty, and rejects partial ones, such as a filter with no fluorescence names
 * and no channel name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelroVel;
using BeldeVel.HardWare;

namespace BeldeVel
{
    /// <summary>
    /// 小管的主要配置项,非运行时数据，数据顶层
    /// </summary>
    [Serializable]
    public class DALVEVIK_WDMChannelReleation
    {
        /// <summary>
        /// Not serialized, so this is null after deserialization until the runtime channel is
        /// assigned again.
        /// </summary>
        [NonSerialized]
        private DALVEVIK_WDMChannel m_WDMChannel;

        /// <summary>
        /// channel unique ID. e.g: 0 1 2 3.
        /// </summary>
        public int ChannelID { get; set; }

        /// <summary>
        /// 对应的高压通道的序列号,从 0 起始
        /// </summary>
        public int HID { get; set; }
        /// <summary>
        /// channel name. a-zA-Z
        /// </summary>
        public string ChannelName { get; set; }

        /// <summary>
        /// Filter must match filter
        /// </summary>
        public string Filter { get; set; }

        /// <summary>
        /// fluorencence name,list
        /// </summary>
        public List<string> ListFluorescenceName { get; set; }

        /// <summary>
        /// 小管ID
        /// </summary>
        public EnumWDM_ID WDM_ID { get; set; }

        /// <summary>
        /// Takes no part in IsEqual. It defaults to FSC in the constructor.
        /// </summary>
        public EnumChannelDefine ChannelFLID { get; set; }

        public override string ToString()
        {
            if (!string.IsNullOrEmpty (this.ChannelName))
            {
                return this.ChannelName;
            }
            // Example: an empty ChannelName with fluorescence names ["A", "B"] gives "A". With no
            // names either, it gives "".
            return this.FluorescenceName;
        }

        /// <summary>
        /// 小管配置项信息最终要去重定位到具体的小管
        /// </summary>
        public DALVEVIK_WDMChannel WDMChannel
        {
            get { return m_WDMChannel; }
            set { m_WDMChannel = value; }
        }

        /// <summary>
        /// simple property
        /// </summary>
        public string FluorescenceName
        {
            get
            {
                // Needs ListFluorescenceName to be non-null. The constructor supplies an empty
                // list.
                if (this.ListFluorescenceName.Count > 0)
                {
                    return this.ListFluorescenceName[0];
                }
                return "";
            }
        }

        public DALVEVIK_WDMChannelReleation()
        {
            this.WDM_ID = EnumWDM_ID.None;
            this.ChannelID = 0;
            this.ChannelName = "";
            this.Filter = "";
            // HID is not set here and stays 0.
            this.ChannelFLID = EnumChannelDefine.FSC;
            this.ListFluorescenceName = new List<string>();
        }

        /// <summary>
        /// 是否有效的通道配置
        /// </summary>
        /// <returns></returns>
        public bool IsValid()
        {
            // pass
            if (string.IsNullOrEmpty (this.ChannelName) == false || (this.ListFluorescenceName.Count > 0 && string.IsNullOrEmpty(this.Filter) == false))
                return true;

            // pass
            if (this.ListFluorescenceName.Count == 0 && string.IsNullOrEmpty(this.ChannelName) == true && string.IsNullOrEmpty(this.Filter) == true)
                return true;

            // Otherwise fail
            return false;
        }

        /// <summary>
        /// 是否已使用的通道配置
        /// </summary>
        /// <returns></returns>
        public bool IsUsed()
        {
            // pass
            if (string.IsNullOrEmpty(this.ChannelName) == false || (this.ListFluorescenceName.Count > 0 && string.IsNullOrEmpty(this.Filter) == false))
                return true;

            // Also false for a slot that has only a filter, or only fluorescence names.
            return false;
        }

        /// <summary>
        /// 判断两个对象是否相同
        /// </summary>
        /// <param name="wdmChannelRelation"></param>
        /// <returns></returns>
        public bool IsEqual(DALVEVIK_WDMChannelReleation wdmChannelRelation)
        {
            // Compares ChannelID, HID, name, filter, WDM_ID and the fluorescence list in order.
            // ChannelFLID and the WDMChannel link are not compared.
            if (this.ChannelID != wdmChannelRelation.ChannelID)
                return false;

            if (this.HID != wdmChannelRelation.HID)
                return false;

            if (string.Equals(this.ChannelName, wdmChannelRelation.ChannelName, StringComparison.Ordinal) == false)
                return false;

            // String == is an ordinal comparison, the same as the explicit check on ChannelName.
            if (this.Filter != wdmChannelRelation.Filter)
                return false;

            if (this.WDM_ID != wdmChannelRelation.WDM_ID)
                return false;

            // Checking the count first keeps the index loop within range, and the loop makes list
            // order significant.
            if (this.ListFluorescenceName.Count != wdmChannelRelation.ListFluorescenceName.Count)
                return false;

            for (int i = 0; i < this.ListFluorescenceName.Count; i++)
            {
                if (string.Equals(this.ListFluorescenceName[i], wdmChannelRelation.ListFluorescenceName[i], StringComparison.Ordinal) == false)
                    return false;
            }
            return true;
        }
    }

}
