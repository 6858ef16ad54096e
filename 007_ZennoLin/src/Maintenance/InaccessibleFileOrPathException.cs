using System;

namespace ZennoLin.Maintenance
{
    /// <summary>
    /// The Inaccessible File Or Path Exception
    /// </summary>
    [Serializable]
    public class InaccessibleFileOrPathException : Exception
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="path">The inaccessible path</param>
        /// <param name="isFile">Is the file or is not the file</param>
        /// <param name="ex">The inner exception</param>
        public InaccessibleFileOrPathException(string path, bool isFile, Exception ex)
            :base(path, ex)
        {
            // The path also becomes the exception Message.
            Path = path;
            IsFile = isFile;
        }
        #endregion  // Construtor
        
        /// <summary>
        /// The inaccessible path
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// Is the path a file or not
        /// </summary>
        public bool IsFile { get; private set; }
    }
}
