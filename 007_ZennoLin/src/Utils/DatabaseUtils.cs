/*
 * Static checks that each open a short-lived context and dispose it before returning. The file
 * checks only test that the database and config files exist. CheckDatabaseValidity opens the
 * production database and turns any failure into false, while the user checks look up a user by
 * name or validate the Admin credentials in the database at the given location.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using ZennoLin.Internal.DbContxt;
using ZennoLin.Repositories.UserMgt;
using ZennoLin.Repositories.UserMgt.Internal.DbAccessor;

namespace ZennoLin.Utils
{
    /// <summary>
    /// Checks of the production database (or of the one in a given folder) for the installer and
    /// the maintenance; an empty location means the production database.
    /// </summary>
    public static class DatabaseUtils
    {
        public static void CreateDatabaseConfigFile()
        {
            // Creates the config file's folder first; CreateDirectory does nothing when it already
            // exists.
            Directory.CreateDirectory(Path.GetDirectoryName(DatabaseConfigurationHelper.DatabaseConfigFile));
            DatabaseConfigurationHelper.CreateDatabaseConfigFile();
        }

        public static void LockDbConfigFile()
        {
            DatabaseConfiguration.LockDbConfigFile();
        }

        public static void UnlockDbConfigFile()
        {
            DatabaseConfiguration.UnlockDbConfigFile();
        }

        public static bool DoesDatabaseFileExist()
        {
            return File.Exists(DatabaseConfigurationHelper.ProductionDbFullPathName);
        }

        /// <summary>
        /// True only when both the database file and the config file exist.
        /// </summary>
        public static bool DoesDatabaseFileAndConfigExist()
        {
            return DoesDatabaseFileExist() && File.Exists(DatabaseConfigurationHelper.DatabaseConfigFile);
        }

        /// <summary>
        /// The database opens with its password, passes SQLite's integrity check and has the
        /// user table.
        /// </summary>
        public static bool CheckDatabaseValidity()
        {
            // Any exception, such as a wrong password or an unreadable file, yields false instead
            // of propagating.
            try
            {
                using (var dbContext = AppDbContextFactory.CreateAppDbContext(string.Empty))
                {
                    // SQLite's integrity_check returns the single row "ok" when it finds no
                    // problems; otherwise the first row describes an error and the check fails.
                    return dbContext.Database.SqlQuery<string>("PRAGMA integrity_check;").First() == "ok"
                        && dbContext.Database.ExistsTable(DbConstants.TableName_User);
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool IsUserEnabled(string userName, string dbLocation)
        {
            var user = SearchUser(userName, dbLocation);
            // An unknown user name gives false, the same as a disabled user.
            return user != null && user.Enabled;
        }

        public static bool IsAdminPasswordValid(string password, string dbLocation)
        {
            // Only a Successful result counts; every other validation result gives false.
            return ValidateUserAccount("Admin", password, dbLocation) == ValidateUserAccountResult.Successful;
        }

        public static bool DoesUsernameExist(string userName, string dbLocation)
        {
            return SearchUser(userName, dbLocation) != null;
        }

        public static string ConvertStringToBase64String(string text)
        {
            // Encodes the UTF-8 bytes, e.g. "ab" gives "YWI=".
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        private static CTG_Entities.User SearchUser(string userName, string dbLocation)
        {
            // Each lookup opens its own context on dbLocation and disposes it once the user has
            // been read.
            using (var dbContext = AppDbContextFactory.CreateAppDbContext(dbLocation))
            {
                return new UserDbAccessor(dbContext).SearchUserByUserName(userName);
            }
        }

        private static ValidateUserAccountResult ValidateUserAccount(string userName, string password, string dbLocation)
        {
            using (var dbContext = AppDbContextFactory.CreateAppDbContext(dbLocation))
            {
                return new UserDbAccessor(dbContext).ValidateUserAccount(userName, password);
            }
        }
    }
}
