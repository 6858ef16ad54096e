/*
 * Integration tests on one real database, shared by every class in the Database collection through
 * DatabaseFixture. The fixture points the data folder at a new temporary folder, writes the config
 * file and initialises the context. It also captures log4net output in memory and installs CFR
 * mode. The tests cover first-use seeding, system settings, experiments without a template, and
 * backups to writable and unwritable folders. They also cover maintenance settings, rewriting the
 * config file in a second application domain, and error logging.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CTG_Entities.Utilities;
using log4net.Appender;
using Xunit;
using ZennoLin;
using ZennoLin.Maintenance;
using ZennoLin.Repositories;
using ZennoLin.Repositories.AuditTrailReports;
using ZennoLin.Repositories.ExperimentAuditTrail;
using ZennoLin.Repositories.ExperimentsMgt;
using ZennoLin.Utils;

namespace Tests
{
    /// <summary>
    /// One database for the test run, made in a temporary folder on first use as the program does.
    /// </summary>
    public class DatabaseFixture
    {
        /// <summary>
        /// Static, so a test can read every event captured since the fixture configured log4net.
        /// </summary>
        public static readonly MemoryAppender Log = new MemoryAppender();

        public DatabaseFixture()
        {
            // CFR mode: the repositories store every audit trail (experiment, system, user management).
            CTG_Entities.Utilities.AppUtility.ApplicationMode = CTG_Entities.EnumApplicationMode.CFR;
            // A new folder named by a GUID means each run starts with no database, so first use
            // creates and seeds it.
            Environment.SetEnvironmentVariable("ZENNOLIN_COMMON_APPDATA", Path.Combine(Path.GetTempPath(), "ZennoLinTests" + Guid.NewGuid().ToString("N")));
            DatabaseUtils.CreateDatabaseConfigFile();
            // With false, Entity Framework runs the initializer only if it has not yet run for
            // this context in this domain.
            ZennoLin_Factory.AppDbContext.Database.Initialize(false);
            log4net.Config.BasicConfigurator.Configure(Log);
            // The audit repositories are real in the CFR mode, which the installer writes.
            new ApplicationModeUpgrader(new List<string> { "Install", Path.GetTempPath(), "CFR" }).ExecuteUpdate();
            RepositoryFactory.CreateSystemAuditHistoryRepository().Dispose();
        }

        /// <summary>
        /// A new folder under the temporary folder, registered as an experiment path.
        /// </summary>
        public static string NewExperimentFolder(out long pathId)
        {
            // FullName gives the absolute path that is registered as the experiment path.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            using (var paths = RepositoryFactory.CreateExperimentConcretePathRepository())
            {
                // The id goes back through out, so tests can filter the shared database down to
                // their own experiments.
                pathId = paths.AddNewPath(folder, "tests").Id;
            }
            return folder;
        }

        /// <summary>
        /// Runs body as another run of the program would: in an application domain of its own,
        /// with its own statics (application mode, audit manager), which ends when body returns.
        /// </summary>
        public static void InNewDomain(CrossAppDomainDelegate body, params object[] data)
        {
            // The config file is held without sharing, as it would be against another process.
            DatabaseUtils.UnlockDbConfigFile();
            // The new domain uses the current setup information, so it loads the same assemblies
            // and configuration but starts with fresh statics.
            var domain = AppDomain.CreateDomain("other run", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // The delegate and its data reach the other domain through named slots. Any error
                // comes back as text in the "error" slot.
                domain.SetData("body", body);
                domain.SetData("data", data);
                domain.DoCallBack(RunBody);
                if (domain.GetData("error") != null)
                {
                    throw new Xunit.Sdk.XunitException((string)domain.GetData("error"));
                }
            }
            finally
            {
                // The domain is unloaded even when the body fails, so the other run's statics
                // never outlive the call.
                AppDomain.Unload(domain);
            }
        }

        private static void RunBody()
        {
            try
            {
                ((CrossAppDomainDelegate)AppDomain.CurrentDomain.GetData("body"))();
            }
            catch (Exception ex)
            {
                // Every exception is caught and stored as a string, so the failure reaches the
                // calling domain as a test failure instead of escaping DoCallBack.
                AppDomain.CurrentDomain.SetData("error", ex.ToString());
            }
            finally
            {
                // The config file is released in this domain as well, so the calling domain can
                // open it again afterwards.
                DatabaseUtils.UnlockDbConfigFile();
            }
        }
    }

    /// <summary>
    /// Every class marked [Collection("Database")] gets this one fixture instance, and xUnit does
    /// not run those classes in parallel.
    /// </summary>
    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture> { }

    [Collection("Database")]
    public class DatabaseTests
    {
        [Fact]
        public void FirstUseCreatesAndSeedsTheDatabase()
        {
            Assert.True(DatabaseUtils.DoesDatabaseFileAndConfigExist());
            // The backup flag "1" is written while the new database is seeded.
            Assert.Equal("1", SystemSettingRepository.GetSetting(SystemSettingRepository.BackupSection, SystemSettingRepository.DatabaseBackupFlag));
        }

        [Fact]
        public void SystemSettingWrittenIsReadBack()
        {
            SystemSettingRepository.UpdateValue(SystemSettingRepository.BackupSection, SystemSettingRepository.LastDatabaseBackupDate, "2026-12-25");
            Assert.Equal("2026-12-25", SystemSettingRepository.GetSetting(SystemSettingRepository.BackupSection, SystemSettingRepository.LastDatabaseBackupDate));
        }
    
        [Fact]
        public void ExperimentsWithoutATemplateAreCreatedImportedAndFound()
        {
            long pathId;
            DatabaseFixture.NewExperimentFolder(out pathId);
            var created = Guid.NewGuid();
            var imported = Guid.NewGuid();
            using (var experiments = RepositoryFactory.CreateExperimentHistoryRepository())
            {
                // The null argument means no template. The NewValue of the record with operation
                // 703 tells the two experiments apart in the report below.
                experiments.CreateExperiment(new ExperimentParameter(created, "Created", "Created.xit", "sum", pathId, null), new List<ExperimentAuditRecord> { new ExperimentAuditRecord(0, 703) { NewValue = "created" } });
                experiments.ImportExperiment(new ExperimentParameter(imported, "Imported", "Imported.xit", "sum", pathId, null), new List<ExperimentAuditRecord> { new ExperimentAuditRecord(0, 703) { NewValue = "imported" } });
                // Both sides are ordered by Guid, so the check does not depend on the order the
                // repository returns.
                Assert.Equal(new[] { created, imported }.OrderBy(g => g), experiments.GetExperimentsInConcretePath(pathId).Select(e => e.ExperimentId).OrderBy(g => g));
            }
            using (var searcher = RepositoryFactory.CreateExperimentSearcher())
            {
                // Only this test's path is counted, since other tests add experiments to the same
                // database.
                Assert.Equal(2, searcher.GetAllUndeletedExperimentsInfoWithFileNameAndConcreteId().Count(e => e.ExperimentConcretePathId == pathId));
            }
            Assert.Null(RepositoryFactory.ExperimentAuditSessionRepository.GetExperimentAuditSessionFromHistory(imported).ExperimentTemplateId);
            using (var reports = RepositoryFactory.CreateAuditTrailReportRepository())
            {
                // Single also checks that the created experiment has exactly one record with
                // operation 703.
                Assert.Equal("created", reports.SearchExperimentTrailReport(new ExperimentAuditReportSearchCriteria(created)).Records.Single(r => r.OperationId == 703).NewValue);
            }
        }

        /// <summary>
        /// Keeps the last error and the final status. Each retry flag is set to false, so the
        /// backup gives up after its first error.
        /// </summary>
        private class BackupReceiver : IDbBackupStatusReceiver
        {
            public BackupCompleteStatus Status;
            public Exception Error;
            public void CopyStarted() { }
            public void ProgressChanged(long copiedSizeBytes, long totalFileSizeBytes) { }
            public void ErrorOccurred(DbBackupException ex) { Error = ex; }
            public void ErrorOccurred(InaccessibleFileOrPathException ex, out bool retry) { Error = ex; retry = false; }
            public void ErrorOccurred(InsuffientSpaceException ex, out bool retry) { Error = ex; retry = false; }
            public void CopyCompleted(BackupCompleteStatus status) { Status = status; }
        }

        [Fact]
        public void BackupMakesACopyOfTheDatabase()
        {
            var target = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(target);
            var receiver = new BackupReceiver();
            // Wait blocks until the asynchronous backup ends, so the receiver holds its final
            // status when the asserts run.
            DataMaintenanceFactory.CreateDbMaintenance().BackupDbFileToAsync(target, "backup.db", receiver, new DbBackupController()).Wait();

            Assert.Equal(BackupCompleteStatus.Succeeded, receiver.Status);
            Assert.True(new FileInfo(Path.Combine(target, "backup.db")).Length > 0);
        }

        [Fact]
        public void BackupToAPathThatCannotBeWrittenFails()
        {
            var receiver = new BackupReceiver();
            // The backup target is a folder that cannot be written, so the receiver must get an
            // inaccessible-path error and no Succeeded status.
            DataMaintenanceFactory.CreateDbMaintenance().BackupDbFileToAsync("/proc/no-such-folder", "backup.db", receiver, new DbBackupController()).Wait();
            Assert.IsType<InaccessibleFileOrPathException>(receiver.Error);
            Assert.NotEqual(BackupCompleteStatus.Succeeded, receiver.Status);
        }

        [Fact]
        public void DataMaintenanceSettingsAreSaved()
        {
            // The first enum value is used, so the test does not depend on any one member's name.
            var id = (DataMaintenanceSettingItemId)Enum.GetValues(typeof(DataMaintenanceSettingItemId)).GetValue(0);
            using (var repository = DataMaintenanceFactory.CreateDataMaintenanceSettingsRepo())
            {
                // Because of AddOrUpdate, a repeated run on the same id replaces the value instead
                // of failing.
                repository.AddOrUpdateSettings(new List<DataSettingItem> { new DataSettingItem(id, "42") });
                Assert.Equal("42", repository.GetSettings(new List<DataMaintenanceSettingItemId> { id }).Single().SettingItemValue);
            }
        }

        [Fact]
        public void AConfigFileWrittenOverALongerOneKeepsNoOldTail()
        {
            // Environment variables belong to the process and are shared with the other domain, so
            // the data folder is saved here and restored in finally.
            var dataFolder = Environment.GetEnvironmentVariable("ZENNOLIN_COMMON_APPDATA");
            try
            {
                DatabaseFixture.InNewDomain(WriteTheConfigFileOverALongerOne);
            }
            finally
            {
                Environment.SetEnvironmentVariable("ZENNOLIN_COMMON_APPDATA", dataFolder);
            }
        }

        private static void WriteTheConfigFileOverALongerOne()
        {
            // A config file with Windows line ends is longer than the one written again over it.
            var folder = Path.Combine(Path.GetTempPath(), "ZennoLinConfig" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("ZENNOLIN_COMMON_APPDATA", folder);
            DatabaseUtils.CreateDatabaseConfigFile();
            var configFile = Directory.GetFiles(folder, "database.dat", SearchOption.AllDirectories).Single();
            // Replacing line ends with CRLF makes the file longer than the one written over it
            // next.
            File.WriteAllText(configFile, File.ReadAllText(configFile).Replace("\n", "\r\n"));

            DatabaseUtils.CreateDatabaseConfigFile();

            // Loading the file as XML fails if bytes of the longer old file remain after the
            // rewritten content.
            new System.Xml.XmlDocument().Load(configFile);
            // The context in this domain is initialised from the rewritten config, and the seeded
            // backup flag must read back.
            ZennoLin_Factory.AppDbContext.Database.Initialize(false);
            Assert.Equal("1", SystemSettingRepository.GetSetting(SystemSettingRepository.BackupSection, SystemSettingRepository.DatabaseBackupFlag));
        }

        [Fact]
        public void DatabaseErrorsAreLogged()
        {
            // The table does not exist, so the command throws. The failure must also be logged at
            // Error level with the table name in its message.
            Assert.ThrowsAny<Exception>(() => ZennoLin_Factory.AppDbContext.Database.ExecuteSqlCommand("DELETE FROM [NoSuchTable];"));
            Assert.Contains(DatabaseFixture.Log.GetEvents(), e => e.Level == log4net.Core.Level.Error && e.RenderedMessage.Contains("NoSuchTable"));
        }
    }
}
