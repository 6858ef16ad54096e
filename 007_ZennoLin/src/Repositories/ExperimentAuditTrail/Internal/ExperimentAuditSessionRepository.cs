/*
 * Holds one audit session at a time for each repository instance: a started flag, the current
 * session and the user who started it. StartExperimentAuditSession must succeed before the other
 * session operations, which otherwise throw ExperimentAuditSessionNotStartedYetException. Database
 * work runs inside the shared DbSyncLock.Locker, and failures are logged and rethrown through
 * ToDatabaseAccessException. Merge, close and the records accessor also refuse to run while
 * unsaved records exist. Closing clears the in-memory state only after the database close returns
 * without error.
 */
using System;
using System.Collections.Generic;
using log4net;
using ZennoLin.Internal.DbContxt;
using ZennoLin.Internal.Utils;
using ZennoLin.Repositories.ExperimentAuditTrail.Internal.DbAccessor;
using ZennoLin.Repositories.Internal;

namespace ZennoLin.Repositories.ExperimentAuditTrail.Internal
{
    /// <summary>
    /// 由于录制页面选中实验后，不会马上修改实验，所以用户和实验审计会话的创建，都先放在数据层expeirmentAuditTrail实现中 -->20210509
    /// </summary>
    internal class ExperimentAuditSessionRepository : RepositoryBase, IExperimentAuditSessionRepository
    {
        private static readonly ILog _Logger = LogManager.GetLogger(typeof(ExperimentAuditSessionRepository));

        /// <summary>
        /// Built once from the base class's DbContext and reused by every method of this instance.
        /// </summary>
        private readonly ExperimentAuditSessionDbAccessor _DbAccessor;
        /// <summary>
        /// Set when a session starts, passed to the save and cache-for-new-session calls, and
        /// cleared on close.
        /// </summary>
        private CTG_Entities.User _User;

        public ExperimentAuditSessionRepository() : this(false)
        { }

        /// <summary>
        /// The bool picks between a test database context and the context from AppDbContextFactory.
        /// </summary>
        public ExperimentAuditSessionRepository(bool useTestDb)
            : this(useTestDb ? TestDbContext.CreateInstance(true, true) : AppDbContextFactory.CreateAppDbContext())
        { }

        public ExperimentAuditSessionRepository(AppDbContext dbContext) : base(dbContext)
        {
            _DbAccessor = new ExperimentAuditSessionDbAccessor(DbContext);
            IsExperimentAuditSessionStarted = false;
        }

        #region IExperimentAuditSessionRepository成员
        /// <summary>
        /// Becomes true only after the database session is created without an exception, and false
        /// again only after a successful close.
        /// </summary>
        public bool IsExperimentAuditSessionStarted { get; private set; }

        public ExperimentAuditSession CurrentExperimentAuditSession { get; private set; }

        /// <summary>
        /// Reads the history directly, with no started check and no lock.
        /// </summary>
        public ExperimentAuditSession GetExperimentAuditSessionFromHistory(Guid experimentId)
        {
            var session = _DbAccessor.GetExperimentSession(experimentId);
            return session;
        }

        public void StartExperimentAuditSession(CTG_Entities.User user, ExperimentAuditSession session, bool fromCachedForNewSession = false)
        {
            // The precondition checks run inside the same lock as the create, so no other holder
            // of the lock can change the session tables between the check and the insert.
            lock (DbSyncLock.Locker)
            {
                // When resuming from cache, the cached session must exist. Otherwise, no unclosed
                // session may exist in the database.
                if (fromCachedForNewSession)
                {
                    if (!_DbAccessor.ExistsCachedSession(session))
                        throw new CachedSessionIsNotFoundException(string.Format("Cached session Id: {0} was not found.", session.ExperimentId));
                }
                else
                {
                    if (_DbAccessor.IsThereAnyUnclosedExperimentAuditSession())
                        throw new ExistsUnclosedExperimentAuditSessionException();
                }

                try
                {
                    _DbAccessor.CreateExperimentAuditSession(user, session, fromCachedForNewSession);

                    // The in-memory state is assigned only after the create succeeds. A failed
                    // create leaves the previous state untouched.
                    CurrentExperimentAuditSession = session;
                    _User = user;
                    IsExperimentAuditSessionStarted = true;
                }
                catch (Exception ex)
                {
                    _Logger.FatalFormat("IsDbException: {0}, ex: {1}", ex.IsDbException(), ex);
                    throw ex.ToDatabaseAccessException();
                }
            }
        }

