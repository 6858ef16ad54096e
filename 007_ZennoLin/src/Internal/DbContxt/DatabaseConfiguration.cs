/*
 * Resolves where a SQLite database file and its encrypted password config file live, and builds
 * the SQLite connection strings for that file. The parameterless constructor uses a fixed folder
 * under the common application data directory, or under an environment override, and creates that
 * folder if it is missing. The path constructor targets any given file and expects the config file
 * beside it. The password is read from the config file through the configuration API, decrypted
 * and cached per instance, and a legacy password is returned when the config file is absent. For
 * the production config file only, a shared exclusive file stream is released while reading and
 * retaken afterwards, with a static lock serializing readers.
 */
using CommonDefinition;
using System;
using System.Configuration;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;

namespace ZennoLin.Internal.DbContxt
{
    /// <summary>
    /// Database File Name.
    /// Database Password.
    /// </summary>
    internal class DatabaseConfiguration
    {
        #region Private Constant

        /// <summary>
        /// Relative folder that both the constructor and BuildProductDbConfigFilePath combine with
        /// the data folder; they must agree, or the production-file check in the constructors never
        /// matches.
        /// </summary>
        private const string _DbRelativePath = @"Oblerel Dorvinia\CytExpert\Database";

        private const string _DbDefaultDbName = "CytExpert.db";
        private const string _DbBackupDbName = "UpgradeDatabaseBackup";

        /// <summary>
        /// The config file always sits in the same folder as the database file it belongs to.
        /// </summary>
        private const string DbConfigFileName = "database.dat";

        #endregion

        #region Private Field

        /// <summary>
        /// True only when this instance's config path equals the production config path, and it
        /// decides whether GetDatabasePassword releases and retakes the static file lock.
        /// </summary>
        private bool _isNeedLockDbConfigFile;
        
        /// <summary>
        /// Decrypted password cached by DbPassword after its first read.
        /// </summary>
        private string _password;

        #endregion

        #region Public Field

        /// <summary>
        /// DB path.
        /// </summary>
        public string DbLocation { get; set; }

        /// <summary>
        /// File name of DB file.
        /// </summary>
        public string DbFileName { get; set; }

        /// <summary>
        /// File name of back up DB file.
        /// </summary>
        public string DbBackupFileName { get; set; }

        #endregion

        #region Public Static Property

        /// <summary>
        /// Whether the password is applied to the database file. That needs an SQLite engine with an
        /// encryption codec (the separately licensed SEE build), which no served package has; so it
        /// is off unless the appSetting ZennoLin.ApplyDbPassword is true, and the password then only
        /// stays in the config file.
        /// </summary>
        public static bool IsDbPasswordApplied
        {
            // Any letter case of "true" turns it on; a missing key yields null and therefore
            // false.
            get { return string.Equals(ConfigurationManager.AppSettings["ZennoLin.ApplyDbPassword"], "true", StringComparison.OrdinalIgnoreCase); }
        }

        /// <summary>
        /// The machine's common application data folder, unless the environment variable
        /// ZENNOLIN_COMMON_APPDATA names another one.
        /// </summary>
        public static string CommonApplicationDataFolder
        {
            // GetEnvironmentVariable returns null when the variable is not set, which falls
            // through to the system folder; neither result is checked or created here.
            get { return Environment.GetEnvironmentVariable("ZENNOLIN_COMMON_APPDATA") ?? Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData); }
        }

        public static string DefaultDbFileName { get { return _DbDefaultDbName; } }

        /// <summary>
        /// Returned by GetDatabasePassword when no config file exists, and used by
        /// ChangeOldVersionDatabasePassword as the password it replaces.
        /// </summary>
        public static string OldVersionDbPwd { get { return @"<old-version-db-password>"; } }

        /// <summary>
        /// Recomputed on every read, so a later change to the environment override is seen by
        /// subsequent calls.
        /// </summary>
        public static string ProductDbConfigfilePath { get { return BuildProductDbConfigFilePath(); } }

        #endregion


        #region Public Property

        /// <summary>
        /// Path of the DB config file.
        /// </summary>
        public string DbConfigFilePath { get; private set; }

        /// <summary>
        /// Lazy load and cache the DB password.
        /// </summary>
        public string DbPassword
        {
            get
            {
                // Both null and empty trigger a read, so an empty decrypted password is read from
                // the file again on every access.
                if (String.IsNullOrEmpty(_password))
                    _password = GetDatabasePassword();

                return _password;
            }
        }

        #endregion

        #region Constructor

