/*
 * Entry point for database maintenance: backing up the database file or its configuration file,
 * deleting old audit records, and reading backup info. Each operation holds DbSyncLock.Locker for
 * its whole run, so these operations and repository calls never overlap. The async methods check
 * their arguments on the calling thread, then do the work on a thread-pool task and report
 * outcomes through the receivers passed in. A TestDbContext given at construction replaces both
 * the production context and the production file path.
 */
using ZennoLin.Internal.DbContxt;
using ZennoLin.Internal.Utils;
using ZennoLin.Maintenance.Internal.HistoryImpl.DbAccessor;
using ZennoLin.Maintenance.Internal.SettingsImpl.DbAccessor;
using ZennoLin.Repositories;
using ZennoLin.Repositories.Internal;
using ZennoLin.Utils;
using System;
using System.Threading.Tasks;

namespace ZennoLin.Maintenance.Internal.MaintenanceImpl
{
    internal class DbMaintenance : IDbMaintenance
    {
        private static readonly log4net.ILog _Logger = log4net.LogManager.GetLogger(typeof(DbMaintenance));

        /// <summary>
        /// Null means production: a context is then created per call and disposed afterward. A
        /// supplied test context is shared and never disposed here.
        /// </summary>
        private readonly TestDbContext _TestDbContext;

        public DbMaintenance(TestDbContext testDbContext)
        {
            _TestDbContext = testDbContext;
        }

        public DbMaintenance()
        {
            _TestDbContext = null;
        }

        public Task BackupDbFileToAsync(string backupTargetPath,
                              string backupDbFileName,
                              IDbBackupStatusReceiver statusCallback,
                              IDbBackupController backupController)
        {
            // Blank or whitespace strings are also rejected with ArgumentNullException. These
            // checks throw synchronously, before any task exists.
            if (string.IsNullOrWhiteSpace(backupTargetPath)) throw new ArgumentNullException(nameof(backupTargetPath));
            if (string.IsNullOrWhiteSpace(backupDbFileName)) throw new ArgumentNullException(nameof(backupDbFileName));
            if (statusCallback == null) throw new ArgumentNullException(nameof(statusCallback));
            if (backupController == null) throw new ArgumentNullException(nameof(backupController));

            // The task completes when the copy finishes. The status Execute returns is dropped
            // here because the receiver already got it through CopyCompleted.
            return Task.Run(() =>
            {
                lock (DbSyncLock.Locker)
                {
                    string backupSourceDbFileFullPathName = (_TestDbContext == null) ?
                        DbFilePathUtil.GetSourceDbFileFullPathName(false) :
                        _TestDbContext.DbFullPathName;
                    FileBackupExecutor backupExecutor = new FileBackupExecutor(
                                                           backupSourceDbFileFullPathName,
                                                           backupTargetPath,
                                                           backupDbFileName,
                                                           statusCallback,
                                                           backupController);
                    backupExecutor.Execute();
                }
            });
        }

        public Task BackupDbConfigFileToAsync(string backupTargetPath,
                                      string backupDbConfigFileName,
                                      IDbBackupStatusReceiver statusCallback,
                                      IDbBackupController backupController)
        {
            if (string.IsNullOrWhiteSpace(backupTargetPath)) throw new ArgumentNullException(nameof(backupTargetPath));
            if (string.IsNullOrWhiteSpace(backupDbConfigFileName)) throw new ArgumentNullException(nameof(backupDbConfigFileName));
            if (statusCallback == null) throw new ArgumentNullException(nameof(statusCallback));
            if (backupController == null) throw new ArgumentNullException(nameof(backupController));

            return Task.Run(() =>
            {
                lock (DbSyncLock.Locker)
                {
                    FileBackupExecutor backupExecutor =
                        new FileBackupExecutor(DbFilePathUtil.GetSourceDbConfigFileFullPathName(),
                                               backupTargetPath,
                                               backupDbConfigFileName,
                                               statusCallback,
                                               backupController);
                    // Execute catches its own copy errors and returns normally, so the relock that
                    // follows still runs after a failed or canceled copy.
                    DatabaseUtils.UnlockDbConfigFile();

                    backupExecutor.Execute();

                    DatabaseUtils.LockDbConfigFile();
                }
            });
        }

