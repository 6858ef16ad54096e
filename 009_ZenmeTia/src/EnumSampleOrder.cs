/*
 * Well sampling orders with fixed values 0 to 3, so stored numbers keep their meaning.
 */
namespace ZenmeTia
{
    /// <summary>
    ///  孔采集顺序     
    /// </summary>
    public enum EnumSampleOrder
    {
        Regular_Rect_X_Straight = 0,
        Regular_Rect_X_Winding = 1,
        Regular_Rect_Y_Straight = 2,
        Regular_Rect_Y_Winding = 3
    }
}
