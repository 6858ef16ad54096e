/*
 * Holds a well location string next to a WellInfo. The constructor sets them to an empty string
 * and a new default WellInfo, so neither starts null.
 */
namespace ZenmeTia
{
    public class CompensationSetupWellInfo
    {
        #region props
        /// <summary>
        /// 孔位
        /// </summary>
        public string WellLocation { get; set; }

        /// <summary>
        /// 孔信息
        /// </summary>
        public WellInfo WellInfo { get; set; }

        #endregion props
        public CompensationSetupWellInfo( )
        {
            this.WellLocation = string.Empty;
            this.WellInfo = new WellInfo( );
        }
    }
}
