/*
 * Handles an experiment audit session left open by an abnormal exit. It fetches the session
 * context, starts and closes that processing, adds the abnormal close audit record, merges records
 * and updates the experiment checksum. SessionDataAccessor is marked Obsolete in favour of
 * MergeAuditRecords, so using it causes a compiler warning.
 */
using System;
using ZennoLin.Internal.DbContxt;
using ZennoLin.Internal.DbSchema.Entities;

namespace ZennoLin.Repositories.ExperimentAuditTrail
{
    public interface IAbnormalClosedExperimentAuditSessionRepository : IDisposable
    {
        /// <summary>
        /// Used for Experiment database upgrade.
        /// </summary>
        Tuple<ExperimentAuditSession, long> GetSessionContext();

        void StartProcessAbnormalSession();

        void AddAbnormalExperimentCloseAuditRecord(ExperimentAuditRecord record);

        /// <summary>
        /// Crash recovery.
        /// </summary>
        [Obsolete("This method is out-dated, please use MergeAuditRecords(AuditRecordsMergePolicy policy) instead to merge on db side.")]
        IExperimentAuditSessionRecordsDataAccessor SessionDataAccessor { get; }

        void MergeAuditRecords(AuditRecordsMergePolicy policy);

        void UpdateExperiment(string checksum);

        void CloseProcessAbnormalSession();
    }
}
