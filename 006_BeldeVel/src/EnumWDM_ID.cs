/*
 * WDM identifiers: None is -1, WDM_1 to WDM_6 are 0 to 5, and WDM_COUNT is 6.
 */
namespace BeldeVel
{
    public enum EnumWDM_ID
    {
        None = -1,
        WDM_1,
        WDM_2,
        WDM_3,
        WDM_4, 
        WDM_5,
        WDM_6,
        WDM_COUNT,
    }
}
