/*
 * Implements the audit session contract without touching any database. It keeps only the started
 * flag and the current session, set by the start call and cleared by the close call. Every record,
 * save, merge, lock and update operation does nothing. The history lookup returns null, and no
 * method checks whether a session is started or throws.
 */
using System;
using System.Collections.Generic;

namespace ZennoLin.Repositories.ExperimentAuditTrail.Internal
{
    internal class NullExperimentAuditSessionRepository : IExperimentAuditSessionRepository
    {
        private ExperimentAuditSession _CurrentAuditSession;

        #region IExperimentAuditSessionRepository成员
        public bool IsExperimentAuditSessionStarted { get; private set; }

        public ExperimentAuditSession CurrentExperimentAuditSession => _CurrentAuditSession;

        public ExperimentAuditSession GetExperimentAuditSessionFromHistory(Guid experimentId)
        {
            return null;
        }

        /// <summary>
        /// Any session is accepted, even while another one is started; the new one simply replaces
        /// the old. The user argument is ignored.
        /// </summary>
        public void StartExperimentAuditSession(CTG_Entities.User user, ExperimentAuditSession profile, bool fromCachedForNewSession = false)
        {
            _CurrentAuditSession = profile;
            IsExperimentAuditSessionStarted = true;
        }

        public void AddAuditRecord(ExperimentAuditRecord record)
        { }

        public void AddAuditRecords(IEnumerable<ExperimentAuditRecord> records)
        { }

        public void SaveAuditRecords()
        { }

        public void UpdateExperiment(string experimentChecksum)
        { }

        public void UpdateExperimentSession(ExperimentAuditSession session)
        { }

        public void RemoveUnsavedAuditRecordsAndCacheForNewSession(ExperimentAuditSession newSession)
        { }

        public void ClearUnsavedAuditRecords()
        { }

        public void MergeAuditRecords(AuditRecordsMergePolicy policy)
        { }

        public void CloseExperimentAuditSession()
        {
            _CurrentAuditSession = null;
            IsExperimentAuditSessionStarted = false;
        }

        /// <summary>
        /// The expression-bodied getter creates a new null records accessor on every read.
        /// </summary>
        public IExperimentAuditSessionRecordsDataAccessor SessionRecordsDataAccessor =>
            new NullExperimentAuditSessionRecordsDataAccessor();
        #endregion

        /// <summary>
        /// Like the record operations, locking and retention updates do nothing here, even when no
        /// session is started.
        /// </summary>
        public void LockExperiment()
        {
           
        }

        public void UpdateRetentionPeriod(int retentionPeriod)
        {
            
        }
    }
}
