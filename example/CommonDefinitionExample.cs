/*
 * Calls the string, password, credential file and path helpers one after another and prints each
 * result, then shows an empty user name being refused and an application mode being installed and
 * read back through ApplicationModeUpgrader.
 */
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
            // The round trip uses the same salt string on both sides.
            string encrypted = CryptoStringHelper.EncryptString("sample text", "salt");
            Console.WriteLine("encrypted: " + encrypted);
            Console.WriteLine("decrypted: " + CryptoStringHelper.DecryptString(encrypted, "salt"));
            // BitConverter.ToString prints the hash bytes as dash-separated hex pairs.
            Console.WriteLine("salted hash: " + BitConverter.ToString(SaltedHash.SaltedHash256("password", SaltedHash.NewSalt())));
            string password = StringGenerator.GenerateString(10);
            Console.WriteLine("generated password: " + password + ", complex enough: " + UserValidator.ValidatePasswordComplexity(password));
            string message;
            Console.WriteLine("user name 'operator 1' valid: " + UserValidator.ValidateUsername("operator 1", out message) + " (" + message + ")");
            // The credential file is written to the temp folder, read back and then deleted.
            string file = Path.Combine(Path.GetTempPath(), CredentialFileUtils.CredentialFileName);
            CredentialFileUtils.WriteAdminCredentialToFile(CredentialFileUtils.BuildAdminCredential(), file);
            Console.WriteLine("credential file: " + CredentialFileUtils.ReadAdminCredentialFile(file));
            File.Delete(file);
            byte[] secret = { 1, 2, 3 };
            EraserUtils.EraseFromMemory(secret);
            Console.WriteLine("secret after erase: " + BitConverter.ToString(secret));
            // The static folder is assigned before the setting file path is built and printed.
            ConfigurationFilesPathUtilite.LJSettingFolderPath = Path.GetTempPath();
            Console.WriteLine("setting file of Config1: " + ConfigurationFilesPathUtilite.GetLJSettingFilePath("Config1"));

            // 008: argument validation and the application mode as the installer sets it.
            try { CTG_Entities.Utilities.ArgumentValidation.CheckForEmptyString("", "userName"); }
            catch (ArgumentException ex) { Console.WriteLine("empty user name refused: " + ex.Message); }
            // The install list holds the operation, a folder and the mode name; the read-back
            // upgrader gets only the operation and the folder, and its int result is cast to
            // EnumApplicationMode so it prints by name.
            var install = new CTG_Entities.Utilities.ApplicationModeUpgrader(new System.Collections.Generic.List<string> { "Install", Path.GetTempPath(), "CFR" });
            Console.WriteLine("application mode installed: " + install.ExecuteUpdate() + ", read back: " + (CTG_Entities.EnumApplicationMode)new CTG_Entities.Utilities.ApplicationModeUpgrader(new System.Collections.Generic.List<string> { "Update", Path.GetTempPath() }).ExecuteUpdate());
        }
    }
}
