using System;
using System.IO;
using System.Linq;
using Xunit;
using ZennoLin;
using ZennoLin.Repositories;
using ZennoLin.Utils;

namespace Tests
{
    /// <summary>
    /// One database for the test run, made in a temporary folder on first use as the program does.
    /// </summary>
    public class DatabaseFixture
    {
        public DatabaseFixture()
        {
            // CFR mode: the repositories store every audit trail (experiment, system, user management).
            CTG_Entities.Utilities.AppUtility.ApplicationMode = CTG_Entities.EnumApplicationMode.CFR;
            Environment.SetEnvironmentVariable("ZENNOLIN_COMMON_APPDATA", Path.Combine(Path.GetTempPath(), "ZennoLinTests" + Guid.NewGuid().ToString("N")));
            DatabaseUtils.CreateDatabaseConfigFile();
            ZennoLin_Factory.AppDbContext.Database.Initialize(false);
        }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture> { }

    [Collection("Database")]
    public class DatabaseTests
    {
        [Fact]
        public void FirstUseCreatesAndSeedsTheDatabase()
        {
            Assert.True(DatabaseUtils.DoesDatabaseFileAndConfigExist());
            Assert.True(DatabaseUtils.CheckDatabaseValidity());
            Assert.True(DatabaseUtils.IsUserEnabled("Admin", ""));
            Assert.True(DatabaseUtils.IsAdminPasswordValid("Admin", ""));
            Assert.False(DatabaseUtils.IsAdminPasswordValid("wrong", ""));
            Assert.Equal("1", SystemSettingRepository.GetSetting(SystemSettingRepository.BackupSection, SystemSettingRepository.DatabaseBackupFlag));
        }

        [Fact]
        public void SystemSettingWrittenIsReadBack()
        {
            SystemSettingRepository.UpdateValue(SystemSettingRepository.BackupSection, SystemSettingRepository.LastDatabaseBackupDate, "2026-12-25");
            Assert.Equal("2026-12-25", SystemSettingRepository.GetSetting(SystemSettingRepository.BackupSection, SystemSettingRepository.LastDatabaseBackupDate));
        }
    }
}
