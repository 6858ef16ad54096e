/*
 * Callbacks for deleting old audit records: start, database access errors, and completion with a
 * success flag.
 */
using ZennoLin.Repositories;

namespace ZennoLin.Maintenance
{
    public interface IDbDeleteOldAuditRecordsStatusReceiver
    {
        void DeleteStarted();

        void ErrorOccurred(DatabaseAccessException ex);

        void DeleteCompleted(bool isSuccess);
    }
}
