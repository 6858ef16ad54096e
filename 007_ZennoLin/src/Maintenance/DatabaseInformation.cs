using CommonDefinition;

using ZennoLin.Internal.DbContxt;
using log4net;

namespace ZennoLin.Maintenance
{
    /// <summary>
    /// Provide database information
    /// </summary>
    public static class DatabaseInformation
    {
        #region Static Properties

        /// <summary>
        /// The database version matching the program.
        /// </summary>
        public static int DbSchemaVersion => DatabaseSchemaInfo.LatestSchemaVersion;

        /// <summary>
        /// Database storage location
        /// </summary>
        /// <remarks>As Regular data pass in db config, it should not send null ref as possible.</remarks>
        public static string DbLocation => _DbConfig.DbLocation;

        /// <summary>
        /// Database file Name
        /// </summary>
        public static string DbFileName => _DbConfig.DbFileName;

        /// <summary>
        /// Database full path file name (directory + file name)
        /// </summary>
        public static string DbFileFullPathName => _DbConfig.DatabaseFileFullPathName;

        /// <summary>
        /// Database full path file name of the last database backup file
        /// </summary>
        public static string DbFileBackupPathName => _DbConfig.DatabaseFileBackupPathName;

        /// <summary>
        /// Database config full path file name (directory + <see cref="DbFileName"/> + .cfg)
        /// </summary>
        /// <remarks>storing the needed db location for app launching</remarks>
        public static string DbConfigFileFullPathName => _DbConfig.DbConfigFilePath;

        #endregion
        
        #region private Fields
        /// <summary>
        /// One configuration instance, created with the class, backs every path property.
        /// DbSchemaVersion does not use it.
        /// </summary>
        private static readonly DatabaseConfiguration _DbConfig = new DatabaseConfiguration();
        #endregion  //  private Fields
    }
}
