/*
 * Windows Installer custom actions that read session properties, check the database, the admin
 * password, a new user's account input and a credential file path, and write their outcome back
 * into session properties for the installer to act on. Every public action returns Success
 * whatever the outcome, so failure is signalled only through a result property plus
 * ACTION_MESSAGE. ValidateUserAccountAction runs ValidateUsername and then ValidatePassword, stops
 * at the first failure, and builds the credential string only after both pass. Validated user
 * values are also stored Base64-encoded in the matching _BYTE properties.
 */
using Microsoft.Deployment.WindowsInstaller;
using System;
using System.IO;

namespace InstallerActions
{
    public class CustomActions
    {
        /// <summary>
        /// Sets DATABASE_VALIDATION_RESULT to one of Error, Ok, Ok_CreateUser, Ok_ReplaceAdmin or
        /// Ok_UseExistingUser. The InstallMode comparison ignores case, and any other value,
        /// including an empty one, takes the install branch.
        /// </summary>
        [CustomAction]
        public static ActionResult CheckDatabaseIntegrity(Session session)
        {
            session.Log("Begin CheckDatabaseIntegrity");

            // Reset first so that only the Ok_ReplaceAdmin branch leaves it True; a repair never
            // sets it to True.
            session["NEEDS_REPLACE_ADMIN"] = "False";
            // In repair, we need to check whether we can repair the database.
            if (string.Equals(session["InstallMode"], "Repair", StringComparison.OrdinalIgnoreCase))
            {
                // Repair requires both the database file and its config, and the presence check
                // runs before the validity check, so the invalid-database message only appears for
                // a database that exists.
                if (!ZennoLin.Utils.DatabaseUtils.DoesDatabaseFileAndConfigExist())
                {
                    session["ACTION_MESSAGE"] = Properties.Resources.StringDatabaseMissing;
                    session["DATABASE_VALIDATION_RESULT"] = "Error";
                }
                else if (!ZennoLin.Utils.DatabaseUtils.CheckDatabaseValidity())
                {
                    session["ACTION_MESSAGE"] = Properties.Resources.StringDatabaseInvalid;
                    session["DATABASE_VALIDATION_RESULT"] = "Error";
                }
                else
                {
                    session["DATABASE_VALIDATION_RESULT"] = "Ok";
                }
            }
            // In install, we need to check whether an administrator user should be created or the Admin
            // user should be replaced, or the existing Authority Admin user should be used.
            else
            {
                // Create Authority Admin user since the database does not exist.
                if (!ZennoLin.Utils.DatabaseUtils.DoesDatabaseFileExist())
                {
                    // The install branch checks only for the file, not the config. When the file
                    // is absent, validity is not checked at all.
                    session["DATABASE_VALIDATION_RESULT"] = "Ok_CreateUser";
                }
                // If the database exists and it is not valid.
                // Display error message.
                else if (!ZennoLin.Utils.DatabaseUtils.CheckDatabaseValidity())
                {
                    session["ACTION_MESSAGE"] = Properties.Resources.StringDatabaseInvalid;
                    session["DATABASE_VALIDATION_RESULT"] = "Error";
                }
                // Replace Admin user, since Admin user is enabled.
                else if (ZennoLin.Utils.DatabaseUtils.IsUserEnabled("Admin", ""))
                {
                    // Both properties are set together, so NEEDS_REPLACE_ADMIN is True exactly
                    // when the result is Ok_ReplaceAdmin.
                    session["NEEDS_REPLACE_ADMIN"] = "True";
                    session["DATABASE_VALIDATION_RESULT"] = "Ok_ReplaceAdmin";
                }
                // Use the existing Authority Admin user.
                else
                {
                    session["DATABASE_VALIDATION_RESULT"] = "Ok_UseExistingUser";
                }
            }

            session.Log("End CheckDatabaseIntegrity");
            return ActionResult.Success;
        }

        /// <summary>
        /// Writes IS_ADMIN_PWD_VALID as True or False. ACTION_MESSAGE is only written on failure
        /// and is left untouched on success.
        /// </summary>
        [CustomAction]
        public static ActionResult IsAdminPasswordValid(Session session)
        {
            session.Log("Begin IsAdminPasswordValid");

            var adminPassword = session["ADMIN_PASSWORD"];
            if (ZennoLin.Utils.DatabaseUtils.IsAdminPasswordValid(adminPassword, ""))
            {
                session["IS_ADMIN_PWD_VALID"] = "True";
            }
            else
            {
                session["IS_ADMIN_PWD_VALID"] = "False";
                session["ACTION_MESSAGE"] = Properties.Resources.ErrorMsg_PasswordIsIncorrect;
            }

            // Reached on both branches, after the result properties have already been written.
            CommonDefinition.Utilities.EraserUtils.EraseFromMemory(adminPassword);
            session.Log("End IsAdminPasswordValid");
            return ActionResult.Success;
        }

