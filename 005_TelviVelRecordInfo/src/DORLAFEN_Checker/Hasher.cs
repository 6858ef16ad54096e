using System;
using System.IO;
using System.Security.Cryptography;

namespace DORLAFEN_Checker
{
    /// <summary>
    /// Checksums of experiment files.
    /// </summary>
    public static class Hasher
    {
        /// <summary>
        /// MD5 of the file as lower-case hex in Item1; empty when the file can't be read.
        /// </summary>
        public static Tuple<string> GetMD5Hash(string filePath)
        {
            try
            {
                using (var md5 = MD5.Create())
                using (var stream = File.OpenRead(filePath))
                {
                    return Tuple.Create(BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", string.Empty).ToLowerInvariant());
                }
            }
            catch (IOException)
            {
                return Tuple.Create(string.Empty);
            }
            catch (UnauthorizedAccessException)
            {
                return Tuple.Create(string.Empty);
            }
        }
    }
}
