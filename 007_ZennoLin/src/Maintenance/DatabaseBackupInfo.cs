namespace ZennoLin.Maintenance
{
    /// <summary>
    /// Store the database backupinformation
    /// </summary>
    public class DatabaseBackupInfo
    {
        /// <summary>
        /// Only this assembly can create an instance or set the values.
        /// </summary>
        internal DatabaseBackupInfo() { }

        /// <summary>
        /// The program version of the new backup file
        /// </summary>
        public int DbVersion { get; internal set; }

        /// <summary>
        /// The database backup file full path name
        /// </summary>
        public string DbFileFullPathName { get; internal set; }

        /// <summary>
        /// The database backup config file full path name
        /// </summary>
        public string DbConfigFileFullPathName { get; internal set; }

        /// <summary>
        /// The database backup file size in bytes
        /// </summary>
        public long DbFileBytes { get; internal set; }
    }
}
