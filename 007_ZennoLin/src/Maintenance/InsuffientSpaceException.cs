using System;

namespace ZennoLin.Maintenance
{
    /// <summary>
    /// The Insuffient space exception
    /// </summary>
    [Serializable]
    public class InsuffientSpaceException : Exception
    {
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="requiredFreeSpaceBytes">required minimum bytes</param>
        /// <param name="actualFreeSpaceBytes">Actual free space</param>
        /// <param name="backupTargetPath">The target path</param>
        public InsuffientSpaceException(ulong requiredFreeSpaceBytes, ulong actualFreeSpaceBytes, string backupTargetPath)
            : this(requiredFreeSpaceBytes, actualFreeSpaceBytes, backupTargetPath, null, null) { }

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="requiredFreeSpaceBytes">required minimum bytes</param>
        /// <param name="actualFreeSpaceBytes">Actual free space</param>
        /// <param name="backupTargetPath">The target path</param>
        /// <param name="message">the error message</param>
        public InsuffientSpaceException(ulong requiredFreeSpaceBytes, ulong actualFreeSpaceBytes, string backupTargetPath, string message)
            : this(requiredFreeSpaceBytes, actualFreeSpaceBytes, backupTargetPath, message, null) { }

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="requiredFreeSpaceBytes">required minimum bytes</param>
        /// <param name="actualFreeSpaceBytes">Actual free space</param>
        /// <param name="backupTargetPath">The target path</param>
        /// <param name="message">the error message</param>
        /// <param name="inner">inner exception</param>

        public InsuffientSpaceException(ulong requiredFreeSpaceBytes, ulong actualFreeSpaceBytes, string backupTargetPath, string message, Exception inner)
            : base(message, inner)
        {
            // All overloads end here. A null message leaves the base default text. Unsigned byte
            // counts cannot be negative.
            RequiredFreeSpaceBytes = requiredFreeSpaceBytes;
            ActualFreeSpaceBytes = actualFreeSpaceBytes;
            BackupTargetPath = backupTargetPath;
        }
        
        /// <summary>
        /// the Required Free Space Bytes
        /// </summary>
        public ulong RequiredFreeSpaceBytes { get; private set; }

        /// <summary>
        /// the Actual Free Space Bytes
        /// </summary>
        public ulong ActualFreeSpaceBytes { get; private set; }

        /// <summary>
        /// The target path
        /// </summary>
        public string BackupTargetPath { get; private set; }
    }
}
