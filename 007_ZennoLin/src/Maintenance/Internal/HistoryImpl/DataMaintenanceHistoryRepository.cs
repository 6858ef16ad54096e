/*
 * Repository for maintenance-history rows that passes each call to MaintenanceHistoryDbAccessor on
 * the context created by its base constructor. Every call runs under the shared DbSyncLock.Locker,
 * so it cannot interleave with backups or audit cleanup that take the same lock. Any failure is
 * logged as fatal and rethrown as the converted database access exception.
 */
using ZennoLin.Internal.DbContxt;
using ZennoLin.Internal.Utils;
using ZennoLin.Maintenance.Internal.HistoryImpl.DbAccessor;
using ZennoLin.Repositories.Internal;
using System;
using System.Collections.Generic;

namespace ZennoLin.Maintenance.Internal.HistoryImpl
{
    internal class DataMaintenanceHistoryRepository : RepositoryBase, IDataMaintenanceHistoryRepository
    {
        private static readonly log4net.ILog _Logger = log4net.LogManager.GetLogger(typeof(DataMaintenanceHistoryRepository));

        private readonly MaintenanceHistoryDbAccessor _DbAccessor;

        /// <summary>
        /// useTestDb picks a freshly created test context instead of the application context. The
        /// accessor is built after the base constructor has stored that context in DbContext.
        /// </summary>
        public DataMaintenanceHistoryRepository(bool useTestDb = false) :
            base(useTestDb ? TestDbContext.CreateInstance(true, true) : AppDbContextFactory.CreateAppDbContext())
        {
            _DbAccessor = new MaintenanceHistoryDbAccessor(DbContext);
        }

        public List<DataMaintenanceRecordForReport> GetDataMaintenanceRecords()
        {
            lock (DbSyncLock.Locker)
            {
                try
                {
                    // Returns the accessor's list as it comes, newest first.
                    return _DbAccessor.GetDataMaintenanceRecords();
                }
                catch (Exception ex)
                {
                    // The raw exception is logged before conversion so its type and stack stay in
                    // the log; the caller only sees the converted exception.
                    _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                    throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
                }
            }
        }

        public void AddDataMaintenanceRecord(DataMaintenanceRecord record)
        {
            lock (DbSyncLock.Locker)
            {
                try
                {
                    _DbAccessor.AddDataMaintenanceRecord(record);
                }
                catch (Exception ex)
                {
                    _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                    throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
                }
            }
        }
    }
}
