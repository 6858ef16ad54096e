/*
 * Backup state flag; BackedUp is 0, so an unset value reads as BackedUp.
 */
namespace ZennoLin.Repositories
{
    public enum DatabaseBackupFlag
    {
        BackedUp = 0, // Default value

        Installed = 1,

        Upgraded = 2,
    }
}
