using Src=CommonDefinition;
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using ZennoLin.Internal.DbContxt;
using ZennoLin.Internal.Utils;
using ZennoLin.Maintenance.Internal.SettingsImpl.DbAccessor;
using ZennoLin.Repositories.Internal;


namespace ZennoLin.Maintenance.Internal.SettingsImpl
{
    /// <summary>
    /// The Db Maintenance Settings Repository
    /// </summary>
    internal class DataMaintenanceSettingsRepository : RepositoryBase, IDataMaintenanceSettingsRepository
    {
        #region Constants and Fields
        /// <summary>
        /// True when the caller supplied the context; Dispose then leaves the context to that
        /// caller.
        /// </summary>
        private readonly bool _IsInjectedDbContxt;
        private readonly DataMaintenanceSettingsDbAccessor _DbAccessor;
        private static readonly ILog _Logger = LogManager.GetLogger(typeof(IDataMaintenanceSettingsRepository));
        #endregion  // Constants and Fields

        #region the Repository implementation APIs
        /// <summary>
        /// Construtor, use for creating db maintenance settings repository with injected dbContxt instance.
        /// </summary>
        /// <param name="dbContext">The injected dbContext instance.</param>
        public DataMaintenanceSettingsRepository(AppDbContext dbContext) 
            : base(dbContext)
        {
            // The injected context stays owned by the caller.
            _IsInjectedDbContxt = true;
            _DbAccessor = new DataMaintenanceSettingsDbAccessor(DbContext);
        }

        /// <summary>
        /// Construtor, use for creating db backup settings repository.
        /// </summary>
        /// <param name="useTestDb">true to test db, false to real db.</param>
        public DataMaintenanceSettingsRepository(bool useTestDb) 
            : base(useTestDb)
        {
            _IsInjectedDbContxt = false;
            _DbAccessor = new DataMaintenanceSettingsDbAccessor(DbContext);
        }

        /// <summary>
        /// Get the DataSettingItems with the id list
        /// </summary>
        /// <param name="settingIds">The setting Id list to find</param>
        /// <returns>the DataSettingItems with valid values</returns>
        public List<DataSettingItem> GetSettings(List<DataMaintenanceSettingItemId> settingIds)
        {
            // An empty list is also rejected with ArgumentNullException.
            if (settingIds == null || !settingIds.Any())
            {
                throw new ArgumentNullException(nameof(settingIds));
            }
            
            try
            {
                // The shared DbSyncLock serializes this access with the other database work that
                // takes the same lock.
                lock (DbSyncLock.Locker)
                {
                    return _DbAccessor.GetSettings(settingIds);
                }
            }
            catch (Exception ex)
            {
                // Every failure is logged and rethrown as a database access exception, whatever
                // its type.
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", ex.IsDbException(), ex);
                // Convert the exception to database access exception.
                throw ex.ToDatabaseAccessException();
            }
        }

        /// <summary>
        /// Add the settings if the setting does not exist, update the db when the setting exists and SettingValue is changed.
        /// </summary>
        /// <param name="settingItems">the setting items</param>
        public void AddOrUpdateSettings(List<DataSettingItem> settingItems)
        {
            if (settingItems == null || !settingItems.Any())
            {
                throw new ArgumentNullException(nameof(settingItems));
            }

            try
            {
                lock (DbSyncLock.Locker)
                {
                    _DbAccessor.AddOrUpdateSettings(settingItems);
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", ex.IsDbException(), ex);
                // Convert the exception to database access exception.
                throw ex.ToDatabaseAccessException();
            }
        }

        /// <summary>
        /// Delete the setting items with the input Ids
        /// </summary>
        /// <param name="settingIds">The settig item ids to delete</param>
        public void DeleteSettings(List<DataMaintenanceSettingItemId> settingIds)
        {
            if (settingIds == null || !settingIds.Any())
            {
                throw new ArgumentNullException(nameof(settingIds));
            }

            try
            {
                lock (DbSyncLock.Locker)
                {
                    _DbAccessor.DeleteSettings(settingIds);
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", ex.IsDbException(), ex);
                // Convert the exception to database access exception.
                throw ex.ToDatabaseAccessException();
            }
        }

        /// <summary>
        /// To update/add the last utc backup timestamp
        /// </summary>
        public void AddOrUpdateLastBackupUtcTime()
        {
            try
            {
                lock (DbSyncLock.Locker)
                {
                    // The time is taken inside the lock, so the stored value is never older than a
                    // write that finished before it.
                    var utcTimestamp = System.DateTime.UtcNow;
                    _DbAccessor.AddOrUpdateLastBackupUtcTime(utcTimestamp);
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", ex.IsDbException(), ex);
                throw ex.ToDatabaseAccessException();
            }
        }

        /// <summary>
        /// Get the last backup utc timestamp
        /// </summary>
        /// <returns>DateTime when the last utc backup happens.</returns>
        public DateTime? GetLastBackupUtcTime()
        {
            try
            {
                lock (DbSyncLock.Locker)
                {
                    return _DbAccessor.GetLastBackupUtcTime();
                }
            }
            catch (Exception ex)
            {
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", ex.IsDbException(), ex);
                throw ex.ToDatabaseAccessException();
            }
        }

        /// <summary>
        /// Dispose this class
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Skips base disposal so that a context owned by the caller is not disposed here.
            if (_IsInjectedDbContxt)
            {
                return;
            }

            base.Dispose(disposing);
        }
        #endregion // the Repository implementation APIs
    }
}
