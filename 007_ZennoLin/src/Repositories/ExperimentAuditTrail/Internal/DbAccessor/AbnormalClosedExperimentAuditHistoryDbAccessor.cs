/*
 * Recovers an audit session that was left open by finding the oldest row of the
 * ActiveExperimentAuditSession table and running repair operations on it. Callers first get that
 * row with GetFirstUnclosedSession and then pass it back into the other methods. Each of those
 * methods converts the active row to an ExperimentAuditSession through the extension below. It
 * then hands the work to a new ExperimentAuditSessionDbAccessor that shares this class's database
 * context, so every call goes through the same context.
 */
using ZennoLin.Internal.DbContxt;
using ZennoLin.Internal.DbSchema.Entities;
using System.Data.SQLite;
using System.Linq;

namespace ZennoLin.Repositories.ExperimentAuditTrail.Internal.DbAccessor
{
    internal class AbnormalClosedExperimentAuditHistoryDbAccessor
    {
        private readonly AppDbContext _DbContext;

        public AbnormalClosedExperimentAuditHistoryDbAccessor(AppDbContext dbContext)
        {
            _DbContext = dbContext;
        }

        /// <summary>
        /// Ordering by ROWID ascending with LIMIT 1 picks the row with the smallest rowid.
        /// FirstOrDefault returns null when the table has no rows, so callers must check the result
        /// before using it.
        /// </summary>
        public ActiveExperimentAuditSession GetFirstUnclosedSession()
        {
            return _DbContext.Database
                             .SqlQuery<ActiveExperimentAuditSession>("SELECT * FROM [ActiveExperimentAuditSession] ORDER BY ROWID ASC LIMIT 1;")
                             .FirstOrDefault();
        }

        public void AddAuditRecord(ActiveExperimentAuditSession targetSession, ExperimentAuditRecord record)
        {
            var dbAccessor = new ExperimentAuditSessionDbAccessor(_DbContext);
            dbAccessor.AddAuditRecord(record, targetSession.ToExperimentAuditSession());
        }

        public void MergeAuditRecords(ActiveExperimentAuditSession targetSession, AuditRecordsMergePolicy policy)
        {
            var dbAccessor = new ExperimentAuditSessionDbAccessor(_DbContext);
            dbAccessor.MergeAuditRecords(targetSession.ToExperimentAuditSession(), policy);
        }

        public void ClearAllUnsavedAuditRecordsOf(ActiveExperimentAuditSession targetSession)
        {
            var dbAccessor = new ExperimentAuditSessionDbAccessor(_DbContext);
            dbAccessor.ClearUnsavedAuditHistory(targetSession.ToExperimentAuditSession());
        }

        public void UpdateExperiment(ActiveExperimentAuditSession targetSession, string experimentChecksum)
        {
            var dbAccessor = new ExperimentAuditSessionDbAccessor(_DbContext);
            dbAccessor.UpdateExperiment(targetSession.ToExperimentAuditSession(), experimentChecksum);
            // The in-memory checksum is changed only after the database call returns. If that call
            // throws, targetSession keeps its old checksum.
            targetSession.Checksum = experimentChecksum;
        }

        public void CloseProcessAbnormalSession(ActiveExperimentAuditSession targetSession)
        {
            var dbAccessor = new ExperimentAuditSessionDbAccessor(_DbContext);

            var session = targetSession.ToExperimentAuditSession();
            // The flag is set on the newly built ExperimentAuditSession that is handed to the
            // close call, not on targetSession.
            session.HasSavedRecords = true;
            dbAccessor.CloseExperimentAuditHistory(session);
        }
    }

    internal static class ActiveExperimentAuditSessionExtension
    {
        /// <summary>
        /// A null active session gives null rather than throwing, and the session's IsNew value is
        /// passed to the constructor as its second argument.
        /// </summary>
        public static ExperimentAuditSession ToExperimentAuditSession(this ActiveExperimentAuditSession activeSession)
        {
            if (activeSession == null)
                return null;

            return new ExperimentAuditSession(activeSession, activeSession.IsNew);
        }
    }
}
