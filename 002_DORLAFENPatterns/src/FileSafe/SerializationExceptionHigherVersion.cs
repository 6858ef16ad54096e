using System;
using System.Runtime.Serialization;

namespace DORLAFEN_Patterns.FileSafe
{
    /// <summary>
    /// When read the code that has a higher version code than current code.
    /// Object will throw exception.
    /// </summary>
    public class SerializationException_HigherVersion : SerializationException
    {
        /// <summary>
        /// 읽은 hex File 의 Header Version
        /// </summary>
        public int ReadVersion { get; set; }

        /// <summary>
        /// SerializationException contructor with read version is parameter information
        /// </summary>
        /// <param name="readVersion">read version to create SerializationException</param>
        public SerializationException_HigherVersion(int readVersion)
        {
            this.ReadVersion = readVersion;
        }
    }

    /// <summary>
    /// This object will thrown when the read object not same Current object.
    /// 
    /// Example. SE7286 Program can not read SE7700 Program file
    /// </summary>
    public class SerializationException_ModeNotCompatible : SerializationException
    {
        /// <summary>
        /// 읽은 hex File 이 어떤 모드 인지 확인한다.
        /// </summary>
        public string Mode { get; set; }

        /// <summary>
        /// SerializationException contructor with read Machine Mode is parameter information
        /// </summary>
        /// <param name="mode">Machine Mode information</param>
        public SerializationException_ModeNotCompatible(string mode)
        {
            // Mode is stored as read from the file; the base message stays the default.
            this.Mode = mode;
        }
    }
}
