/*
 * WDM port layouts with fixed values: Single_Port 0 and Dual_Port 1.
 */
namespace BeldeVel
{
    public enum EnumWDM_Type
    {
        Single_Port  = 0,
        Dual_Port = 1,
    }
}
