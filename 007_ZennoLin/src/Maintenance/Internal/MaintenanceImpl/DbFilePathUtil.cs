/*
 * Resolves source file paths for maintenance from DatabaseConfigurationHelper. A flag chooses
 * between the test and production database files, and a separate method returns the database
 * configuration file.
 */
using ZennoLin.Internal.DbContxt;

namespace ZennoLin.Maintenance.Internal.MaintenanceImpl
{
    internal static class DbFilePathUtil
    {
        public static string GetSourceDbFileFullPathName(bool isTestDb)
        {
            return isTestDb ? DatabaseConfigurationHelper.TestDbFullPathName : DatabaseConfigurationHelper.ProductionDbFullPathName;
        }

        public static string GetSourceDbConfigFileFullPathName()
        {
            return DatabaseConfigurationHelper.DatabaseConfigFile;
        }
    }
}
