/*
 * Hashes strings with SHA-256, with or without an appended salt, and hashes a file's contents with
 * SHA-512. Strings are hashed as UTF-16 little-endian bytes, so equal text always gives the same
 * 32-byte hash.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CommonDefinition
{
    public static class HashUtils
    {
        // return random salt
        public static byte[] NewSalt()
        {
            // Eight fresh random bytes per call. To reproduce a salted hash later, the same salt
            // bytes must be passed to SaltedHash256 again.
            byte[] salt = new byte[8];
            using (RNGCryptoServiceProvider csp = new RNGCryptoServiceProvider())
            {
                // Fill the salt with cryptographically strong byte values.
                csp.GetBytes(salt);
            }

            return salt;
        }

        // Calculate hash for password append with salt
        public static byte[] SaltedHash256(string password, byte[] salt)
        {
            byte[] passwordBytes = Encoding.Unicode.GetBytes(password);

            byte[] saltedHashBytes = null;
            using (SHA256CryptoServiceProvider sha256 = new SHA256CryptoServiceProvider())
            {
                // The salt follows the password bytes. For "ab", the 4 password bytes plus an
                // 8-byte salt from NewSalt make 12 bytes hashed into 32.
                byte[] toBeHashed = AppendByteArray(passwordBytes, salt);
                saltedHashBytes = sha256.ComputeHash(toBeHashed);
            }

            return saltedHashBytes;
        }

        // calculate hash for a string
        public static byte[] Hash256(string pwd)
        {
            byte[] hash;
            byte[] pwdBytes = Encoding.Unicode.GetBytes(pwd);

            using (SHA256CryptoServiceProvider sha256 = new SHA256CryptoServiceProvider())
            {
                hash = sha256.ComputeHash(pwdBytes);
            }

            return hash;
        }

        private static byte[] AppendByteArray(byte[] byteArray1, byte[] byteArray2)
        {
            // The result's length is the sum of both lengths; the second array starts at index
            // byteArray1.Length.
            byte[] byteArrayRet = new byte[byteArray1.Length + byteArray2.Length];

            for (int i = 0; i < byteArray1.Length; i++)
            {
                byteArrayRet[i] = byteArray1[i];
            }

            for (int i = 0; i < byteArray2.Length; i++)
            {
                byteArrayRet[byteArray1.Length + i] = byteArray2[i];
            }

            return byteArrayRet;
        }

        public static string CalculateSHA512Hash(string file)
        {
            // The stream is hashed as it is read, so the whole file is never loaded, and a missing
            // file throws. The 64-byte digest becomes an 88-character Base64 string.
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                using (SHA512CryptoServiceProvider hasher = new SHA512CryptoServiceProvider())
                {
                    return Convert.ToBase64String(hasher.ComputeHash(fs));
                }
            }
        }
    }
}
