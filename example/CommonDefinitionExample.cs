using System;
using System.IO;
using CommonDefinition;
using CommonDefinition.Utilities;

namespace Example
{
    internal static class CommonDefinitionExample
    {
        public static void Run()
        {
            string encrypted = CryptoStringHelper.EncryptString("sample text", "salt");
            Console.WriteLine("encrypted: " + encrypted);
            Console.WriteLine("decrypted: " + CryptoStringHelper.DecryptString(encrypted, "salt"));
            Console.WriteLine("salted hash: " + BitConverter.ToString(SaltedHash.SaltedHash256("password", SaltedHash.NewSalt())));
            string password = StringGenerator.GenerateString(10);
            Console.WriteLine("generated password: " + password + ", complex enough: " + UserValidator.ValidatePasswordComplexity(password));
            string message;
            Console.WriteLine("user name 'operator 1' valid: " + UserValidator.ValidateUsername("operator 1", out message) + " (" + message + ")");
            string file = Path.Combine(Path.GetTempPath(), CredentialFileUtils.CredentialFileName);
            CredentialFileUtils.WriteAdminCredentialToFile(CredentialFileUtils.BuildAdminCredential(), file);
            Console.WriteLine("credential file: " + CredentialFileUtils.ReadAdminCredentialFile(file));
            File.Delete(file);
        }
    }
}
