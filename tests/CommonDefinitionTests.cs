/*
 * Tests the shared helpers: string encryption with and without a salt, the salted password hash,
 * password generation and the user-name and password rules. It also covers the admin credential
 * file, buffer erasure, configuration paths, unit conversion and the last instant of a day.
 */
using System;
using System.Collections.Generic;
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
            // The overload without a salt round-trips on its own; with an explicit salt, the same
            // salt must be given to both calls.
            Assert.Equal("abc", CryptoStringHelper.DecryptString(CryptoStringHelper.EncryptString("abc", "salt1"), "salt1"));
        }

        [Fact]
        public void DecryptListReturnsEveryString()
        {
            List<string> encrypted = new List<string> { CryptoStringHelper.EncryptString("a", "s"), CryptoStringHelper.EncryptString("bb", "s"), CryptoStringHelper.EncryptString("ccc", "s") };
            // With false, a new decrypted list is returned and the input is left encrypted. With
            // true, the same list instance is decrypted in place.
            Assert.Equal(new[] { "a", "bb", "ccc" }, CryptoStringHelper.DecryptString(encrypted, false, "s"));
            Assert.NotEqual("a", encrypted[0]);
            Assert.Same(encrypted, CryptoStringHelper.DecryptString(encrypted, true, "s"));
            Assert.Equal(new[] { "a", "bb", "ccc" }, encrypted);
        }

        [Fact]
        public void EncryptEmptyStringGivesEmpty()
        {
            // An empty string encrypts to an empty string, and a string of only spaces decrypts to
            // an empty string instead of throwing.
            Assert.Equal(string.Empty, CryptoStringHelper.EncryptString(""));
            Assert.Equal(string.Empty, CryptoStringHelper.DecryptString("  "));
        }

        [Fact]
        public void DecryptWithWrongSaltFails()
        {
            string enc = CryptoStringHelper.EncryptString("secret text", "saltA");
            string dec = null;
            // A wrong salt may either throw CryptographicException or return other text; the test
            // accepts either, as long as the original text does not come back.
            try { dec = CryptoStringHelper.DecryptString(enc, "saltB"); } catch (CryptographicException) { }
            Assert.NotEqual("secret text", dec);
        }

        [Fact]
        public void SaltedHashDependsOnPasswordAndSalt()
        {
            byte[] salt = SaltedHash.NewSalt();
            // The same password and salt give the same hash, while a new salt or one changed
            // character gives a different hash.
            Assert.Equal(SaltedHash.SaltedHash256("pw", salt), SaltedHash.SaltedHash256("pw", salt));
            Assert.NotEqual(SaltedHash.SaltedHash256("pw", salt), SaltedHash.SaltedHash256("pw", SaltedHash.NewSalt()));
            Assert.NotEqual(SaltedHash.SaltedHash256("pw", salt), SaltedHash.SaltedHash256("pX", salt));
        }

        [Fact]
        public void GeneratedPasswordMeetsComplexityRule()
        {
            string pw = StringGenerator.GenerateString(10);
            Assert.Equal(10, pw.Length);
            Assert.True(CommonDefinition.Utilities.UserValidator.ValidatePasswordComplexity(pw));
            // Ten characters are returned as asked, but a request for 2 gives 6, so short requests
            // are raised to a minimum length.
            Assert.Equal(6, StringGenerator.GenerateString(2).Length);
        }

        [Fact]
        public void CredentialFileWrittenIsReadBack()
        {
            string path = System.IO.Path.GetTempFileName();
            string credential = CommonDefinition.Utilities.CredentialFileUtils.BuildAdminCredential();
            CommonDefinition.Utilities.CredentialFileUtils.WriteAdminCredentialToFile(credential, path);
            // The credential written to the file is read back unchanged; the temporary file is
            // deleted afterwards.
            Assert.Equal(credential, CommonDefinition.Utilities.CredentialFileUtils.ReadAdminCredentialFile(path));
            System.IO.File.Delete(path);
        }

        [Fact]
        public void UserNameAndPasswordValidation()
        {
            string message;
            Assert.True(CommonDefinition.Utilities.UserValidator.ValidateUsername("operator1", out message));
            // A name with a space is rejected. The test expects "MyAdmin1" to be rejected as well,
            // although it holds only letters and digits.
            Assert.False(CommonDefinition.Utilities.UserValidator.ValidateUsername("my admin", out message));
            Assert.False(CommonDefinition.Utilities.UserValidator.ValidateUsername("MyAdmin1", out message));
            // Passwords that differ only in their last character fail the confirmation.
            Assert.False(CommonDefinition.Utilities.UserValidator.ValidateConfirmPassword("Abc#1234", "Abc#1235", out message));
            Assert.False(CommonDefinition.Utilities.UserValidator.ValidatePasswordComplexity("abc"));
        }

        [Fact]
        public void EraseFromMemoryZeroesBuffer()
        {
            byte[] secret = { 1, 2, 3 };
            CommonDefinition.Utilities.EraserUtils.EraseFromMemory(secret);
            // The same array is zeroed in place, all three bytes.
            Assert.Equal(new byte[3], secret);
        }

        [Fact]
        public void ConfigurationPathsAreBuiltFromConfigName()
        {
            ConfigurationFilesPathUtilite.LJSettingFolderPath = "/tmp/lj/";
            // The path is made from the folder set here, the configuration name and the .ST
            // extension.
            Assert.Equal("/tmp/lj/Config1.ST", ConfigurationFilesPathUtilite.GetLJSettingFilePath("Config1"));
        }

        [Fact]
        public void HundredthInchConvertsToMillimetres()
        {
            // 100 hundredths of an inch make one inch, which is 25.4 mm exactly in decimal.
            Assert.Equal(25.4m, UnitConversion.HundredthInch2MM(100));
        }

        [Fact]
        public void LastInstantIncludesWholeLastSecond()
        {
            // The time of day passed in is ignored. The result lies at or after 23:59:59.500 of
            // the same day and before the next midnight.
            DateTime last = DateEx.GetLastInstant(new DateTime(2020, 5, 17, 8, 30, 0));
            Assert.True(new DateTime(2020, 5, 17, 23, 59, 59, 500) <= last);
            Assert.True(last < new DateTime(2020, 5, 18));
        }
    }
}
