/*
 * Keeps one process-wide map from ADID to an area/height ratio and saves it to FilePath with
 * BinaryFormatter. FilePath must be set before Load or Save is called. GetRatio returns 1 for
 * unknown ids, and SetRatio stores 1 in place of a ratio of zero or less. GetRatio, SetRatio and
 * the serialize step in Save all take the same lock.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace BeldeVel.HardWare {
    public class DALVEVIK_AreaHeightRatioConfig {
        const float CONST_FLOAT_Default_Ratio = 1f;

        private static Dictionary<int, float> m_DicADIDToRatio = new Dictionary<int, float>();
        private static object m_SynObj = new object();
        public static string FilePath { get; set; }

        /// <summary>
        /// Limits deserialization to the dictionary, its pair types and the default int comparer,
        /// matched by full type name. Any other type throws, and Load catches the exception.
        /// </summary>
        private sealed class RatioSerializationBinder : System.Runtime.Serialization.SerializationBinder {
            private static readonly Type[] s_AllowedTypes = new Type[] {
                typeof(Dictionary<int, float>),
                typeof(KeyValuePair<int, float>),
                typeof(KeyValuePair<int, float>[]),
                EqualityComparer<int>.Default.GetType()
            };

            public override Type BindToType(string assemblyName, string typeName) {
                foreach (Type allowed in s_AllowedTypes) {
                    if (string.Equals(allowed.FullName, typeName, StringComparison.Ordinal)) {
                        return allowed;
                    }
                }
                throw new System.Runtime.Serialization.SerializationException("Unexpected type in ratio file.");
            }
        }

        public static void Load() {
            try {
                if (File.Exists(FilePath)) {
                    // Clears attributes such as read-only, because the File.Open calls below ask
                    // for write access.
                    File.SetAttributes(FilePath, System.IO.FileAttributes.Normal);
                }
                // OpenOrCreate makes an empty file when none exists. Deserializing that empty
                // stream throws, and the catch then leaves an empty map.
                using (FileStream fsRead = File.Open(FilePath, FileMode.OpenOrCreate)) {
                    System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    formatter.Binder = new RatioSerializationBinder();
                    m_DicADIDToRatio = (Dictionary<int, float>)formatter.Deserialize(fsRead);
                    fsRead.Close();
                }
            }
            catch (Exception ex) {
                // Any failure, including a null FilePath or unreadable content, resets the map to
                // empty, so every ratio reads as the default.
                m_DicADIDToRatio = new Dictionary<int, float>();
            }
        }

        public static void Save() {
            try {
                if (File.Exists(FilePath)) {
                   File.SetAttributes(FilePath, System.IO.FileAttributes.Normal);
                }
                // Create truncates an existing file so the new contents replace it completely. If
                // anything fails, the exception is caught and the in-memory map stays as it was.
                using (FileStream fsWrite = File.Open(FilePath, FileMode.Create)) {
                    System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    lock (m_SynObj) {
                        formatter.Serialize(fsWrite,m_DicADIDToRatio);
                    }
                    fsWrite.Close();
                }
            }
            catch (Exception ex) {

            }
        }

        public static float GetRatio(int adid) {
            lock (m_SynObj) {
                if (m_DicADIDToRatio.ContainsKey(adid)) {
                    return m_DicADIDToRatio[adid];
                }
            }
            return CONST_FLOAT_Default_Ratio;
        }

        public static void SetRatio(int adid, float ratio) {
            if (ratio <= 0) {
                ratio = CONST_FLOAT_Default_Ratio;
            }
            lock (m_SynObj) {
                m_DicADIDToRatio[adid] = ratio;
            }
        }
    }
}