        public void AddAuditRecord(ExperimentAuditRecord record)
        {
            // The started check sits outside the try block, so its exception is not converted to a
            // database access exception.
            ThrowExceptionIfSessionNotStartedYet();

            try
            {
                lock (DbSyncLock.Locker)
                {
                    _DbAccessor.AddAuditRecord(record, CurrentExperimentAuditSession);
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", ex.IsDbException(), ex);
                throw ex.ToDatabaseAccessException();
            }
        }

        public void AddAuditRecords(IEnumerable<ExperimentAuditRecord> records)
        {
            ThrowExceptionIfSessionNotStartedYet();

            try
            {
                lock (DbSyncLock.Locker)
                {
                    _DbAccessor.AddAuditRecords(records, CurrentExperimentAuditSession);
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", ex.IsDbException(), ex);
                throw ex.ToDatabaseAccessException();
            }
        }

        public void SaveAuditRecords()
        {
            ThrowExceptionIfSessionNotStartedYet();

            try
            {
                lock (DbSyncLock.Locker)
                {
                    // Saving needs the user captured at start, which is why _User is kept for the
                    // session's lifetime.
                    _DbAccessor.SaveAuditRecords(CurrentExperimentAuditSession, _User);
                }
            }
            catch (ExistsUnclosedExperimentAuditSessionException ex)
            {
                _Logger.Error("SaveAuditRecords ExistsUnclosedExperimentAuditSessionException", ex);
                throw;
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", ex.IsDbException(), ex);
                throw ex.ToDatabaseAccessException();
            }
        }

        public void UpdateExperimentSession(ExperimentAuditSession session)
        {
            // Forwards the call with no started check, no lock and no exception conversion, so it
            // also works when no session is active.
            _DbAccessor.UpdateExperimentSession(session);
        }

        public void UpdateExperiment(string experimentChecksum)
        {
            ThrowExceptionIfSessionNotStartedYet();

            try
            {
                lock (DbSyncLock.Locker)
                {
                    _DbAccessor.UpdateExperiment(CurrentExperimentAuditSession, experimentChecksum);
                }
            }
            catch (ExistsUnclosedExperimentAuditSessionException ex)
            {
                _Logger.Error("UpdateExperiment ExistsUnclosedExperimentAuditSessionException", ex);
                throw;
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", ex.IsDbException(), ex);
                throw ex.ToDatabaseAccessException();
            }
        }

        public void LockExperiment()
        {
            ThrowExceptionIfSessionNotStartedYet();

            try
            {
                lock (DbSyncLock.Locker)
                {
                    _DbAccessor.LockExperiment(CurrentExperimentAuditSession);
                }
            }
            catch (ExistsUnclosedExperimentAuditSessionException ex)
            {
                _Logger.Error("LockExperiment ExistsUnclosedExperimentAuditSessionException", ex);
                throw;
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", ex.IsDbException(), ex);
                throw ex.ToDatabaseAccessException();
            }
        }

        /// <summary>
        /// <para>-1, 表示永久保留，1表示保留1天，7：表示保留7天</para>
        /// </summary>
        /// <param name="retentionPeriod"></param>
        public void UpdateRetentionPeriod(int retentionPeriod)
        {
            // The value is passed to the accessor as given, with no range check here.
            ThrowExceptionIfSessionNotStartedYet();

            try
            {
                lock (DbSyncLock.Locker)
                {
                    _DbAccessor.UpdateRetentionPeriod(CurrentExperimentAuditSession, retentionPeriod);
                }
            }
            catch (ExistsUnclosedExperimentAuditSessionException ex)
            {
                _Logger.Error("UpdateRetentionPeriod ExistsUnclosedExperimentAuditSessionException", ex);
                throw;
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", ex.IsDbException(), ex);
                throw ex.ToDatabaseAccessException();
            }
        }

        public void RemoveUnsavedAuditRecordsAndCacheForNewSession(ExperimentAuditSession newSession)
        {
            ThrowExceptionIfSessionNotStartedYet();

            try
            {
                lock (DbSyncLock.Locker)
                {
                    // Passes the current session, the new session and the starting user together.
                    // CurrentExperimentAuditSession itself is not replaced here.
                    _DbAccessor.RemoveUnsavedAuditRecordsAndCacheForNewSession(CurrentExperimentAuditSession, newSession, _User);
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", ex.IsDbException(), ex);
                throw ex.ToDatabaseAccessException();
            }
        }

        public void ClearUnsavedAuditRecords()
        {
            ThrowExceptionIfSessionNotStartedYet();

            try
            {
                lock (DbSyncLock.Locker)
                {
                    _DbAccessor.ClearUnsavedAuditHistory(CurrentExperimentAuditSession);
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", ex.IsDbException(), ex);
                throw ex.ToDatabaseAccessException();
            }
        }

        public void MergeAuditRecords(AuditRecordsMergePolicy policy)
        {
            // A null or empty policy returns before the started check, so it never throws, even
            // when no session is active.
            if (policy == null || policy.IsEmptyPolicy)
                return;

            ThrowExceptionIfSessionNotStartedYet();
            // The unsaved-records check runs after the started check, because it queries with
            // CurrentExperimentAuditSession.
            ThrowExceptionIfExistsUnsavedRecords();

            try
            {
                lock (DbSyncLock.Locker)
                {
                    _DbAccessor.MergeAuditRecords(CurrentExperimentAuditSession, policy);
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", ex.IsDbException(), ex);
                throw ex.ToDatabaseAccessException();
            }
        }

        public void CloseExperimentAuditSession()
        {
            ThrowExceptionIfSessionNotStartedYet();
            ThrowExceptionIfExistsUnsavedRecords();

            try
            {
                lock (DbSyncLock.Locker)
                {
                    _DbAccessor.CloseExperimentAuditHistory(CurrentExperimentAuditSession);
                }

                // If the database close throws, these lines are skipped and the session stays
                // started, so the caller can still save or close again.
                IsExperimentAuditSessionStarted = false;
                _User = null;
                CurrentExperimentAuditSession = null;
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", ex.IsDbException(), ex);
                throw ex.ToDatabaseAccessException();
            }
        }

        public IExperimentAuditSessionRecordsDataAccessor SessionRecordsDataAccessor
        {
            get
            {
                ThrowExceptionIfSessionNotStartedYet();
                ThrowExceptionIfExistsUnsavedRecords();
                // Each read of the property runs the two checks, including a database query, and
                // returns a new accessor bound to the current session.
                return new ExperimentAuditSessionRecordsDataAccessor(DbContext, CurrentExperimentAuditSession);
            }
        }
        #endregion

        #region private methods
        private void ThrowExceptionIfSessionNotStartedYet()
        {
            if (!IsExperimentAuditSessionStarted)
                throw new ExperimentAuditSessionNotStartedYetException();
        }


        private void ThrowExceptionIfExistsUnsavedRecords()
        {
            var existsUnsavedRecords = false;

            // Only the query holds the lock, and the exception is thrown after the lock is
            // released.
            lock (DbSyncLock.Locker)
            {
                existsUnsavedRecords = _DbAccessor.ExistsUnsavedAuditRecords(CurrentExperimentAuditSession);
            }

            if (existsUnsavedRecords)
                throw new ExistsUnsavedExperimentAuditRecordsException();
        }
        #endregion
    }
}
