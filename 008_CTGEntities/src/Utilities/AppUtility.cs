/*
 * Keeps the application mode in a LocalMachine registry value as encrypted text, using the salt
 * GUID that SaltedInfo saves to a file as the key. Reading goes registry, then salt file, then
 * decryption, then integer parse, then enum check. Writing makes a new salt, saves it first and
 * then encrypts and stores the mode. Because each write replaces the salt, the registry value and
 * the salt file must come from the same write. Deleting removes only the salt file, after which
 * reading fails.
 */
using System;
using CommonDefinition;
using Microsoft.Win32;

namespace CTG_Entities.Utilities
{
    public static class AppUtility
    {
        static AppUtility()
        {
            // Default application name, set once when the class is first used.
            ApplicationName = "CytExpert";
        }

        public static string ApplicationName { get; set; }

        public static EnumApplicationMode ApplicationMode { get; set; }

        const string NAME = @"Software\MeldeNex\CytExpert";
        const string KEY = "ApplicationMode";

        /// <summary>
        /// Returns true and sets ApplicationMode only when the value exists, the salt file loads,
        /// and the decrypted text is an integer defined in EnumApplicationMode. Any other case,
        /// including an exception, returns false and leaves ApplicationMode unchanged.
        /// </summary>
        public static bool GetApplicationModeFromRegistry()
        {
            RegistryKey registryKey = null;
            try
            {
                // Stays empty when the key or value is missing, which gives false below.
                string hashValue = string.Empty;
                registryKey = Registry.LocalMachine.OpenSubKey(NAME, false);
                if (registryKey != null)
                {
                    object value = registryKey.GetValue(KEY);
                    if (value != null)
                        hashValue = value.ToString();

                    registryKey.Close();
                }
                if (string.IsNullOrEmpty(hashValue))
                    return false;
                else
                {
                    SaltedInfo saltedInfo = new SaltedInfo();
                    if (saltedInfo.Deserialize())
                    {
                        // Decrypt returns null when both algorithms fail; TryParse then fails and
                        // the method returns false.
                        string str = EnDecrypt.Decrypt(hashValue, saltedInfo.SaltID);
                        int value;
                        if (Int32.TryParse(str, out value))
                        {
                            // For example, decrypted text "2" sets UserManagement, while "3"
                            // parses but is not defined and returns false.
                            if (Enum.IsDefined(typeof(EnumApplicationMode), value))
                            {
                                ApplicationMode = (EnumApplicationMode)value;
                                return true;
                            }
                            else
                                return false;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
            }
            catch
            {
                // Closes the key on the failure path, since the close in the try may not have run.
                if (registryKey != null)
                    registryKey.Close();

                return false;
            }
        }

        public static void SetApplicationModeToRegistry(int value)
        {
            // A new SaltedInfo holds a fresh GUID, and Serialize writes it over the old salt file
            // before encrypting with it.
            SaltedInfo saltedInfo = new SaltedInfo();
            saltedInfo.Serialize();

            // The GUID string is 36 characters, enough for the 24 characters of key that Encrypt
            // takes.
            string str = EnDecrypt.Encrypt(value.ToString(), saltedInfo.SaltID);
            // Creating or writing a LocalMachine key needs write access to that hive; in this
            // overload any failure goes to the caller.
            RegistryKey registryKey = Registry.LocalMachine.CreateSubKey(NAME);

            if (registryKey != null)
            {
                registryKey.SetValue(KEY, str);
                registryKey.Close();
            }
        }

        /// <summary>
        /// The text is encrypted as given. GetApplicationModeFromRegistry accepts only integer
        /// text, so a name such as "CFR" stored here reads back as false.
        /// </summary>
        public static void SetApplicationModeToRegistry(string value)
        {
            try
            {
                SaltedInfo saltedInfo = new SaltedInfo();
                saltedInfo.Serialize();

                string str = EnDecrypt.Encrypt(value, saltedInfo.SaltID);
                RegistryKey registryKey = Registry.LocalMachine.CreateSubKey(NAME);

                if (registryKey != null)
                {
                    registryKey.SetValue(KEY, str);
                    registryKey.Close();
                }
            }
            catch (System.Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Only the salt file is deleted; the registry value stays but can no longer be decrypted,
        /// so GetApplicationModeFromRegistry returns false.
        /// </summary>
        public static void DeleteApplicationModeRegistry()
        {
            try
            {
                SaltedInfo saltedInfo = new SaltedInfo();
                saltedInfo.DeleteSaltedFile();
            }
            catch (System.Exception)
            {
                throw;
            }
        }
    }
}