        [CustomAction]
        public static ActionResult ValidateUserAccountAction(Session session)
        {
            session.Log("Begin ValidateUserAccountAction");

            // Any exception thrown by the validators, the database calls or the credential builder
            // lands in the catch. There it becomes the unknown-error message and a False result,
            // and the action still returns Success.
            try
            {
                // Username and full name are checked before the passwords. ACTION_MESSAGE
                // therefore carries the text of the first check that failed.
                if (!ValidateUsername(session))
                {
                    session["USERACCOUNT_VALIDATION_RESULT"] = "False";
                    return ActionResult.Success;
                }

                if (!ValidatePassword(session))
                {
                    session["USERACCOUNT_VALIDATION_RESULT"] = "False";
                    return ActionResult.Success;
                }

                // build credential string
                session["CREDENTIAL_STRING"]
                    = CommonDefinition.Utilities.CredentialFileUtils.BuildAdminCredential();

                // Set to True only after CREDENTIAL_STRING has been built. If the build throws,
                // the result stays False.
                session["USERACCOUNT_VALIDATION_RESULT"] = "True";
            }
            catch (Exception e)
            {
                session["ACTION_MESSAGE"] = Properties.Resources.StringUnknownError;
                session["USERACCOUNT_VALIDATION_RESULT"] = "False";
                session.Log("ValidateUserAccountAction: " + e.Message);
            }
            finally
            {
                session.Log("End ValidateUserAccountAction");
            }

            return ActionResult.Success;
        }

        [CustomAction]
        public static ActionResult CheckCredentialFilePath(Session session)
        {
            // Checks run in a fixed order: empty path, missing directory, then length. Each
            // failure returns early with its own message.
            var filePath = session["CREDENTIAL_FILE_PATH"];

            // Defaults to False so that every early return below leaves the failed result in
            // place.
            session["CREDENTIAL_FILECHECK_REUSLT"] = "False";

            if (string.IsNullOrEmpty(filePath))
            {
                session["ACTION_MESSAGE"] = Properties.Resources.StringPathIsInvalid;
                return ActionResult.Success;
            }

            // when credential file directory does not exist, not a valid path
            if (!Directory.Exists(Path.GetDirectoryName(filePath)))
            {
                // Path.GetDirectoryName returns null for a root path and an empty string for a
                // bare file name. Directory.Exists is false for both, so either case is rejected
                // here.
                session["ACTION_MESSAGE"] = Properties.Resources.StringPathIsInvalid;
                return ActionResult.Success;
            }

            int allowedLength;
            if (CommonDefinition.Utilities.PathUtilities.IsPathTooLong(filePath, 0, out allowedLength))
            {
                // allowedLength comes from the out parameter of IsPathTooLong and is formatted
                // into the message shown to the user.
                session["ACTION_MESSAGE"] = string.Format(Properties.Resources.StringPathIsTooLong, allowedLength);
                return ActionResult.Success;
            }

            session["CREDENTIAL_FILECHECK_REUSLT"] = "True";
            return ActionResult.Success;
        }

        /// <summary>
        /// Runs three checks in order: the username rule, whether the username already exists, and
        /// the full-name rule. The Base64 properties are written only when all three pass, so a
        /// failed run leaves USER_NAME_BYTE and FULL_NAME_BYTE unchanged.
        /// </summary>
        private static bool ValidateUsername(Session session)
        {
            var username = session["USER_NAME"];
            string errorMsg;

            // validate user name length
            if (!CommonDefinition.Utilities.UserValidator.ValidateUsername(username, out errorMsg))
            {
                session["ACTION_MESSAGE"] = errorMsg;
                return false;
            }

            // check if user name already exists in database
            if (ZennoLin.Utils.DatabaseUtils.DoesUsernameExist(username, ""))
            {
                session["ACTION_MESSAGE"] = Properties.Resources.ErrorMsg_UsernameAlreadyExists;
                return false;
            }

            var fullName = session["FULL_NAME"];

            // validate full name length
            if (!CommonDefinition.Utilities.UserValidator.ValidateFullName(fullName, out errorMsg))
            {
                session["ACTION_MESSAGE"] = errorMsg;
                return false;
            }

            // Both encodings happen after every check, so no partial pair is ever stored.
            var userNameBase64 = ZennoLin.Utils.DatabaseUtils.ConvertStringToBase64String(username);
            session["USER_NAME_BYTE"] = userNameBase64;

            var fullNameBase64 = ZennoLin.Utils.DatabaseUtils.ConvertStringToBase64String(fullName);
            session["FULL_NAME_BYTE"] = fullNameBase64;

            return true;
        }

        /// <summary>
        /// Applies the strict password policy to the first entry, then confirms that the second
        /// entry matches. Only the first entry is encoded, since by that point both have been
        /// confirmed to match.
        /// </summary>
        private static bool ValidatePassword(Session session)
        {
            var password1 = session["USER_PASSWORD"] ;
            var password2 = session["USER_PASSWORD2"] ;
            string errorMsg;

            if (!CommonDefinition.Utilities.UserValidator.ValidatePasswordBasedOnStrictPolicy(password1, out errorMsg))
            {
                session["ACTION_MESSAGE"] = errorMsg;
                return false;
            }

            if (!CommonDefinition.Utilities.UserValidator.ValidateConfirmPassword(password1, password2, out errorMsg))
            {
                session["ACTION_MESSAGE"] = errorMsg;
                return false;
            }

            // USER_PASSWORD_BYTE is written only on success, so a failed validation leaves any
            // earlier value in place.
            var password1Base64 = ZennoLin.Utils.DatabaseUtils.ConvertStringToBase64String(password1);
            session["USER_PASSWORD_BYTE"] = password1Base64;
            return true;
        }
    }
}
