/*
 * Result of a maintenance action; Unknown is 0, the default, and the rest number 1 to 3.
 */
namespace ZennoLin.Maintenance
{
    public enum DbMaintenanceActionStatus
    {
        Unknown = 0,
        Success,
        Failed,
        Cancelled
    }
}
