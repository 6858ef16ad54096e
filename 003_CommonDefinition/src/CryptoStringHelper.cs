/*
 * Encrypts strings with AES to Base64 text and decrypts them back, using a key and IV that
 * KeyGenerator derives from an optional salt string. Because of this, the same salt always gives
 * the same key and IV, and the same plaintext always gives the same ciphertext. An instance keeps
 * one AES object with its encryptor and decryptor for repeated calls and converts text with
 * Encoding.Default. The static methods create a fresh AES object per call and go through streams,
 * where StreamWriter writes UTF-8. Text encrypted by one form reads back identically in the other
 * only when both encodings give the same bytes, as for plain ASCII.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CommonDefinition
{
    public class CryptoStringHelper : IDisposable
    {
        private AesCryptoServiceProvider _aes;
        private ICryptoTransform _decryptor;
        private ICryptoTransform _encryptor;

        /// <summary>
        /// With a null salt, KeyGenerator takes the salt from its default seed as well. Both
        /// transforms are created once here and reused by the instance methods.
        /// </summary>
        public CryptoStringHelper(string saltString = null)
        {
            _aes = new AesCryptoServiceProvider();

            KeyAndIv keyIv = KeyGenerator.GenerateKeyAndIV(_aes.KeySize, _aes.BlockSize, saltString: saltString);
            _aes.Key = keyIv.Key;
            _aes.IV = keyIv.IV;

            _encryptor = _aes.CreateEncryptor(_aes.Key, _aes.IV);
            _decryptor = _aes.CreateDecryptor(_aes.Key, _aes.IV);
        }

        /// <summary>
        /// Disposes the transforms before the AES object that created them; the instance cannot be
        /// used afterwards.
        /// </summary>
        public void Dispose()
        {
            _encryptor.Dispose();
            _decryptor.Dispose();
            _aes.Dispose();
        }

        // Encrypt the string
        public static string EncryptString(string targetString, string saltString = null)
        {
            // Null, empty and whitespace-only input all give an empty string rather than
            // ciphertext, so such values do not round-trip.
            if (string.IsNullOrWhiteSpace(targetString))
            {
                return string.Empty;
            }

            using (AesCryptoServiceProvider aes = new AesCryptoServiceProvider())
            {
                KeyAndIv keyIv = KeyGenerator.GenerateKeyAndIV(aes.KeySize, aes.BlockSize, saltString: saltString);
                aes.Key = keyIv.Key;
                aes.IV = keyIv.IV;

                return EncryptStringImpl(targetString, aes);
            }
        }

        public string EncryptString(string targetString)
        {
            if (string.IsNullOrWhiteSpace(targetString))
            {
                return string.Empty;
            }

            // Encoding.Default depends on the platform, so decrypting on a platform with a
            // different default encoding can give different text.
            byte[] ByteIn = Encoding.Default.GetBytes(targetString);

            byte[] ByteOut = _encryptor.TransformFinalBlock(ByteIn, 0, ByteIn.Length);
            // A transform that cannot be reused after its final block (Mono's) is made anew.
            if (!_encryptor.CanReuseTransform)
            {
                _encryptor.Dispose();
                _encryptor = _aes.CreateEncryptor(_aes.Key, _aes.IV);
            }

            return Convert.ToBase64String(ByteOut);
        }

        private static string EncryptStringImpl(string targetString, AesCryptoServiceProvider aes)
        {
            ICryptoTransform encryptor = aes.CreateEncryptor(aes.Key, aes.IV);

            // ToArray runs only after the StreamWriter is disposed, because disposing it flushes
            // the CryptoStream and writes the final padded block. Reading inside the writer's
            // block would miss that block.
            using (MemoryStream mStream = new MemoryStream())
            {
                using (CryptoStream cStream = new CryptoStream(mStream, encryptor, CryptoStreamMode.Write))
                {
                    using (StreamWriter swEncrypt = new StreamWriter(cStream))
                    {
                        swEncrypt.Write(targetString);
                    }

                    return Convert.ToBase64String(mStream.ToArray());
                }
            }
        }

        // Decrypt the string
        public static string DecryptString(string encryptedString, string saltString = null)
        {
            if (string.IsNullOrWhiteSpace(encryptedString))
            {
                return string.Empty;
            }

            using (AesCryptoServiceProvider aes = new AesCryptoServiceProvider())
            {
                KeyAndIv keyIv = KeyGenerator.GenerateKeyAndIV(aes.KeySize, aes.BlockSize, saltString: saltString);
                aes.Key = keyIv.Key;
                aes.IV = keyIv.IV;

                return DecryptStringImpl(encryptedString, aes);
            }
        }

        public string DecryptString(string encryptedString)
        {
            if (string.IsNullOrWhiteSpace(encryptedString))
            {
                return string.Empty;
            }

            // Text that is not Base64 throws here, and a wrong key or damaged data normally fails
            // the padding check in TransformFinalBlock; neither error is caught.
            byte[] ByteIn = Convert.FromBase64String(encryptedString);

            byte[] ByteOut = _decryptor.TransformFinalBlock(ByteIn, 0, ByteIn.Length);
            if (!_decryptor.CanReuseTransform)
            {
                _decryptor.Dispose();
                _decryptor = _aes.CreateDecryptor(_aes.Key, _aes.IV);
            }

            return Encoding.Default.GetString(ByteOut);
        }

        private static string DecryptStringImpl(string encryptedString, AesCryptoServiceProvider aes)
        {
            byte[] ByteData = Convert.FromBase64String(encryptedString);
            ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);

            using (MemoryStream mStream = new MemoryStream(ByteData))
            {
                using (CryptoStream cStream = new CryptoStream(mStream, decryptor, CryptoStreamMode.Read))
                {
                    using (StreamReader srDecrypt = new StreamReader(cStream))
                    {
                        // StreamReader honours a byte-order mark and otherwise reads UTF-8, which
                        // matches what EncryptStringImpl writes.
                        return srDecrypt.ReadToEnd();
                    }
                }
            }
        }

        public static List<string> DecryptString(List<string> encryptedStrings, bool inplace, string saltString)
        {
            using (AesCryptoServiceProvider aes = new AesCryptoServiceProvider())
            {
                KeyAndIv keyIv = KeyGenerator.GenerateKeyAndIV(aes.KeySize, aes.BlockSize, saltString: saltString);
                aes.Key = keyIv.Key;
                aes.IV = keyIv.IV;

                return DecryptStringImpl(encryptedStrings, aes, inplace);
            }
        }

        private static List<string> DecryptStringImpl(List<string> encryptedStrings, AesCryptoServiceProvider aes, bool inplace)
        {
            List<string> decryptedList;

            // With inplace true, the caller's list is overwritten entry by entry and returned;
            // otherwise a copy of the same length is filled and the input stays intact. Using one
            // list for both is fine because each index is read before it is written. A null entry
            // throws.
            if (inplace)
            {
                decryptedList = encryptedStrings;
            }
            else
            {
                decryptedList = new List<string>(encryptedStrings);
            }

            // One decryptor serves the whole list and is rebuilt only when it cannot be reused
            // after a final block.
            ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);
            for (int i = 0; i < encryptedStrings.Count; i++)
            {
                using (MemoryStream mStream = new MemoryStream(Convert.FromBase64String(encryptedStrings[i])))
                {
                    using (CryptoStream cStream = new CryptoStream(mStream, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader srDecrypt = new StreamReader(cStream))
                        {
                            decryptedList[i] = srDecrypt.ReadToEnd();
                        }
                    }
                }
                if (!decryptor.CanReuseTransform)
                {
                    decryptor.Dispose();
                    decryptor = aes.CreateDecryptor(aes.Key, aes.IV);
                }
            }

            return decryptedList;
        }
    }
}
