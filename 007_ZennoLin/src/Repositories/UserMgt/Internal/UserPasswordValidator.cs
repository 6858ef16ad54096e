using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

using CTG_Entities;


namespace ZennoLin.Repositories.UserMgt.Internal
{
    /// <summary>
    /// The purpose of this class is to provide methods for validating user password.
    /// </summary>
    /// <since>17.0.0.0</since>
    internal static class UserPasswordValidator
    {
        /// <summary>
        /// Determines whether the specifed password matches that kept for the specifed user.
        /// If the user instance is null, or the specified password is null, false is returned.
        /// </summary>
        /// <param name="user">A user instance</param>
        /// <param name="password">An password string</param>
        /// <returns>
        /// true if the specifed password matches that kept for the specifed user; otherwise, false
        /// </returns>
        /// <since>17.0.0.0</since>
        public static bool IsValidPassword(User user, string password)
        {
            if (user == null || password == null)
            {
                return false;
            }

            var calculatedBytes = CalculatePasswordHash(password, user.Salt);
            return ArePasswordHashedValueEqual(user.SaltedHash, calculatedBytes);
        }

        /// <summary>
        /// Determines whether the two arrays of bytes represent the password hashed value.
        /// </summary>
        /// <param name="userHashedPassword">The hashed password value that kept for a user.</param>
        /// <param name="calculatedHashedPassword">A hashed password value which is derived from the specifed password;.</param>
        /// <returns>
        /// true if the two hashed password values are equal; otherwise, false
        /// </returns>
        /// <since>17.0.0.0</since>
        private static bool ArePasswordHashedValueEqual(byte[] userHashedPassword, byte[] calculatedHashedPassword)
        {
            return userHashedPassword.SequenceEqual(calculatedHashedPassword);
        }

        /// <summary>
        /// Calculates the hash password value.
        /// </summary>
        /// <param name="password">The password.</param>
        /// <param name="hashSalt">The hash salt.</param>
        /// <returns>The calculated hash password value as an array of bytes</returns>
        /// <since>17.0.0.0</since>
        private static byte[] CalculatePasswordHash(string password, byte[] hashSalt)
        {
            var passwordBytes = Encoding.Unicode.GetBytes(password);
            byte[] bytesToHash = null;
            byte[] hashedPasswordValue = null;

            using (SHA256 sha = new SHA256CryptoServiceProvider())
            {
                bytesToHash = AppendByteArray(passwordBytes, hashSalt);
                hashedPasswordValue = sha.ComputeHash(bytesToHash);
            }

            return hashedPasswordValue;
        }

        /// <summary>
        /// Appends the byte array.
        /// </summary>
        /// <param name="byteArray1">The byte array1.</param>
        /// <param name="byteArray2">The byte array2.</param>
        /// <returns>the new array that byteArray2 is appended to byteArray1</returns>
        /// <since>17.0.0.0</since>
        private static byte[] AppendByteArray(byte[] byteArray1, byte[] byteArray2)
        {
            // Copy byte array 
            var allBytes = new byte[byteArray1.Length + byteArray2.Length];

            for (int i = 0; i < byteArray1.Length; i++)
            {
                allBytes[i] = byteArray1[i];
            }

            for (int i = 0; i < byteArray2.Length; i++)
            {
                allBytes[byteArray1.Length + i] = byteArray2[i];
            }

            return allBytes;
        }
    }
}
