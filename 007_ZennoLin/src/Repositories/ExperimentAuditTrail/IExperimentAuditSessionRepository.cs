using System;
using System.Collections.Generic;
using ZennoLin.Internal.DbSchema.Entities;
using CTG_Entities;

namespace ZennoLin.Repositories.ExperimentAuditTrail
{
    /// <summary>
    /// Audit session for the experiment that is currently open. Only one session is current at a
    /// time.
    /// </summary>
    public interface IExperimentAuditSessionRepository
    {
        bool IsExperimentAuditSessionStarted { get; }

        ExperimentAuditSession CurrentExperimentAuditSession { get; }

        /// <summary>
        /// Get experiment history audit trail.
        /// </summary>
        /// <param name="experimentId"></param>
        /// <returns>Could return null if the specific experiment id is invalid or has no experiment history trail.</returns>
        ExperimentAuditSession GetExperimentAuditSessionFromHistory(Guid experimentId);

        /// <summary>
        /// fromCachedForNewSession tells the session to start from records cached by
        /// RemoveUnsavedAuditRecordsAndCacheForNewSession.
        /// </summary>
        void StartExperimentAuditSession(User user, ExperimentAuditSession session, bool fromCachedForNewSession);

        /// <summary>
        /// Records are kept in memory until SaveAuditRecords runs, unless LockExperiment was called
        /// first.
        /// </summary>
        void AddAuditRecord(ExperimentAuditRecord record);

        void AddAuditRecords(IEnumerable<ExperimentAuditRecord> records);

        void UpdateExperiment(string experimentChecksum);

        void UpdateExperimentSession(ExperimentAuditSession session);

        /// <summary>
        /// After the experiment has been locked,
        /// AuditRecords added to this session will be wrote to experiment's temp audit history table immediately 
        /// to support coming data-related operations, e.g. import FCS file to experiment.
        /// 
        /// Current thread will be blocked until 
        /// 1. the experiment lock can be exclusively acquired.
        /// 2. the experiment audit session is successfully started.
        /// </summary>
        void LockExperiment();

        /// <summary>
        /// Changes the retention period of the current experiment. The unit is the one used by
        /// IExperiment.RetentionPeriod.
        /// </summary>
        void UpdateRetentionPeriod(int retentionPeriod);

        /// <summary>
        /// Save job is asynchronously executed.
        /// (In un-testable context, the job is synchronized executed, which is also blocking.)
        /// </summary>
        void SaveAuditRecords();

        /// <summary>
        /// Drops the unsaved records and keeps them for the next StartExperimentAuditSession.
        /// </summary>
        void RemoveUnsavedAuditRecordsAndCacheForNewSession(ExperimentAuditSession newSession);

        /// <summary>
        /// Discards unsaved records without caching them.
        /// </summary>
        void ClearUnsavedAuditRecords();

        [Obsolete("This method is out-dated, please use MergeAuditRecords(AuditRecordsMergePolicy policy) instead to merge on db side.")]
        IExperimentAuditSessionRecordsDataAccessor SessionRecordsDataAccessor { get; }

        /// <summary>
        /// Merges the records on the database side according to the policy.
        /// </summary>
        void MergeAuditRecords(AuditRecordsMergePolicy policy);

        /// <summary>
        /// Ends the current session. IsExperimentAuditSessionStarted is expected to read false
        /// afterwards.
        /// </summary>
        void CloseExperimentAuditSession();
    }
}
