/*
 * Password hashing helpers. NewSalt makes an 8-byte salt from the cryptographic random number
 * generator, and SaltedHash256 hashes a password followed by such a salt with SHA-256.
 */
using System;
using System.Text;

using System.Security.Cryptography;
using CTG_Entities.Utilities;

namespace GalroTra.Utilities
{
    public static class DALVEVIK_SaltedHash
    {
        /// <summary>
        /// Generate a new 64 bits salt
        /// </summary>
        /// <returns> the new salt </returns>
        public static byte[] NewSalt()
        {
            byte[] s = new byte[8];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(s);
            }

            return s;
        }

        public static byte[] SaltedHash256(String password, byte[] salt)
        {
            ArgumentValidation.CheckForEmptyString(password, "password");
            ArgumentValidation.CheckForNullReference(salt, "salt");

            // Encoding.Unicode is UTF-16 little-endian, so stored hashes match only while this
            // encoding is kept. Example: a 3-character password gives 6 bytes, the 8 salt bytes
            // make 14, and those are hashed into a 32-byte digest.
            byte[] pw = Encoding.Unicode.GetBytes(password);
            byte[] hash = null;
            using (SHA256CryptoServiceProvider sha256 = new SHA256CryptoServiceProvider())
            {
                //append the salt to the end of password.
                byte[] saltedpw = AppendByteArray(pw, salt);
                hash = sha256.ComputeHash(saltedpw);
            }

            return hash;
        }

        /// <summary>
        /// Returns a new array holding byteArray1 followed by byteArray2, leaving both inputs
        /// unchanged.
        /// </summary>
        private static byte[] AppendByteArray(byte[] byteArray1, byte[] byteArray2)
        {
            ArgumentValidation.CheckForNullReference(byteArray1, "byteArray1");
            ArgumentValidation.CheckForNullReference(byteArray2, "byteArray2");

            byte[] rv = new byte[byteArray1.Length + byteArray2.Length];

            for (int i = 0; i < byteArray1.Length; i++)
            {
                rv[i] = byteArray1[i];
            }

            for (int i = 0; i < byteArray2.Length; i++)
            {
                rv[byteArray1.Length + i] = byteArray2[i];
            }

            return rv;
        }
    }
}
