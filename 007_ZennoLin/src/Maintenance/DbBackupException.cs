using System;

namespace ZennoLin.Maintenance
{
    /// <summary>
    /// The DB backup Exception
    /// </summary>
    [Serializable]
    public class DbBackupException : Exception
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="error">The errorId</param>
        public DbBackupException(DbBackupErrorId error)
        {
            // This overload sets no message or inner exception.
            Error = error;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="error">The errorId</param>
        /// <param name="inner">The inner exception</param>
        public DbBackupException(DbBackupErrorId error, Exception inner)
            : base(error.ToString(), inner)
        {
            // The message is the enum name of the error.
            Error = error;
        }
        #endregion  // Construtor

        /// <summary>
        /// Get the DB backup error
        /// </summary>
        public DbBackupErrorId Error { get; private set; }
    }
}