        public DatabaseConfiguration()
        {
            var filePathRoot = System.IO.Path.Combine(CommonApplicationDataFolder, _DbRelativePath);

            // CreateDirectory also builds any missing parent folders, so the database and config
            // file can be created here later.
            if (!Directory.Exists(filePathRoot))
            {
                Directory.CreateDirectory(filePathRoot);
            }

            DbLocation = filePathRoot;
            DbFileName = _DbDefaultDbName;
            DbBackupFileName = _DbBackupDbName;
            DbConfigFilePath = Path.Combine(DbLocation, DbConfigFileName);
            // Compared ignoring case, so two spellings of the production path that differ only in
            // letter case still count as the production file and get the lock handling.
            _isNeedLockDbConfigFile = String.Equals(DbConfigFilePath, ProductDbConfigfilePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Splits the full path into folder and file name; unlike the parameterless constructor, it
        /// does not create the folder.
        /// </summary>
        public DatabaseConfiguration(string dbFileFullPath)
        {
            DbLocation = Path.GetDirectoryName(dbFileFullPath);
            DbFileName = Path.GetFileName(dbFileFullPath);
            DbConfigFilePath = Path.Combine(DbLocation, DbConfigFileName);
            _isNeedLockDbConfigFile = String.Equals(DbConfigFilePath, ProductDbConfigfilePath, StringComparison.OrdinalIgnoreCase);
        }

        #endregion Constructor

        #region Public Method

        public string DbConnectionStringWithPassword
        {
            get
            {
                DbConnectionStringBuilder sqliteDbCSb = CreateSQLiteConnectionStringBuilderWithoutPassword();
                // The password key is added only when the appSetting enables it; otherwise this
                // string and DbConnectionStringWithoutPassword are identical.
                if (IsDbPasswordApplied)
                    sqliteDbCSb.Add("password", DbPassword);
                return sqliteDbCSb.ConnectionString;
            }
        }

        public string DbConnectionStringWithoutPassword
        {
            get
            {
                DbConnectionStringBuilder sqliteDbCSb = CreateSQLiteConnectionStringBuilderWithoutPassword();

                // This method is for DB compress, don't set the password.
                return sqliteDbCSb.ConnectionString;
            }
        }

        private SQLiteConnectionStringBuilder CreateSQLiteConnectionStringBuilderWithoutPassword()
        {
            // Shared settings for both strings: WAL journaling with full sync, invariant-culture
            // UTC dates, foreign keys off, and FailIfMissing false, so opening a path with no file
            // creates a new database there.
            SQLiteConnectionStringBuilder sqliteDbCSb = new SQLiteConnectionStringBuilder()
            {
                DataSource = DatabaseFileFullPathName,
                FailIfMissing = false,
                ForeignKeys = false,
                DateTimeFormat = SQLiteDateFormats.InvariantCulture,
                DateTimeKind = DateTimeKind.Utc,
                SyncMode = SynchronizationModes.Full,
                JournalMode = SQLiteJournalModeEnum.Wal,
                PageSize = 4096,
                CacheSize = 20480,
                MaxPageCount = 2147483646,
            };

            return sqliteDbCSb;
        }

        public string DatabaseFileFullPathName
        {
            get { return Path.Combine(DbLocation, DbFileName); }
        }

        public string DatabaseFileBackupPathName
        {
            get { return Path.Combine(DbLocation, DbBackupFileName); }
        }

        #endregion

        internal string GetDatabasePassword()
        {
            if (File.Exists(DbConfigFilePath))
            {
                // The static lock serializes callers across instances, because the unlock, read
                // and relock steps all act on the single shared production stream.
                lock (DbConfigFileLocker)
                {
                    if (_isNeedLockDbConfigFile)
                    {
                        // The held stream uses FileShare.None, so it must be released before the
                        // configuration API can open the same file.
                        UnlockDbConfigFile();
                    }

                    ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap() { ExeConfigFilename = DbConfigFilePath };
                    Configuration encryptedConfig = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
                    // Takes entry 0; CreateDatabaseConfigFile writes a clear element followed by a
                    // single entry, so that entry holds the encrypted password rather than any
                    // inherited connection string.
                    string encryptedDbPwd = encryptedConfig.ConnectionStrings.ConnectionStrings[0].ConnectionString;
                    if (_isNeedLockDbConfigFile)
                    {
                        // Relocked before decrypting, so a decryption failure still leaves the
                        // production file locked.
                        LockDbConfigFile();
                    }

                    return CryptoStringHelper.DecryptString(encryptedDbPwd);
                }
            }
            else
            {
                // ChangeOldVersionDatabasePassword later replaces this password and writes a
                // config file, after which this branch is no longer taken.
                return OldVersionDbPwd;
            }
        }

        #region Database Config File LOCK Implementation

        /// <summary>
        /// Shared by every instance, guarding reads of the config file.
        /// </summary>
        private static Object DbConfigFileLocker = new Object();  // This lock object defined in DataAccess only.

        /// <summary>
        /// The single handle that locks the production config file; null while it is unlocked.
        /// </summary>
        private static FileStream ProductDbConfigfileStream = null;

        public static void LockDbConfigFile()
        {
            try
            {
                // Read-only access with FileShare.None keeps any other handle, in this process or
                // another, from opening the file; failures such as a missing file are swallowed.
                ProductDbConfigfileStream = new FileStream(ProductDbConfigfilePath, FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch
            {
            }
        }

        public static void UnlockDbConfigFile()
        {
            if (ProductDbConfigfileStream != null)
            {
                // Closing releases the exclusive share, and clearing the field makes a repeated
                // unlock do nothing.
                ProductDbConfigfileStream.Close();
                ProductDbConfigfileStream = null;
            }
        }

        /// <summary>
        /// Uses the same folder as the parameterless constructor but never creates it.
        /// </summary>
        private static string BuildProductDbConfigFilePath()
        {
            var filePathRoot = System.IO.Path.Combine(CommonApplicationDataFolder, _DbRelativePath);
            var dbConfigFileName = System.IO.Path.Combine(filePathRoot, DbConfigFileName);

            return dbConfigFileName;
        }

        #endregion Database Config File LOCK Implementation
    }
}
