/*
 * PD identifiers: None is -1, PD_1 to PD_6 are 0 to 5, and PD_COUNT is 6.
 */
namespace BeldeVel
{
    public enum EnumPD_ID
    {
        None = -1,
        PD_1,
        PD_2,
        PD_3,
        PD_4,
        PD_5,
        PD_6,
        PD_COUNT,

    }
}
