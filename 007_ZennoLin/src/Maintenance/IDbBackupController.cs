/*
 * Pause, resume and cancel controls for a running backup, queried through IsCancelationRequested
 * and WaitUntilContinue.
 */
namespace ZennoLin.Maintenance
{
    public interface IDbBackupController
    {
        void Pause();
        void Resume();
        void Cancel();

        bool IsCancelationRequested { get; }

        bool WaitUntilContinue();
    }
}
