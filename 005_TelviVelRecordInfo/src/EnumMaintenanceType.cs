/*
 * Kinds of maintenance, numbered implicitly from 0, with None as the default.
 */
namespace TelviVel.RecordInfo
{
    public enum EnumMaintenanceType
    {
        None,
        WashingLiquid,
        SheathFilter,
        PumpPipe
    }
}
