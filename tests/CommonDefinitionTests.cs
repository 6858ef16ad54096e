using System;
using System.Security.Cryptography;
using CommonDefinition;
using Xunit;

namespace Tests
{
    public class CommonDefinitionTests
    {
        [Fact]
        public void EncryptDecryptRoundTrip()
        {
            string enc = CryptoStringHelper.EncryptString("secret text");
            Assert.NotEqual("secret text", enc);
            Assert.Equal("secret text", CryptoStringHelper.DecryptString(enc));
            Assert.Equal("abc", CryptoStringHelper.DecryptString(CryptoStringHelper.EncryptString("abc", "salt1"), "salt1"));
        }

        [Fact]
        public void EncryptEmptyStringGivesEmpty()
        {
            Assert.Equal(string.Empty, CryptoStringHelper.EncryptString(""));
            Assert.Equal(string.Empty, CryptoStringHelper.DecryptString("  "));
        }

        [Fact]
        public void DecryptWithWrongSaltFails()
        {
            string enc = CryptoStringHelper.EncryptString("secret text", "saltA");
            string dec = null;
            try { dec = CryptoStringHelper.DecryptString(enc, "saltB"); } catch (CryptographicException) { }
            Assert.NotEqual("secret text", dec);
        }
    }
}
