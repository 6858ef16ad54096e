/*
 * Backup error codes; members after Unkown = 0 number implicitly from 1, so inserting one
 * renumbers later members.
 */
namespace ZennoLin.Maintenance
{
    public enum DbBackupErrorId
    {
        Unkown = 0,

        Failed2AccessSourceDbFile,

        Failed2AccessTargetPath,

        Failed2CreateTargetDbFile,

        InsufficientSpace,

        Failed2WriteTargetDbFileCommon,

        Failed2WriteTargetDbFileDiskFull
    }
}
