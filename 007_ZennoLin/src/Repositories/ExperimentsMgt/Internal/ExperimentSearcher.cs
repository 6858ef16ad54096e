/*
 * Reads the file name and concrete path id of every experiment not marked deleted, through
 * ExperimentSearcherDbAccessor under DbSyncLock.Locker. Failures are logged at Fatal level and
 * rethrown as the exception SQLiteExceptionUtils.ToDatabaseAccessException builds.
 */
using System;
using System.Collections.Generic;

using log4net;

using ZennoLin.Repositories.ExperimentsMgt.Internal.DbAccessor;
using ZennoLin.Internal.DbContxt;
using ZennoLin.Repositories.Internal;
using ZennoLin.Internal.Utils;

namespace ZennoLin.Repositories.ExperimentsMgt.Internal
{
    internal class ExperimentSearcher : RepositoryBase, IExperimentSearcher
    {
        private readonly ExperimentSearcherDbAccessor _DbAccessor;

        public ExperimentSearcher()
            : this(false)
        {
        }

        public ExperimentSearcher(bool useTestDb)
            : base(useTestDb)
        {
            _DbAccessor = new ExperimentSearcherDbAccessor(DbContext);
        }

        /// <summary>
        /// Reuses a context supplied by the caller instead of letting the base class pick one by
        /// the test flag.
        /// </summary>
        public ExperimentSearcher(AppDbContext dbContext) 
            : base(dbContext)
        {
            _DbAccessor = new ExperimentSearcherDbAccessor(DbContext);
        }

        public List<ExperimentSearchResultForFileNameAndConcretePathId> GetAllUndeletedExperimentsInfoWithFileNameAndConcreteId()
        {
            try
            {
                // The lock is taken even for this read, so the read does not interleave with
                // writes by other repositories that lock on the same object.
                lock (DbSyncLock.Locker)
                {
                    return _DbAccessor.GetAllUndeletedExperimentFileNameAndConcreteId();
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        private static readonly ILog _Logger = LogManager.GetLogger(typeof(ExperimentSearcher));
    }
}
