/*
 * Display modes for the tube list, numbered explicitly from 0 to 2.
 */
namespace VelbeFen
{
    public enum TubeIconDisplayMode
    {
        Details = 0,
        LargeIcon = 1,
        SmallIcon = 2,
    }
}
