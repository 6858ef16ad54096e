/*
 * Manages experiment digests and their audit records. It lists experiments by virtual directory,
 * by concrete path or all together, adds them by creation or import, deletes them, updates digests
 * and appends audit records. Each public method validates its arguments, then, where needed,
 * checks existence through ExistsExperiment or ExistAllExperiments, then calls
 * ExperimentHistoryDbAccessor under DbSyncLock.Locker. Creating, importing and deleting require at
 * least one audit record, which is passed to the accessor in the same call as the change.
 * InvalidOperationException from the existence checks is logged and rethrown unchanged; other
 * failures are logged and replaced by the exception SQLiteExceptionUtils.ToDatabaseAccessException
 * returns.
 */
using log4net;

using System;
using System.Collections.Generic;
using System.Linq;

using ZennoLin.Repositories.ExperimentAuditTrail;
using ZennoLin.Repositories.ExperimentsMgt.Internal.DbAccessor;
using ZennoLin.Repositories.Internal;
using ZennoLin.Internal.Utils;

namespace ZennoLin.Repositories.ExperimentsMgt.Internal
{
    public class ExperimentHistoryRepository : RepositoryBase, IExperimentHistoryRepository
    {
        /// <summary>
        /// Created after the base constructor has set DbContext; every query and write in this
        /// class goes through it.
        /// </summary>
        private readonly ExperimentHistoryDbAccessor _DbAccessor;

        public ExperimentHistoryRepository()
            : this(false)
        {
        }

        public ExperimentHistoryRepository(bool useTestDb)
            : base(useTestDb)
        {
            _DbAccessor = new ExperimentHistoryDbAccessor(DbContext);
        }

