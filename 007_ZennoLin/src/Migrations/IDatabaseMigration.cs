/*
 * Creates, versions and upgrades the database. It reports the version and whether an upgrade is
 * needed, upgrades to latest or for a name-to-path dictionary of experiment repositories, changes
 * old-version passwords, adds the initial admin, and records a DatabaseBackupFlag.
 */
using System.Collections.Generic;
using ZennoLin.Repositories;
namespace ZennoLin.Migrations
{
    public interface IDatabaseMigration
    {
        int DatabaseVersion { get; }
        void CreateDatabase();
        void ChangeOldVersionDatabasePassword();
        bool NeedToUpgradeDatabase { get; }
        void UpgradeDatabaseToLatest();
        void UpgradeDatabaseForExperimentPath(Dictionary<string, string> experimentsRepos);

        void AddInitialSystemAdmin(string username, string fullName, string password,
            string credentialString, bool disableDefaultAdmin);
        /// <summary>
        /// Step 8. Migration-Database backup or not flag
        /// </summary>
        /// <param name="backupFlag"></param>
        void UpdateDatabaseBackupFlag(DatabaseBackupFlag backupFlag);
    }
}
