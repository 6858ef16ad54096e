/*
 * Filter kinds with fixed values: long pass 0, band pass 1, short pass 2.
 */
namespace BeldeVel
{
    public enum EnumFilterType
    {
        LongPass = 0,
        BandPass = 1,
        ShortPass = 2,
    }
}
