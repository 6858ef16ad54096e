/*
 * Holds a salt GUID string and saves it in a binary file under the machine-wide common application
 * data folder, with the file kept hidden between uses. Each new instance starts with a fresh
 * random GUID. Serialize writes version 1 and then that string, and Deserialize replaces the GUID
 * with the stored one. AppUtility serializes before encrypting and deserializes before decrypting,
 * so both use the same salt. A binder limits reading to int and string.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace CTG_Entities.Utilities
{
    class SaltedInfo
    {
        private const string SALTFILENAME = "SaltedHash.slt";
        /// <summary>
        /// Random until Deserialize succeeds, so after a failed read SaltID is unrelated to stored
        /// data.
        /// </summary>
        private string m_saltID;

        public string SaltID
        {
            get { return m_saltID; }
        }
        /// <summary>
        /// CommonApplicationData is shared by all users of the machine.
        /// </summary>
        private string  m_ApplicationPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                                              "\\MeldeNex\\CytExpert\\";
        public SaltedInfo()
        {
            // The default GUID format has 36 characters, enough for the 24-character key EnDecrypt
            // takes.
            m_saltID = Guid.NewGuid().ToString();
        }

        public void Serialize()
        {
            string filePath = this.m_ApplicationPath + SaltedInfo.SALTFILENAME;
            if (!Directory.Exists(this.m_ApplicationPath))
            {
                Directory.CreateDirectory(this.m_ApplicationPath);
            }

            if (File.Exists(filePath))
            {
                // Attributes are reset to Normal before writing and set to Hidden afterwards.
                File.SetAttributes(filePath, FileAttributes.Normal);
            }
            // OpenOrCreate writes from the start without truncating; the version and a
            // fixed-length GUID string give the same size each time.
            using (Stream stream = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                BinaryFormatter formatterSerializer = new BinaryFormatter();
                // Version is written first so Deserialize can check the layout before reading the
                // salt.
                int version = 1;
                formatterSerializer.Serialize(stream, version);
                formatterSerializer.Serialize(stream, m_saltID);
                stream.Flush();
                stream.Close();
            }

            if (File.Exists(filePath))
            {
                File.SetAttributes(filePath, FileAttributes.Hidden);
            }
        }

        /// <summary>
        /// Returns false on any exception, including a missing file. A version other than 1 still
        /// returns true but keeps the fresh GUID.
        /// </summary>
        public bool Deserialize()
        {
            try
            {
                string filePath = this.m_ApplicationPath + SaltedInfo.SALTFILENAME;
                if (File.Exists(filePath))
                {
                    File.SetAttributes(filePath, FileAttributes.Normal);
                }
                using (Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    System.Runtime.Serialization.IFormatter formatter = new BinaryFormatter();
                    // Without this binder the formatter could build any type named in the file;
                    // this one allows only int and string.
                    formatter.Binder = new SaltedInfoBinder();
                    int version = (int)formatter.Deserialize(stream);
                    if (version == 1)
                    {
                        m_saltID = (string)formatter.Deserialize(stream);
                    }

                    stream.Close();
                }
                // Setting Hidden replaces all attributes, so a read-only flag from before is not
                // kept.
                if (File.Exists(filePath))
                {
                    File.SetAttributes(filePath, FileAttributes.Hidden);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A missing file is skipped without error.
        /// </summary>
        public void DeleteSaltedFile()
        {
            string filePath = this.m_ApplicationPath + SaltedInfo.SALTFILENAME;
            if (File.Exists(filePath))
            {
                File.SetAttributes(filePath, FileAttributes.Normal);
                File.Delete(filePath);
            }
        }

        /// <summary>
        /// Only lets the version number and the salt string be read from the salted file.
        /// </summary>
        private sealed class SaltedInfoBinder : SerializationBinder
        {
            /// <summary>
            /// Called for each type named in the stream; any type other than int or string throws,
            /// and Deserialize turns that into false.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(int).FullName)
                    return typeof(int);
                if (typeName == typeof(string).FullName)
                    return typeof(string);

                throw new SerializationException("Unexpected type in salted file: " + typeName);
            }
        }
    }
}
