/*
 * Outcomes of a finished backup copy; Unkown, value 0, is the default.
 */
namespace ZennoLin.Maintenance
{
    public enum BackupCompleteStatus
    {
        Unkown,

        Canceled,

        Failed,

        Succeeded,
    }
}
