/*
 * One fluorochrome with a name, an emission wavelength and its compensation settings. IsEqual
 * compares the name ordinally and the wavelength, then delegates to the compensation object's
 * IsEqual, which compares its item list in order.
 */
using System;

namespace BeldeVel
{
    /// <summary>
    /// 单个荧光素
    /// \分层次模型\层次一：样品激光通道的定义\ （界面设计 Tab 1 ）
    /// </summary>
    [Serializable]
    public class DALVEVIK_Fluorescence
    {
        /// <summary>
        /// 荧光名字
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 荧光波长
        /// </summary>
        public int WaveLength { get; set; }

        /// <summary>
        /// 补偿对象
        /// </summary>
        public DALVEVIK_FluorescenceCompensate FluorescenceCompensate { get; set; }

        /// <summary>
        /// ctor
        /// </summary>
        public DALVEVIK_Fluorescence()
        {
            this.Name = "";
            this.WaveLength = 0;

            // Always creates a compensation object, so IsEqual can call it on both sides. If a
            // null is assigned later, the comparison throws.
            this.FluorescenceCompensate = new DALVEVIK_FluorescenceCompensate();
        }

        public bool IsEqual(DALVEVIK_Fluorescence fluorescence)
        {
            if (string.Equals(this.Name, fluorescence.Name, StringComparison.Ordinal) == false)
                return false;

            if (this.WaveLength != fluorescence.WaveLength)
                return false;

            // Also compares the compensation object of the argument, so that object must not be
            // null.
            if (this.FluorescenceCompensate.IsEqual(fluorescence.FluorescenceCompensate) == false)
                return false;

            return true;
        }

    }
}
