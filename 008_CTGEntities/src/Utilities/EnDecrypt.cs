/*
 * Symmetric encryption of strings into hex text, keyed from the characters of an id string, which
 * AppUtility supplies as the salt GUID. Encrypt uses TripleDES with the first 24 ASCII characters
 * of the id as key and the first 8 as IV. Decrypt tries TripleDES and falls back to DES with an
 * 8-character key, returning null if both fail. Encrypt returns the input unchanged on failure.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;


namespace CTG_Entities.Utilities
{
    public class EnDecrypt
    {
        public static string Encrypt(string pToEncrypt,string id)
        {
            // These Substring calls are outside the try, so an id shorter than 24 characters
            // throws to the caller.
            byte[] keyArray = Encoding.ASCII.GetBytes(id.Substring(0, 24));
            byte[] IV = Encoding.ASCII.GetBytes(id.Substring(0, 8));
            TripleDESCryptoServiceProvider TDESc = new TripleDESCryptoServiceProvider();
            try
            {
                // ASCII encoding turns any non-ASCII character into '?'.
                byte[] inputByteArray = Encoding.ASCII.GetBytes(pToEncrypt);
                TDESc.Key = keyArray;
                TDESc.IV = IV;
                MemoryStream msEncrypt = new MemoryStream();
                using (ICryptoTransform transform = TDESc.CreateEncryptor())
                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, transform, CryptoStreamMode.Write))
                {
                    csEncrypt.Write(inputByteArray, 0, inputByteArray.Length);
                    // FlushFinalBlock adds the final padded block; for example, the one-byte input
                    // "2" becomes 8 cipher bytes, or 16 hex characters.
                    csEncrypt.FlushFinalBlock();
                }
                StringBuilder sb = new StringBuilder();
                foreach (byte b in msEncrypt.ToArray())
                {
                    // Each byte becomes two uppercase hex digits.
                    sb.AppendFormat("{0:X2}", b);
                }
                return sb.ToString();
            }
            catch
            {
                // Any failure inside the try returns the plain input unchanged.
                return pToEncrypt;
            }
            finally
            {
                TDESc.Dispose();
                TDESc = null;
            }
        }


        /// <summary>
        /// Try to decrypt using the provided algorithm.
        /// If fail, try using DESCryptoServiceProvider, thats DES should be used to encrypt.
        /// </summary>
        /// <param name="pToDecrypt"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string Decrypt(string pToDecrypt, string id)
        {
            // A null result means the TripleDES attempt failed.
            string str = Decrypt(pToDecrypt, id, new TripleDESCryptoServiceProvider());
            if (str == null)
            {
                // Falls back to DES with an 8-character key for text that TripleDES cannot
                // decrypt.
                str = Decrypt(pToDecrypt, id, new DESCryptoServiceProvider());
            }
            return str;
        }

        private static string Decrypt(string pToDecrypt, string id,SymmetricAlgorithm algorithm)
        {
            // Blocksize here is the key length in characters: 24 for TripleDES and 8 for DES.
            int Blocksize = 0;
            if (algorithm is TripleDESCryptoServiceProvider)
            {
                Blocksize = 24;
            }
            else if (algorithm is DESCryptoServiceProvider)
            {
                Blocksize = 8;
            }
            // Outside the try, so a short id throws to the caller instead of returning null.
            byte[] keyArray = Encoding.ASCII.GetBytes(id.Substring(0, Blocksize));
            byte[] IV = Encoding.ASCII.GetBytes(id.Substring(0, 8));
            try
            {
                // Each pair of hex characters becomes one byte; an odd trailing character is
                // ignored, and non-hex text throws and returns null.
                byte[] toEncryptArray = new byte[pToDecrypt.Length / 2];
                for (int x = 0; x < pToDecrypt.Length / 2; x++)
                {
                    Int32 y = Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16);
                    toEncryptArray[x] = (byte)y;
                }
                algorithm.Key = keyArray;
                algorithm.IV = IV;
                MemoryStream msDecrypt = new MemoryStream();
                using (ICryptoTransform transform = algorithm.CreateDecryptor())
                using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, transform, CryptoStreamMode.Write))
                {
                    csDecrypt.Write(toEncryptArray, 0, toEncryptArray.Length);
                    csDecrypt.FlushFinalBlock();
                }
                // Decodes with the system default encoding while Encrypt used ASCII; for ASCII
                // text, such as the digit strings AppUtility stores, the two agree.
                return Encoding.Default.GetString(msDecrypt.ToArray());
            }
            catch
            {
                // Bad hex, a wrong key or bad padding all return null here.
                return null;
            }
            finally
            {
                // The algorithm passed in is disposed, so each call needs a new instance, as the
                // public Decrypt provides.
                algorithm.Dispose();
                algorithm = null;
            }
        }
    }
}
