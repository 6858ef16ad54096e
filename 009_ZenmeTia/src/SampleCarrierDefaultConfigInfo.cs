/*
 * Holds the default settings for a sample carrier: its type and type name, the well order, and
 * whether mixing and cleaning run, with their times. The constructor picks a 96-well plate and
 * derives the name from it through SampleCarrierTypeUtils. It also selects
 * Regular_Rect_X_Straight, turns mixing and cleaning off and sets both times to 2000.
 */
using BeldeVel;

namespace ZenmeTia
{
    public class SampleCarrierDefaultConfigInfo
    {
        #region props

        /// <summary>
        ///  样品栈排序速度
        /// </summary>
        public EnumSampleOrder Sampleorder  { get; set; }

        /// <summary>
        /// 样品栈类型
        /// </summary>
        public EnumSampleCarrierType SampleCarrierType { get; set; }

        /// <summary>
        /// 样品栈类型字符串
        /// </summary>
        public string SampleCarrierTypeName { get; set; }

        /// <summary>
        /// 是否需要翻转
        /// </summary>
        public bool IsMix { get; set; }

        /// <summary>
        /// 是否需要清洗
        /// </summary>
        public bool IsClean { get; set; }

        /// <summary>
        /// 翻转时间
        /// </summary>
        public int MixTime { get; set; }

        /// <summary>
        /// 清洗时间
        /// </summary>
        public int CleanTime { get; set; }

        #endregion props
        public SampleCarrierDefaultConfigInfo( )
        {
            this.SampleCarrierType = EnumSampleCarrierType.Plate96;
            // The name is computed once here; changing SampleCarrierType later does not update it.
            this.SampleCarrierTypeName = SampleCarrierTypeUtils.SampleCarrierTypeToString( this.SampleCarrierType );

            this.Sampleorder = EnumSampleOrder.Regular_Rect_X_Straight;

            this.IsMix = false;
            this.IsClean = false;

            this.MixTime = 2000;
            this.CleanTime = 2000;
        }
    }
}
