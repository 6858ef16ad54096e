/*
 * Implements the report repository on a shared database context. Each search creates the matching
 * DbAccessor over DbContext and runs it while holding DbSyncLock.Locker. On any exception it logs
 * at Fatal level and rethrows the result of SQLiteExceptionUtils.ToDatabaseAccessException. The
 * async methods wrap the same work in Task.Run, so it runs on a pool thread and failures surface
 * when the task is awaited. NullAuditTrailReportRepository fills the interface with methods that
 * throw NotSupportedException and a Dispose that does nothing.
 */
using ZennoLin.Internal.Utils;
using ZennoLin.Repositories.AuditTrailReports.Internal.DbAccessor;
using ZennoLin.Repositories.Internal;
using log4net;
using System;
using System.Threading.Tasks;

namespace ZennoLin.Repositories.AuditTrailReports.Internal
{
    internal class AuditTrailReportRepository :
        RepositoryBase,
        IAuditTrailReportRepository
    {
        /// <summary>
        /// One logger shared by all instances, used here only to record failed searches.
        /// </summary>
        private static readonly ILog _Logger = LogManager.GetLogger(typeof(AuditTrailReportRepository));

        /// <summary>
        /// Delegates with useTestDb = false; the flag is handed to RepositoryBase, which supplies
        /// DbContext.
        /// </summary>
        public AuditTrailReportRepository() : this(false)
        {
        }

        public AuditTrailReportRepository(bool useTestDb) : base(useTestDb)
        {
        }

        #region IAuditTrailReportRepository method implements

        public Task<ExperiementAuditReportSearchResult> SearchExperimentTrailReportAsync(
            ExperimentAuditReportSearchCriteria criteria)
        {
            // Checked before Task.Run, so a null argument throws synchronously at the call instead
            // of producing a faulted task.
            if(criteria == null)
            {
                throw new ArgumentNullException(nameof(criteria));
            }

            return Task.Run(() =>
            {
                try
                {
                    // Serializes this query with every other block that locks DbSyncLock.Locker,
                    // since they all use DbContext. A caller on another thread waits here until
                    // the current holder finishes.
                    lock(DbSyncLock.Locker)
                    {
                        ExperimentAuditSearchDbAccessor dbAccessor =
                            new ExperimentAuditSearchDbAccessor(DbContext);
                        return dbAccessor.SearchExperimentTrailReport(criteria);
                    }
                }
                catch(Exception ex)
                {
                    // Logs whether the failure came from the database layer, plus the full
                    // exception. It then throws the converted exception inside the task, so
                    // awaiting callers see that type rather than the original.
                    _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                    throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
                }
            });
        }

        /// <summary>
        /// Blocking form of the experiment search: the same null check, lock and exception
        /// conversion, but it runs on the caller's thread and throws directly.
        /// </summary>
        public ExperiementAuditReportSearchResult SearchExperimentTrailReport(
            ExperimentAuditReportSearchCriteria  criteria)
        {
            if(criteria == null)
            {
                throw new ArgumentNullException(nameof(criteria));
            }

            try
            {
                lock(DbSyncLock.Locker)
                {
                    ExperimentAuditSearchDbAccessor dbAccessor =
                        new ExperimentAuditSearchDbAccessor(DbContext);
                    return dbAccessor.SearchExperimentTrailReport(criteria);
                }
            }
            catch(Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        public Task<SystemAuditReportSearchResult> SearchSystemTrailReportAsync(
            SystemAuditReportSearchCriteria criteria)
        {
            if(criteria == null)
            {
                throw  new ArgumentNullException(nameof(criteria));
            }

            // Same pattern as the experiment search, with SystemAuditSearchDbAccessor doing the
            // query inside the lock.
            return Task.Run(() =>
            {
                try
                {
                    lock(DbSyncLock.Locker)
                    {
                        SystemAuditSearchDbAccessor dbAccessor = 
                           new SystemAuditSearchDbAccessor(DbContext);

                        return dbAccessor.SearchSystemTrailReport(criteria);
                    }
                }
                catch(Exception ex)
                {
                    _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                    throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
                }
            });
        }

        public Task<ExperimentProfileReportSearchResult> SearchExperimentProfileReportAsync(
            ExperimentProfileReportSearchCriteria criteria)
        {
            // No null check here, so a null criteria reaches ExperimentProfileSearchDbAccessor,
            // which treats it like IsSearchAll and returns every experiment profile.
            return Task.Run(() =>
            {
                try
                {
                    lock(DbSyncLock.Locker)
                    {
                        ExperimentProfileSearchDbAccessor accessor =
                            new ExperimentProfileSearchDbAccessor(DbContext);
                        return accessor.SearchExperimentProfileReport(criteria);
                    }
                }
                catch(Exception ex)
                {
                    _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                    throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
                }
            });
        }

        public Task<UserManagementAuditReportSearchResult> SearchUserManagementTrailReportAsync(
            UserManagementAuditReportSearchCriteria criteria)
        {
            if(criteria == null)
            {
                throw new ArgumentNullException(nameof(criteria));
            }

            return Task.Run(() =>
            {
                try
                {
                    lock(DbSyncLock.Locker)
                    {
                        UserManagementAuditSearchDbAccessor dbAccessor =
                            new UserManagementAuditSearchDbAccessor(DbContext);
                        return dbAccessor.SearchUserManagementTrailReport(criteria);
                    }
                }
                catch(Exception ex)
                {
                    _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                    throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
                }
            });
        }

        #endregion

    }

    /// <summary>
    /// Each search throws NotSupportedException immediately at the call rather than returning a
    /// faulted task.
    /// </summary>
    internal class NullAuditTrailReportRepository : IAuditTrailReportRepository
    {
        public Task<ExperiementAuditReportSearchResult> SearchExperimentTrailReportAsync(
            ExperimentAuditReportSearchCriteria criteria)
        {
            throw new System.NotSupportedException();
        }

        public ExperiementAuditReportSearchResult SearchExperimentTrailReport(
            ExperimentAuditReportSearchCriteria criteria)
        {
            throw new System.NotSupportedException();
        }

        public Task<UserManagementAuditReportSearchResult> SearchUserManagementTrailReportAsync(
            UserManagementAuditReportSearchCriteria criteria)
        {
            throw new System.NotSupportedException();
        }

        public Task<SystemAuditReportSearchResult> SearchSystemTrailReportAsync(
            SystemAuditReportSearchCriteria criteria)
        {
            throw new System.NotSupportedException();
        }

        public Task<ExperimentProfileReportSearchResult> SearchExperimentProfileReportAsync(
            ExperimentProfileReportSearchCriteria criteria)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Holds no resources, so disposing does nothing.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
