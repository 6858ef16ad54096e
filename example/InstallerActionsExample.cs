/*
 * Calls each installer custom action with hand-made Session objects and prints the returned
 * ActionResult and chosen properties, first with the database the environment variable points at,
 * then with a folder that does not exist; at the end it restores the variable and deletes the
 * temporary root.
 */
using System;
using System.IO;
using System.Linq;
using InstallerActions;
using Microsoft.Deployment.WindowsInstaller;
using ZennoLin;
using ZennoLin.Utils;

namespace Example
{
    // Plays Windows Installer's part for 018: sets the session properties, runs each custom action
    // and prints the properties it set, on a database made as the program does and on a missing one.
    internal static class InstallerActionsExample
    {
        public static void Run()
        {
            string root = Path.Combine(Path.GetTempPath(), "InstallerActionsExample" + Guid.NewGuid().ToString("N"));
            // The current value is kept so it can be put back at the end.
            string appData = Environment.GetEnvironmentVariable("ZENNOLIN_COMMON_APPDATA");
            Directory.CreateDirectory(root);

            Console.WriteLine("-- database exists");
            // The first call leaves InstallMode unset; the next one sets it to Repair.
            Show("install", CustomActions.CheckDatabaseIntegrity, new Session(), "DATABASE_VALIDATION_RESULT", "NEEDS_REPLACE_ADMIN");
            Show("repair", CustomActions.CheckDatabaseIntegrity, new Session { ["InstallMode"] = "Repair" }, "DATABASE_VALIDATION_RESULT");
            Show("admin password Admin", CustomActions.IsAdminPasswordValid, new Session { ["ADMIN_PASSWORD"] = "Admin" }, "IS_ADMIN_PWD_VALID");
            Show("admin password wrong", CustomActions.IsAdminPasswordValid, new Session { ["ADMIN_PASSWORD"] = "wrong" }, "IS_ADMIN_PWD_VALID", "ACTION_MESSAGE");
            var user = new Session { ["USER_NAME"] = "labuser", ["FULL_NAME"] = "Lab User", ["USER_PASSWORD"] = "Lab-Passw0rd", ["USER_PASSWORD2"] = "Lab-Passw0rd" };
            // Both password fields hold the same value, and the action's output properties are
            // printed afterwards.
            Show("new user labuser", CustomActions.ValidateUserAccountAction, user, "USERACCOUNT_VALIDATION_RESULT", "USER_NAME_BYTE", "FULL_NAME_BYTE", "USER_PASSWORD_BYTE", "CREDENTIAL_STRING");
            // The path lies inside root, which was created above, so the check sees a folder that
            // exists.
            var file = new Session { ["CREDENTIAL_FILE_PATH"] = Path.Combine(root, CommonDefinition.Utilities.CredentialFileUtils.CredentialFileName) };
            Show("file in an existing folder", CustomActions.CheckCredentialFilePath, file, "CREDENTIAL_FILECHECK_REUSLT");

            Console.WriteLine("-- database missing");
            // Pointing the variable at a subfolder that was never created sets up the missing
            // database case.
            Environment.SetEnvironmentVariable("ZENNOLIN_COMMON_APPDATA", Path.Combine(root, "missing"));
            Show("install", CustomActions.CheckDatabaseIntegrity, new Session(), "DATABASE_VALIDATION_RESULT", "NEEDS_REPLACE_ADMIN");
            Show("repair", CustomActions.CheckDatabaseIntegrity, new Session { ["InstallMode"] = "Repair" }, "DATABASE_VALIDATION_RESULT", "ACTION_MESSAGE");

            // These clean-up steps run only if every call above returned normally.
            Environment.SetEnvironmentVariable("ZENNOLIN_COMMON_APPDATA", appData);
            Directory.Delete(root, true);
        }

        private static void Show(string input, Func<Session, ActionResult> action, Session session, params string[] results)
        {
            ActionResult result = action(session);
            // action.Method.Name prints the custom action's method name, and session[name] reads
            // each requested property after the action has run.
            Console.WriteLine(action.Method.Name + " (" + input + ") -> " + result + ": " + string.Join(", ", results.Select(name => name + "=" + session[name])));
        }
    }
}
