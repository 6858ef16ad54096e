/*
 * Sets up a fresh database under a unique temporary folder and runs through its uses in order:
 * config file, initialization, application mode, validity and Admin checks, a system setting
 * written and read back, an audit record added and found by a report search, and a backup whose
 * file size is printed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CTG_Entities.Utilities;
using ZennoLin;
using ZennoLin.Maintenance;
using ZennoLin.Repositories;
using ZennoLin.Repositories.AuditTrailReports;
using ZennoLin.Repositories.SystemAuditTrail;
using ZennoLin.Utils;

namespace Example
{
    internal static class DatabaseExample
    {
        /// <summary>
        /// Answers backup callbacks by printing errors and the final status, and declines every
        /// retry it is offered.
        /// </summary>
        private class BackupReceiver : IDbBackupStatusReceiver
        {
            public void CopyStarted() { }
            public void ProgressChanged(long copiedSizeBytes, long totalFileSizeBytes) { }
            public void ErrorOccurred(DbBackupException ex) { Console.WriteLine("backup error: " + ex.Message); }
            public void ErrorOccurred(InaccessibleFileOrPathException ex, out bool retry) { Console.WriteLine("backup error, inaccessible: " + ex.Path); retry = false; }
            public void ErrorOccurred(InsuffientSpaceException ex, out bool retry) { Console.WriteLine("backup error: " + ex.Message); retry = false; }
            public void CopyCompleted(BackupCompleteStatus status) { Console.WriteLine("backup: " + status); }
        }

        public static void Run()
        {
            // The database goes to an empty temporary folder; the program's start sequence makes it.
            string root = Path.Combine(Path.GetTempPath(), "ExampleDb" + Guid.NewGuid().ToString("N"));
            // Format "N" gives the Guid as 32 hex digits without dashes, so each run gets its own
            // folder; the variable is set for this process only, before the config file and the
            // context are created.
            Environment.SetEnvironmentVariable("ZENNOLIN_COMMON_APPDATA", root);
            DatabaseUtils.CreateDatabaseConfigFile();
            // With force false, Entity Framework runs the initializer only if it has not run
            // already for this context in the process.
            ZennoLin_Factory.AppDbContext.Database.Initialize(false);
            new ApplicationModeUpgrader(new List<string> { "Install", Path.GetTempPath(), "CFR" }).ExecuteUpdate();
            Console.WriteLine("database valid: " + DatabaseUtils.CheckDatabaseValidity() + ", Admin enabled: " + DatabaseUtils.IsUserEnabled("Admin", ""));

            // The date is stored as text in yyyy-MM-dd form and then read back from the same
            // section and key.
            SystemSettingRepository.UpdateValue(SystemSettingRepository.BackupSection, SystemSettingRepository.LastDatabaseBackupDate, DateTime.Today.ToString("yyyy-MM-dd"));
            Console.WriteLine("setting read back: " + SystemSettingRepository.GetSetting(SystemSettingRepository.BackupSection, SystemSettingRepository.LastDatabaseBackupDate));

            // The using blocks dispose each repository as soon as its step ends.
            using (var repository = RepositoryFactory.CreateSystemAuditHistoryRepository())
            {
                repository.AddRecord(new SystemAuditRecord(0, 1) { OldValue = "off", NewValue = "on" });
            }
            using (var reports = RepositoryFactory.CreateAuditTrailReportRepository())
            {
                // Result blocks until the search finishes, and the window spans an hour either
                // side of now in UTC.
                foreach (var record in reports.SearchSystemTrailReportAsync(new SystemAuditReportSearchCriteria(DateTime.UtcNow.AddHours(-1), DateTime.UtcNow.AddHours(1))).Result.Records)
                {
                    Console.WriteLine("system audit: " + record.UserName + " " + record.OldValue + " -> " + record.NewValue);
                }
            }

            // CreateDirectory returns the folder's DirectoryInfo, and FullName gives its absolute
            // path.
            string target = Directory.CreateDirectory(Path.Combine(root, "backup")).FullName;
            // Wait blocks until the backup ends, and any exception from it arrives wrapped in an
            // AggregateException.
            DataMaintenanceFactory.CreateDbMaintenance().BackupDbFileToAsync(target, "backup.db", new BackupReceiver(), new DbBackupController()).Wait();
            // FileInfo.Length throws FileNotFoundException if no backup file was written.
            Console.WriteLine("backup file bytes: " + new FileInfo(Path.Combine(target, "backup.db")).Length);
        }
    }
}