        /// <summary>
        /// recursiveSubDirectories defaults to false and is passed unchanged to the accessor, which
        /// decides how subdirectories are included.
        /// </summary>
        public List<ExperimentDigest> GetExperimentsInVirtualDirectory(long virtualDirecotryId, bool recursiveSubDirectories = false)
        {
            try
            {
                lock (DbSyncLock.Locker)
                {
                    return _DbAccessor.GetExperimentsInVirtualDirectory(virtualDirecotryId, recursiveSubDirectories);
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        /// <summary>
        /// Uses the same lock-and-convert pattern as the other reads; the list comes from the
        /// accessor as is.
        /// </summary>
        public List<ExperimentDigest> GetExperimentsInConcretePath(long concretePathId)
        {
            try
            {
                lock (DbSyncLock.Locker)
                {
                    return _DbAccessor.GetExperimentsInConcretePath(concretePathId);
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        /// <summary>
        /// Returns whatever the accessor lists for all experiments; no filtering is done here.
        /// </summary>
        public List<ExperimentDigest> GetAllExperiments()
        {
            try
            {
                lock (DbSyncLock.Locker)
                {
                    return _DbAccessor.GetAllExperiments();
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        /// <summary>
        /// ImportExperiment and CreateExperiment behave identically, since both run
        /// AddNewExperiment with the same checks.
        /// </summary>
        public ExperimentDigest ImportExperiment(ExperimentParameter parameter, List<ExperimentAuditRecord> auditRecords)
        {
            return AddNewExperiment(parameter, auditRecords);
        }

        public ExperimentDigest CreateExperiment(ExperimentParameter parameter, List<ExperimentAuditRecord> auditRecords)
        {
            return AddNewExperiment(parameter, auditRecords);
        }

        public void DeleteExperiment(Guid experimentId, List<ExperimentAuditRecord> deletionAuditRecords)
        {
            // A null or empty list is refused with ArgumentNullException before any database work,
            // so a deletion is never sent without an audit record.
            if (deletionAuditRecords == null || !deletionAuditRecords.Any())
            {
                throw new ArgumentNullException("deletionAuditRecords");
            }

            try
            {
                lock (DbSyncLock.Locker)
                {
                    _DbAccessor.DeleteExperiment(experimentId, deletionAuditRecords);
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        public void DeleteExperiments(Dictionary<Guid, List<ExperimentAuditRecord>> dictExperimentId2DeletionAuditRecords)
        {
             // Rejects the whole batch if the dictionary is null or empty, or if any entry has a
             // null or empty audit list; for example {A: [r1], B: []} fails because of B and
             // nothing is deleted.
             if (dictExperimentId2DeletionAuditRecords == null 
                || !dictExperimentId2DeletionAuditRecords.Any() 
                || dictExperimentId2DeletionAuditRecords.Values.Any(elem => elem == null || !elem.Any()))
            {
                throw new ArgumentNullException("dictExperimentId2DeletionAuditRecords");
            }

            try
            {
                lock (DbSyncLock.Locker)
                {
                    _DbAccessor.DeleteExperiments(dictExperimentId2DeletionAuditRecords);
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        public void AddAuditRecordsFor(Guid experimentId, List<ExperimentAuditRecord> auditRecords)
        {
            try
            {
                // A missing experiment raises InvalidOperationException, which the first catch
                // logs and rethrows unchanged; the auditRecords list itself is not checked here.
                if (!ExistsExperiment(experimentId))
                {
                    throw new InvalidOperationException(string.Format("Experiment (Id: {0}) does not exist.", experimentId));
                }

                lock (DbSyncLock.Locker)
                {
                    _DbAccessor.InsertAuditRecordsFor(experimentId, auditRecords);
                }
            }
            catch (InvalidOperationException ex)
            {
                // Logged here because this catch bypasses the logging and conversion in the
                // general handler below.
                _Logger.Fatal("Failed to add experiment audit records.", ex);
                throw;
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }


        public void UpdateExperimentDigest(Guid experimentId, UpdateExperimentDigestParameters updateParams, List<ExperimentAuditRecord> auditRecords)
        {
            // An update object whose IsEmpty is true is rejected exactly like null.
            if (updateParams == null || updateParams.IsEmpty)
            {
                throw new ArgumentNullException("updateParams");
            }

            try
            {
                if (!ExistsExperiment(experimentId))
                {
                    throw new InvalidOperationException(string.Format("Experiment (Id: {0}) does not exist.", experimentId));
                }

                lock (DbSyncLock.Locker)
                {
                    // The digest changes and their audit records reach the accessor in one call.
                    _DbAccessor.UpdateExperimentDigest(experimentId, updateParams, auditRecords);
                }
            }
            catch (InvalidOperationException ex)
            {
                _Logger.Fatal("Failed to update experiment digest.", ex);
                throw;
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        public void UpdateExperimentDigests(Dictionary<Guid, Tuple<UpdateExperimentDigestParameters, List<ExperimentAuditRecord>>> updatesParams)
        {
            // Every entry needs update parameters that are non-null and not IsEmpty, plus a
            // non-empty audit list; a single bad entry rejects the whole dictionary before the
            // database is touched.
            if (updatesParams == null || !updatesParams.Any() || updatesParams.Any(elem => elem.Value.Item1 == null || elem.Value.Item1.IsEmpty) 
                || updatesParams.Any(elem => elem.Value.Item2 == null || !elem.Value.Item2.Any()))
            {
                throw new ArgumentNullException("updatesParams");
            }

            try
            {
                // One query checks all the keys; if any id is missing, the batch fails with
                // InvalidOperationException and no update is sent, and the message does not say
                // which id.
                if (!ExistAllExperiments(updatesParams.Keys.ToList()))
                {
                    throw new InvalidOperationException(string.Format("One or many experiments ids do not exist."));
                }

                lock (DbSyncLock.Locker)
                {
                    _DbAccessor.UpdateExperimentDigests(updatesParams);
                }
            }
            catch (InvalidOperationException ex)
            {
                _Logger.Fatal("Failed to update experiment digests.", ex);
                throw;
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can flag an experiment as deleted; unlike
        /// DeleteExperiment, it takes no audit records.
        /// </summary>
        internal void UpdateExperimentIsDeleted(Guid experimentId)
        {
            try
            {
                if (!ExistsExperiment(experimentId))
                {
                    throw new InvalidOperationException(string.Format("Experiment (Id: {0}) does not exist.", experimentId));
                }

                lock (DbSyncLock.Locker)
                {
                    _DbAccessor.UpdateExperimentIsDeleted(experimentId);
                }
            }
            catch (InvalidOperationException ex)
            {
                _Logger.Fatal("Failed to update experiment deleted.", ex);
                throw;
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        /// <summary>
        /// Shared by CreateExperiment and ImportExperiment. It requires a parameter and at least
        /// one audit record, and refuses an ExperimentId that is already in the database.
        /// </summary>
        private ExperimentDigest AddNewExperiment(ExperimentParameter parameter, List<ExperimentAuditRecord> auditRecords)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }
            
            if (auditRecords == null || !auditRecords.Any())
            {
                throw new ArgumentNullException("auditRecords");
            }

            try
            {
                // A duplicate id raises InvalidOperationException, which is logged and rethrown
                // without conversion.
                if (ExistsExperiment(parameter.ExperimentId))
                {
                    throw new InvalidOperationException(string.Format("Experiment (Id: {0}) already exists in the db.", parameter.ExperimentId));
                }

                lock (DbSyncLock.Locker)
                {
                    return _DbAccessor.AddNewExperiment(parameter, auditRecords);
                }
            }
            catch (InvalidOperationException ex)
            {
                _Logger.Fatal("Failed to add new experiment.", ex);
                throw;
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        /// <summary>
        /// Holds the lock only for the query; the public callers take the lock again afterwards for
        /// their write.
        /// </summary>
        private bool ExistsExperiment(Guid experimentId)
        {
            bool exits = false;
            lock (DbSyncLock.Locker)
            {
                exits = _DbAccessor.ExistsExperiment(experimentId);
            }
            return exits;
        }

        /// <summary>
        /// Returns the accessor's single yes-or-no answer for the whole list;
        /// UpdateExperimentDigests uses it.
        /// </summary>
        private bool ExistAllExperiments(List<Guid> experimentIds)
        {
            bool exits = false;
            lock (DbSyncLock.Locker)
            {
                exits = _DbAccessor.ExistsAllExperiments(experimentIds);
            }
            return exits;
        }

        /// <summary>
        /// One logger per class, shared by all instances.
        /// </summary>
        private static readonly ILog _Logger = LogManager.GetLogger(typeof(ExperimentHistoryRepository));
    }
}
