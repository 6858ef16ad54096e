using ZennoLin.Internal.DbContxt;

namespace ZennoLin.Repositories.Internal
{
    /// <summary>
    /// Every repository should inherit this base class to have the convenient
    /// implement Disopsable diesign pattern and managing DbContext
    /// </summary>
    public class RepositoryBase
    {
        /// <summary>
        /// Automatic change detection is turned off for every repository, so tracked edits may not
        /// be found unless changes are detected explicitly.
        /// </summary>
        internal RepositoryBase(AppDbContext dbContext)
        {
            DbContext = dbContext;
            DbContext.Configuration.AutoDetectChangesEnabled = false;
        }

        /// <summary>
        /// We should save one DbContext instance in one Repository.
        /// In case that we need to new an DbContext instance in one Repository,
        /// we can also implement another constrcutor which accept an parameter
        /// like bool createNew.
        /// </summary>
        internal RepositoryBase()
            : this(AppDbContextFactory.CreateAppDbContext())
        {

        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="useTestDb">If it's set to true, will create a db context using an experiment storage path specifed by <see cref="TestDbContext.TestDbCrossTestHarnessFolder"/></param>
        internal RepositoryBase(bool useTestDb)
            : this(useTestDb ? TestDbContext.CreateInstance(true, true) : AppDbContextFactory.CreateAppDbContext())
        {

        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dbLocation">Db file location. If source is null or empty, the default one is used.</param>
        internal RepositoryBase(string dbLocation)
            : this(AppDbContextFactory.CreateAppDbContext(dbLocation))
        {

        }

        /// <summary>
        /// Safe to call more than once, because the context is disposed only on the first call.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_IsDisposed)
            {
                if (disposing)
                {
                    DbContext.Dispose();
                }
                _IsDisposed = true;
            }
        }

        /// <summary>
        /// No finalizer is declared, so the context is released only when Dispose is called.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        internal AppDbContext DbContext { get; private set; }
        private bool _IsDisposed = false;
    }
}
