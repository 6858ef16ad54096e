/*
 * Plot kinds coded -1 to 6; Null is -1, so the default value 0 means Histogram.
 */
namespace TelviVel.RecordInfo
{
    public enum EnumPlotType
    {
        Null = -1,
        Histogram = 0,
        Dot = 1,
        Density_Gray = 2,
        Density_Color = 3,
        Histogram_MultiTube = 4,
        Contour = 5,
        Dot_MultiTube = 6
    }
}
