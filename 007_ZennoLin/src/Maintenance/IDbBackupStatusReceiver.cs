/*
 * Callbacks across a backup's lifecycle: start, byte progress, errors and completion status. Two
 * ErrorOccurred overloads return a retry flag through an out parameter, letting the receiver ask
 * for another attempt.
 */
namespace ZennoLin.Maintenance
{
    public interface IDbBackupStatusReceiver
    {
        void CopyStarted();

        void ProgressChanged(long copiedSizeBytes, long totalFileSizeBytes);

        void ErrorOccurred(DbBackupException ex);

        void ErrorOccurred(InaccessibleFileOrPathException ex, out bool retry);

        void ErrorOccurred(InsuffientSpaceException ex, out bool retry);

        void CopyCompleted(BackupCompleteStatus status);
    }
}
