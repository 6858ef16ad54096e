/*
 * Holds a worksheet's page size, orientation and four margins for audit records. It has helpers
 * that show the orientation as localized text, copy all six fields from another instance and
 * compare two instances field by field.
 */
namespace TelviVel.RecordInfo
{
    public class RecordValueWorksheetPageSetup : IRecordValue
    {
        public string PageSize = string.Empty;
        public bool IsLandscapeOrientation = false;
        public decimal LeftMargin = 0;
        public decimal RightMargin = 0;
        public decimal TopMargin = 0;
        public decimal BottomMargin = 0;

        public string GetPageOrientationString()
        {
            if (IsLandscapeOrientation)
            {
                return Properties.Resources.STRING_PAGESETUP_ORIENTATION_LANDSCAPE;
            }
            else
            {
                return Properties.Resources.STRING_PAGESETUP_ORIENTATION_PORTRAIT;
            }
        }

        /// <summary>
        /// Overwrites all six fields from resource; this instance remains the same object.
        /// </summary>
        public void CopyValue(RecordValueWorksheetPageSetup resource)
        {
            this.PageSize = resource.PageSize;
            this.IsLandscapeOrientation = resource.IsLandscapeOrientation;
            this.LeftMargin = resource.LeftMargin;
            this.RightMargin = resource.RightMargin;
            this.TopMargin = resource.TopMargin;
            this.BottomMargin = resource.BottomMargin;
        }

        /// <summary>
        /// Returns false when either side is null, including when both are. PageSize is compared
        /// ordinally, so case matters. Margins are compared as decimals by value, so 1.0 and 1.00
        /// are equal.
        /// </summary>
        public static bool Equals(RecordValueWorksheetPageSetup value1,RecordValueWorksheetPageSetup value2)
        {
            if (value1 == null || value2 == null)
            {
                return false;
            }
            if (!string.Equals(value1.PageSize,value2.PageSize, global::System.StringComparison.Ordinal))
            {
                return false;
            }
            if (value1.IsLandscapeOrientation != value2.IsLandscapeOrientation)
            {
                return false;
            }
            if (value1.LeftMargin != value2.LeftMargin)
            {
                return false;
            }
            if (value1.RightMargin != value2.RightMargin)
            {
                return false;
            }
            if (value1.TopMargin != value2.TopMargin)
            {
                return false;
            }
            if (value1.BottomMargin != value2.BottomMargin)
            {
                return false;
            }

            return true;
        }
    }
}
