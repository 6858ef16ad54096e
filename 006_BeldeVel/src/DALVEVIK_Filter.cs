/*
 * An optical filter defined by type, wavelength and pass value. Its Name is derived rather than
 * stored. IsEqual compares the name and all three fields, so two filters match only when every
 * setting is the same.
 */
using System;

namespace BeldeVel
{
    /// <summary>
    ///  CFC
    /// \分层次模型\层次一：样品激光通道的定义\ （界面设计 Tab 1 ）
    /// </summary>
    [Serializable]
    public class DALVEVIK_Filter
    {
        /// <summary>
        /// 滤光片名字
        /// </summary>
        public string Name
        {
            get
            {
                // Built from WaveLength and PassValue, for example 530 and 30 give "530/30". A
                // default filter gives "0/0".
                return  this.WaveLength.ToString () + "/" + this.PassValue.ToString ();
            }
        }
        /// <summary>
        /// 滤光片类型
        /// </summary>
        public EnumFilterType FilterType { get; set; }

        /// <summary>
        /// 波长
        /// </summary>
        public int WaveLength { get; set; }

        /// <summary>
        /// 光通量
        /// </summary>
        public int PassValue { get; set; }

        /// <summary>
        /// ctor
        /// </summary>
        public DALVEVIK_Filter()
        {
            // New filters default to LongPass with both numbers at 0.
            this.FilterType = EnumFilterType.LongPass;
            this.WaveLength = 0;
            this.PassValue = 0;
        }

        /// <summary>
        /// 使用比较特殊，过滤掉重复滤光片使用
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public bool IsEqual(DALVEVIK_Filter filter)
        {
            // Name comes from WaveLength and PassValue, so this check fails exactly when one of
            // those two differs.
            if (string.Equals(this.Name, filter.Name, StringComparison.Ordinal) == false)
                return false;
            if (this.FilterType != filter.FilterType)
                return false;
            if (this.WaveLength != filter.WaveLength)
                return false;
            if (this.PassValue != filter.PassValue)
                return false;
            return true;
        }
    }
}
