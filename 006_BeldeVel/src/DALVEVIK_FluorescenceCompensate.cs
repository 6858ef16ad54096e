/*
 * Compensation settings for one fluorochrome: autofluorescence, gain and an ordered list of
 * compensation items. IsEqual uses exact float comparison for AutoFluorescence, then compares the
 * list counts and each pair of items at the same index through DALVEVIK_CompensateItem.IsEqual.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BeldeVel
{
    /// <summary>
    /// 荧光补偿
    /// \分层次模型\层次一：样品激光通道的定义\ （界面设计 Tab 1 ）
    /// </summary>
    [Serializable]
    public class DALVEVIK_FluorescenceCompensate
    {
        /// <summary>
        /// 自动荧光
        /// </summary>
        public float AutoFluorescence { get; set; }

        /// <summary>
        /// 增益, 三级行管级别
        /// </summary>
        public int Gain { get; set; }
        /// <summary>
        /// 补偿项，一组，他们是有关系的
        /// </summary>
        public List<DALVEVIK_CompensateItem> ListCompensateItem { get; set; }

        /// <summary>
        /// ctor
        /// </summary>
        public DALVEVIK_FluorescenceCompensate()
        {
            this.AutoFluorescence = 0;
            this.Gain = 0;
            // Starts with an empty list, so Count and the loop in IsEqual work on a new object.
            this.ListCompensateItem = new List<DALVEVIK_CompensateItem>();
        }

        public bool IsEqual(DALVEVIK_FluorescenceCompensate fluorescenceCompensate)
        {

            if (this.AutoFluorescence != fluorescenceCompensate.AutoFluorescence)
                return false;

            if (this.Gain != fluorescenceCompensate.Gain)
                return false;

            // Checking the count first keeps the index loop below within range for both lists.
            if (this.ListCompensateItem.Count != fluorescenceCompensate.ListCompensateItem.Count)
                return false;

            // Order matters: the same items in a different order compare as unequal.
            for (int i = 0; i < this.ListCompensateItem.Count; i++)
            {
                if (this.ListCompensateItem[i].IsEqual(fluorescenceCompensate.ListCompensateItem[i]) == false)
                    return false;
            }

            return true;
        }
    }
}
