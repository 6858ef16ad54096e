using CommonDefinition;
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Data.SQLite;

namespace ZennoLin.Internal.DbContxt
{
    internal static class DatabaseConfigurationHelper
    {
        /// <summary>
        /// Length handed to StringGenerator for every new random password.
        /// </summary>
        private const int DbPasswordLength = 64;

        #region Public Property

        public static string DatabaseConfigFile { get { return DatabaseConfiguration.ProductDbConfigfilePath; } }

        public static string ProductionDbConnectionString
        {
            get
            {
                DatabaseConfiguration productionDatabaseConfiguration = new DatabaseConfiguration();
                // Not cached; each read builds a configuration and, when passwords are applied,
                // reads and decrypts the config file again.
                return productionDatabaseConfiguration.DbConnectionStringWithPassword;
            }
        }

        private static string _TestDbConnectionString;

        /// <summary>
        /// Cached after the first read, so a later change to the data-folder override does not
        /// affect it.
        /// </summary>
        private static string _productionDbNoPwdConnectionString;
        #endregion

        #region Public Property

        public static string TestDbConnectionString
        {
            get
            {
                // Built once: the default file name gains the test prefix and stays in the
                // production folder, so its password comes from the production config file.
                if (String.IsNullOrEmpty(_TestDbConnectionString))
                {
                    DatabaseConfiguration testDatabaseConfiguration = new DatabaseConfiguration();
                    testDatabaseConfiguration.DbFileName = _TestDbPrefix + testDatabaseConfiguration.DbFileName;      // in Test Mode connect to "Test_CytExpert.db"
                    _TestDbConnectionString = testDatabaseConfiguration.DbConnectionStringWithPassword;
                }
                return _TestDbConnectionString;
            }
        }
        #endregion

        #region Public Property

        public static string ProductionDbNoPwdConnectionString
        {
            get
            {
                if (String.IsNullOrEmpty(_productionDbNoPwdConnectionString))
                {
                    DatabaseConfiguration productionDatabaseConfiguration = new DatabaseConfiguration();
                    _productionDbNoPwdConnectionString = productionDatabaseConfiguration.DbConnectionStringWithoutPassword;
                }
                return _productionDbNoPwdConnectionString;
            }
        }

        public static void BuildRandomTesgDbFileAndConnectionString(out string randomDbName, out string dbConnectionString)
        {
            DatabaseConfiguration randomTestDatabaseConfiguration = new DatabaseConfiguration();
            // The "N" format gives 32 hex digits without hyphens; invariant upper-casing keeps the
            // file name the same in every locale.
            String dbFileTag = Guid.NewGuid().ToString("N").ToUpper(CultureInfo.InvariantCulture);
            // Produces a name of the form Test_ followed by 32 hex digits, an underscore and the
            // default file name, in the production folder, sharing the production password config.
            randomTestDatabaseConfiguration.DbFileName = _TestDbPrefix + dbFileTag + "_" + randomTestDatabaseConfiguration.DbFileName;

            randomDbName = randomTestDatabaseConfiguration.DatabaseFileFullPathName;
            dbConnectionString = randomTestDatabaseConfiguration.DbConnectionStringWithPassword;
        }
        #endregion

        #region DatabaseVersion SQL Methods.

        public static string CreateUpdateDatabaseVersionSqlStatement(int version)
        {
            return string.Format("{0} = {1} ", _DatabaseUserVersionSql, version);
        }

        public static string GetDatabaseVersionSqlStatement
        {
            get
            {
                return _DatabaseUserVersionSql;
            }
        }

        private const string _DatabaseUserVersionSql = "PRAGMA user_version";
        private const string _TestDbPrefix = "Test_";

        #endregion

        #region Public Property

        public static string ProductionDbFullPathName
        {
            get
            {
                DatabaseConfiguration productionDatabaseConfiguration = new DatabaseConfiguration();
                return productionDatabaseConfiguration.DatabaseFileFullPathName;
            }
        }

        public static string TestDbFullPathName
        {
            get
            {
                // in Test Mode connect to ...\CytExpert\Database\Test_CytExpert.db"
                DatabaseConfiguration testDatabaseConfiguration = new DatabaseConfiguration();
                // Same test name as TestDbConnectionString, so both refer to the same file.
                testDatabaseConfiguration.DbFileName = _TestDbPrefix + testDatabaseConfiguration.DbFileName;
                return testDatabaseConfiguration.DatabaseFileFullPathName;
            }
        }


        #endregion

        #region Public Methods.

