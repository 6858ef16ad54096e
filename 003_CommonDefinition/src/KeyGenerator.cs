/*
 * Derives AES keys and IVs with PBKDF2 (Rfc2898DeriveBytes) from a seed string and a salt string,
 * and also produces random salts and keys. The derivation is deterministic: equal seed, salt and
 * sizes always give equal bytes. That is what lets CryptoStringHelper decrypt what it encrypted
 * earlier.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace CommonDefinition
{
    public class KeyGenerator
    {
        private static readonly string defaultSeed = @"<KEY_SEED_PLACEHOLDER>";
        private static readonly int keyIteration = 1200;
        private static readonly int ivIteration = 1400;
        private static readonly int SaltLength = 16;

        public static string GenerateRandomKey(int targetSize)
        {
            byte[] salt = new byte[SaltLength];

            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                // Fill the salt with cryptographically strong byte values.
                rng.GetBytes(salt);
            }

            // The random salt is not returned, so this key cannot be derived again. A targetSize
            // of 256 gives 32 bytes, or 44 Base64 characters.
            using (Rfc2898DeriveBytes keyGenerator = new Rfc2898DeriveBytes(defaultSeed, salt, ivIteration))
            {
                return Convert.ToBase64String(keyGenerator.GetBytes(targetSize / 8));
            }
        }

        public static KeyAndIv GenerateKeyAndIV(int keySize, int blockSize, string seed = null, string saltString = null)
        {
            if (seed == null)
            {
                seed = defaultSeed;
            }

            // Without a saltString the seed itself supplies the salt, so key and IV then depend on
            // the seed alone.
            byte[] salt = saltString == null ? GetSalt(seed) : GetSalt(saltString);

            byte[] key = GenerateBytes(seed, salt, keySize, keyIteration);
            // Key and IV share seed and salt but use different iteration counts, 1200 and 1400, so
            // each is derived separately. Sizes are in bits: AES's default 256-bit key and 128-bit
            // block give 32 and 16 bytes.
            byte[] iv = GenerateBytes(seed, salt, blockSize, ivIteration);

            return new KeyAndIv()
            {
                Key = key,
                IV = iv
            };
        }

        private static byte[] GetSalt(string seed)
        {
            // The salt string is always 16 characters. Shorter input is padded with '0', so "abc"
            // becomes "abc" followed by thirteen zeros, and longer input is cut to its first 16.
            // UTF-8 turns this into 16 bytes for ASCII and more for other characters, which always
            // meets Rfc2898DeriveBytes' minimum of 8 salt bytes.
            if (seed.Length < SaltLength)
            {
                return Encoding.UTF8.GetBytes(seed.PadRight(SaltLength, '0'));
            }
            else
            {
                return Encoding.UTF8.GetBytes(seed.Substring(0, SaltLength));
            }
        }

        private static byte[] GenerateBytes(string pwd, byte[] salt, int targetSize, int iteration)
        {
            using (Rfc2898DeriveBytes generator = new Rfc2898DeriveBytes(pwd, salt, iteration))
            {
                // targetSize is in bits; integer division rounds a size that is not a multiple of
                // 8 down.
                return generator.GetBytes(targetSize / 8);
            }
        }

        public static string GetRandomSalt()
        {
            byte[] salt = new byte[SaltLength];

            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                // Fill the salt with cryptographically strong byte values.
                rng.GetBytes(salt);
            }

            // 16 random bytes give a 24-character Base64 string.
            return Convert.ToBase64String(salt);
        }
    }

    public class KeyAndIv
    {
        public byte[] Key { get; set; }

        public byte[] IV { get; set; }
    }
}