        public Task DeleteOldLogRecordsAsync(DataMaintenanceRecord auditRecord, DateTime deleteUp2EndTimUtc, IDbDeleteOldAuditRecordsStatusReceiver statusCallback)
        {
            if (auditRecord == null) throw new ArgumentNullException(nameof(auditRecord));
            // The record passed in is stored as history, so it must describe an audit-log
            // deletion.
            if (auditRecord.ActivityId != DataMaintenanceActivityId.DeleteDbOldAuditLogs)
                throw new ArgumentException("the auditRecord.ActivityId != DbMaintenanceActivityId.DeleteDbOldAuditLogs.");
            if (statusCallback == null) throw new ArgumentNullException(nameof(statusCallback));

            return Task.Run(() =>
            {
                lock (DbSyncLock.Locker)
                {
                    try
                    {
                        // A fresh production context is created inside the lock and disposed in
                        // the finally below; the test context is reused as it is.
                        AppDbContext dbContext = (_TestDbContext == null) ? AppDbContextFactory.CreateAppDbContext() : _TestDbContext;
                        try
                        {
                            DbCleanExecutor dbCleaner = new DbCleanExecutor(dbContext);
                            bool success = dbCleaner.DeleteOldSystemAndExperimentAuditRecords(deleteUp2EndTimUtc, statusCallback);

                            // This bookkeeping runs only after the cleaner has committed, and
                            // outside its transaction. The last-delete cutoff is upserted into
                            // settings, and the audit record is appended to history. If either
                            // step fails, the deleted rows stay deleted.
                            if (success)
                            {
                                DataMaintenanceSettingsDbAccessor settingsDbAccessor = new DataMaintenanceSettingsDbAccessor(dbContext);
                                settingsDbAccessor.AddOrUpdateLastDeleteUp2UtcTimestamp(deleteUp2EndTimUtc);

                                MaintenanceHistoryDbAccessor historyDbAccessor = new MaintenanceHistoryDbAccessor(dbContext);
                                historyDbAccessor.AddDataMaintenanceRecord(auditRecord);
                            }
                            // else nop
                        }
                        finally
                        {
                            if (_TestDbContext == null)
                            {
                                dbContext.Dispose();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are logged and swallowed, so the task completes without fault
                        // even when work fails. Deletion errors reach the caller through
                        // statusCallback; bookkeeping errors appear only in the log.
                        _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                    }
                }
            });
        }

        /// <summary>
        /// Runs synchronously on the caller's thread while holding the lock. It therefore blocks
        /// until any running backup or cleanup releases the lock.
        /// </summary>
        public DatabaseBackupInfo GetDbBackupInfo()
        {
            lock (DbSyncLock.Locker)
            {
                try
                {
                    AppDbContext dbContext = (_TestDbContext == null) ? AppDbContextFactory.CreateAppDbContext() : _TestDbContext;
                    try
                    {
                        string dbFileFullPathName = (_TestDbContext == null) ?
                            DbFilePathUtil.GetSourceDbFileFullPathName(false) :
                            _TestDbContext.DbFullPathName;
                        DatabaseFileBackupInfoFetcher dbFileInfo = new DatabaseFileBackupInfoFetcher(dbContext, dbFileFullPathName);
                        var info = dbFileInfo.GetDbBackupInfo();
                        // The config path is filled in here because the fetcher knows only the
                        // database file.
                        info.DbConfigFileFullPathName = DatabaseConfigurationHelper.DatabaseConfigFile;
                        return info;
                    }
                    finally
                    {
                        if (_TestDbContext == null)
                        {
                            dbContext.Dispose();
                        }
                    }
                }
                catch (InaccessibleFileOrPathException ex)
                {
                    // Only these two exception types are logged before being rethrown; any other
                    // exception passes through unlogged.
                    _Logger.InfoFormat("Cannot access db file with exception: {0}", ex);
                    throw;
                }
                catch (DatabaseAccessException ex)
                {
                    _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                    throw;
                }
            }
        }
    }
}
