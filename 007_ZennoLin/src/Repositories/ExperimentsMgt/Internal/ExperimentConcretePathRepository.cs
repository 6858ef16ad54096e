/*
 * Stores and reads experiment concrete paths, each a full path string with a description, by
 * handing work to ExperimentConcretePathDbAccessor while holding DbSyncLock.Locker. Each public
 * method checks its arguments first, then runs a private existence check where one is needed, then
 * makes the accessor call. PathAlreadyExistsException and PathDoesNotExistException reach the
 * caller unchanged. Any other failure is logged at Fatal level and replaced by the exception
 * SQLiteExceptionUtils.ToDatabaseAccessException builds from it.
 */
using log4net;

using System;
using System.Collections.Generic;

using ZennoLin.Repositories.ExperimentsMgt.Internal.DbAccessor;
using ZennoLin.Repositories.Internal;
using ZennoLin.Internal.Utils;

namespace ZennoLin.Repositories.ExperimentsMgt.Internal
{
    internal class ExperimentConcretePathRepository : RepositoryBase, IExperimentConcretePathRepository
    {
        /// <summary>
        /// Built in each constructor from the DbContext the base class has already set up, so every
        /// call in this class goes through that one context.
        /// </summary>
        private readonly ExperimentConcretePathDbAccessor _DbAccessor;

        /// <summary>
        /// Chains to the flag constructor with false, so the non-test database is used.
        /// </summary>
        public ExperimentConcretePathRepository()
            : this(false)
        {
        }

        public ExperimentConcretePathRepository(bool useTestDb)
            : base(useTestDb)
        {
            _DbAccessor = new ExperimentConcretePathDbAccessor(DbContext);
        }

        /// <summary>
        /// Lets the base class open the context from an explicit database location instead of
        /// choosing one by the test flag.
        /// </summary>
        public ExperimentConcretePathRepository(string dbLocation)
            : base(dbLocation)
        {
            _DbAccessor = new ExperimentConcretePathDbAccessor(DbContext);
        }

        public ExperimentConcretePath AddNewPath(string fullPath, string description)
        {
            // Blank input such as "   " is rejected just like null; these throws sit outside the
            // try, so they reach the caller as ArgumentNullException and are neither logged nor
            // converted.
            if (string.IsNullOrWhiteSpace(fullPath))
            {
                throw new ArgumentNullException("fullPath");
            }

            if (string.IsNullOrWhiteSpace(description))
            {
                throw new ArgumentNullException("description");
            }

            try
            {
                // A full path already in the database is refused before the insert; the check
                // takes the lock on its own, and the insert then takes it again.
                if (ExistsPath(fullPath))
                {
                    throw new PathAlreadyExistsException(string.Format("FullPath: {0} already exists in db.", fullPath));
                }

                lock (DbSyncLock.Locker)
                {
                    return _DbAccessor.AddNewPath(fullPath, description);
                }
            }
            catch (PathAlreadyExistsException)
            {
                // Rethrown as is so the general handler below does not log it or turn it into a
                // database access exception.
                throw;
            }
            catch (Exception ex)
            {
                // Logs whether the failure came from the database, then throws the converted
                // exception rather than the original one.
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        public void DeletePath(long pathId)
        {
            try
            {
                lock (DbSyncLock.Locker)
                {
                    // Unlike UpdatePathDescription, no existence check is made here, so an unknown
                    // id goes straight to the accessor.
                    _DbAccessor.DeletePath(pathId);
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        public void UpdatePathDescription(long pathId, string description)
        {
            if (string.IsNullOrWhiteSpace(description))
            {
                throw new ArgumentNullException("description");
            }

            try
            {
                // An unknown id raises PathDoesNotExistException, which the next catch lets
                // through unwrapped.
                if (!ExistsPath(pathId))
                {
                    throw new PathDoesNotExistException(string.Format("There is no path with path id: {0} in db.", pathId));
                }

                lock (DbSyncLock.Locker)
                {
                    _DbAccessor.UpdatePathDescription(pathId, description);
                }
            }
            catch (PathDoesNotExistException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        public List<ExperimentConcretePath> GetAllPaths()
        {
            try
            {
                lock (DbSyncLock.Locker)
                {
                    return _DbAccessor.GetAllPaths();
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        public ExperimentConcretePath GetPath(long pathId)
        {
            try
            {
                lock (DbSyncLock.Locker)
                {
                    return _DbAccessor.GetPath(pathId);
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        /// <summary>
        /// Each ExistsPath overload holds the lock only for the accessor query and returns the
        /// answer after releasing it.
        /// </summary>
        private bool ExistsPath(long pathId)
        {
            bool exists = false;
            lock (DbSyncLock.Locker)
            {
                exists = _DbAccessor.ExistsPath(pathId);
            }
            return exists;
        }

        private bool ExistsPath(string fullPath)
        {
            bool exists = false;
            lock (DbSyncLock.Locker)
            {
                exists = _DbAccessor.ExistsPath(fullPath);
            }
            return exists;
        }

        /// <summary>
        /// One logger per class, shared by all instances.
        /// </summary>
        private static readonly ILog _Logger = LogManager.GetLogger(typeof(ExperimentConcretePathRepository));
    }
}
