/*
 * Encrypts and decrypts strings with Triple DES under a key and IV fixed in the class, writing
 * ciphertext as uppercase hex text and reading it back. Both methods return their input unchanged
 * when anything inside their try block fails.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace CommonDefinition
{
    public sealed class StringSecurity
    {
        static string key = @"<TRIPLE_DES_KEY_PLACEHOLDER>";
        static string iv = @"<TRIPLE_DES_IV_PLACEHOLDER>";

        /// <summary>
        /// Private constructor: the class is used only through its static methods.
        /// </summary>
        private StringSecurity() { }

        public static string DES3Encrypt(string toEncrypt)
        {
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();

            // Var Declaration
            byte[] Key = ASCIIEncoding.ASCII.GetBytes(key.Substring(0, 24));
            byte[] IV = ASCIIEncoding.ASCII.GetBytes(iv.Substring(0, 8));

            try
            {
                // Text is taken as UTF-16 little-endian, and the default CBC mode with PKCS7
                // padding fills whole 8-byte blocks. "ab" is 4 bytes, becomes one 8-byte block,
                // and is written as 16 hex characters.
                var arrInput = UnicodeEncoding.Unicode.GetBytes(toEncrypt);

                des.Key = Key;
                des.IV = IV;

                System.IO.MemoryStream mStream = new System.IO.MemoryStream();
                using (var transform = des.CreateEncryptor())
                using (var crypStream = new CryptoStream(mStream, transform, CryptoStreamMode.Write))
                {
                    crypStream.Write(arrInput, 0, arrInput.Length);
                    crypStream.FlushFinalBlock();
                }

                var StrBuilder = new System.Text.StringBuilder();
                foreach (var arrByte in mStream.ToArray())
                    StrBuilder.AppendFormat("{0:X2}", arrByte);

                return StrBuilder.ToString();
            }
            catch
            {
                return toEncrypt;
            }
            finally
            {
                des.Dispose();
                des = null;
            }
        }

        public static string DES3Decrypt(string toDecrypt)
        {
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            // Var Declaration
            byte[] Key = ASCIIEncoding.ASCII.GetBytes(key.Substring(0, 24));
            byte[] IV = ASCIIEncoding.ASCII.GetBytes(iv.Substring(0, 8));

            try
            {
                // Two hex characters per byte. With an odd length the last character is ignored,
                // and a non-hex pair makes Convert.ToInt32 throw into the catch.
                var arrInput = new byte[toDecrypt.Length / 2];

                for (int i = 0; i < toDecrypt.Length / 2; i++)
                {
                    int Byte = System.Convert.ToInt32(toDecrypt.Substring(i * 2, 2), 16);
                    arrInput[i] = (byte)Byte;
                }

                des.Key = Key;
                des.IV = IV;

                var mStream = new System.IO.MemoryStream();
                using (var transform = des.CreateDecryptor())
                using (var crypStream = new CryptoStream(mStream, transform, CryptoStreamMode.Write))
                {
                    crypStream.Write(arrInput, 0, arrInput.Length);
                    crypStream.FlushFinalBlock();
                }

                // The bytes are read back as UTF-16, matching DES3Encrypt. A length that is not a
                // multiple of 8 or bad padding throws, and the input is returned unchanged.
                return UnicodeEncoding.Unicode.GetString(mStream.ToArray());
            }
            catch
            {
                return toDecrypt;
            }
            finally
            {
                des.Dispose();
                des = null;
            }
        }
    }
}
