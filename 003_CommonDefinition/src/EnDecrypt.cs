/*
 * Builds a random credential: a new GUID's text is hashed with SHA-256, Base64-encoded and
 * AES-encrypted with the default key, so each call returns a different value.
 */
using System;

namespace CommonDefinition
{
    public class EnDecrypt
    {
        public static string BuildUserCredential()
        {
            string uniqueString = Guid.NewGuid().ToString();
            byte[] uniqueHash = HashUtils.Hash256(uniqueString);
            string uniqueHashString = Convert.ToBase64String(uniqueHash);
            return CryptoStringHelper.EncryptString(uniqueHashString, saltString: null);
        }
    }
}