        public static string GetDatabasePassword()
        {
            DatabaseConfiguration productionDatabaseConfiguration = new DatabaseConfiguration();
            // Yields the legacy password when the production config file is missing.
            return productionDatabaseConfiguration.GetDatabasePassword();
        }

        public static string GetDbConnectionStringFromFilePath(string dbFileFullPath)
        {
            DatabaseConfiguration dbConfig;
            // Null or empty falls back to the production database; otherwise the file's own folder
            // supplies the config file, and with it the password.
            if (string.IsNullOrEmpty(dbFileFullPath))
                dbConfig = new DatabaseConfiguration();
            else
                dbConfig = new DatabaseConfiguration(dbFileFullPath);

            return dbConfig.DbConnectionStringWithPassword;
        }

        public static string GetDbConnectionStringFromLocation(string dbLocation)
        {
            DatabaseConfiguration dbConfig;
            // The argument is a folder, and the default file name is appended, so the database and
            // its config file are both looked up in that folder.
            if (string.IsNullOrEmpty(dbLocation))
                dbConfig = new DatabaseConfiguration();
            else
                dbConfig = new DatabaseConfiguration(Path.Combine(dbLocation, DatabaseConfiguration.DefaultDbFileName));

            return dbConfig.DbConnectionStringWithPassword;
        }

        public static void CreateDatabaseConfigFile()
        {
            // Only writes a new random password to the config file; the key of any existing
            // database file is not changed.
            CreateDatabaseConfigFile(StringGenerator.GenerateString(DbPasswordLength));
        }

        /// <summary>
        /// Reset default Database Password.
        /// </summary>
        public static void ChangeOldVersionDatabasePassword()
        {
            // Delete DB config file if exists.
            var configFile = DatabaseConfigFile;
            // Deleting first means GetDatabasePassword falls back to the legacy password if the
            // steps below stop before the new config file is written.
            if (File.Exists(configFile))
            {
                // On Windows, open files can not be deleted.
                DatabaseConfiguration.UnlockDbConfigFile();

                File.Delete(configFile);
            }

            // To add new config file, the old version DB password should be changed:

            // 1. Generate a new random password.
            var newDatabasePassword = StringGenerator.GenerateString(DbPasswordLength);

            // 2. Reset old DB password to new random password.
            DatabaseConfiguration prodcutionDb = new DatabaseConfiguration();
            // Starts from the no-password string and sets the key on the connection object, so the
            // legacy password never enters the connection string.
            using (SQLiteConnection sqliteConnection = new SQLiteConnection(prodcutionDb.DbConnectionStringWithoutPassword))
            {
                if (DatabaseConfiguration.IsDbPasswordApplied)
                    sqliteConnection.SetPassword(DatabaseConfiguration.OldVersionDbPwd);
                sqliteConnection.Open();
                // ChangePassword rekeys the open database; when passwords are not applied, the
                // database is only opened and closed, and only the config file receives the new
                // password.
                if (DatabaseConfiguration.IsDbPasswordApplied)
                    sqliteConnection.ChangePassword(newDatabasePassword);
            }

            // 3. Add new config file after the DB password to new random password.
            CreateDatabaseConfigFile(newDatabasePassword);
        }

        private static void CreateDatabaseConfigFile(string key)
        {
            // Releases the production lock so this write can open the file; the lock is not taken
            // again here.
            DatabaseConfiguration.UnlockDbConfigFile();

            // OpenOrCreate does not truncate, so the length is set after writing to drop any old
            // tail of a longer existing file.
            using (FileStream fs = new FileStream(DatabaseConfigFile, FileMode.OpenOrCreate, FileAccess.Write))
            {
                // The encrypted password becomes the connectionString attribute of the single
                // entry that GetDatabasePassword reads back as entry 0.
                string encryptedDbPwd = string.Format("<add name=\"SQLite\" connectionString=\"{0}\" />", CryptoStringHelper.EncryptString(key));

                StringBuilder sb = new StringBuilder();
                sb.AppendLine(@"<?xml version=""1.0""?>");
                sb.AppendLine(@"<configuration>");
                sb.AppendLine(@"<connectionStrings>");
                // Clears connection strings inherited from machine-level configuration, keeping
                // the entry below at index 0.
                sb.AppendLine(@"<clear />");
                sb.AppendLine(encryptedDbPwd);
                sb.AppendLine(@"</connectionStrings>");
                sb.AppendLine(@"</configuration>");

                byte[] data = Encoding.UTF8.GetBytes(sb.ToString());
                fs.Write(data, 0, data.Length);
                fs.SetLength(data.Length);
            }
        }

        #endregion

    }
}
