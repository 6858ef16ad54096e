/*
 * Runs the installer's custom actions in-process against a Session, one action per call, and reads
 * their outcome from the properties they set. Each action is expected to return Success even when
 * its check fails. The verdict and any message come back in properties such as
 * DATABASE_VALIDATION_RESULT and ACTION_MESSAGE. The database tests rely on the seeded database
 * shared by the "Database" collection, whose members xUnit never runs in parallel with each other.
 */
using System;
using System.IO;
using InstallerActions;
using Microsoft.Deployment.WindowsInstaller;
using Xunit;

namespace Tests
{
    [Collection("Database")]
    public class InstallerActionsTests
    {
        // The installer's part: sets the properties, runs the action, hands back the session.
        private static Session Run(Func<Session, ActionResult> action, params string[] properties)
        {
            var session = new Session();
            // Properties come as name/value pairs, so i steps by two; an odd count makes
            // properties[i + 1] throw IndexOutOfRangeException.
            for (int i = 0; i < properties.Length; i += 2)
                session[properties[i]] = properties[i + 1];
            // Asserting Success here means a failed check must still end the action normally.
            Assert.Equal(ActionResult.Success, action(session));
            return session;
        }

        [Fact]
        public void CheckDatabaseIntegrity_SeededDatabase_InstallReplacesEnabledAdmin_RepairIsOk()
        {
            // No InstallMode property is set, so this is a fresh install over the seeded database,
            // whose enabled admin is to be replaced.
            var install = Run(CustomActions.CheckDatabaseIntegrity);
            Assert.Equal("Ok_ReplaceAdmin", install["DATABASE_VALIDATION_RESULT"]);
            Assert.Equal("True", install["NEEDS_REPLACE_ADMIN"]);

            // The mode is spelled "repair" here and "Repair" in the missing-database test, and
            // both spellings are expected to select the repair path.
            var repair = Run(CustomActions.CheckDatabaseIntegrity, "InstallMode", "repair");
            Assert.Equal("Ok", repair["DATABASE_VALIDATION_RESULT"]);
            Assert.Equal("False", repair["NEEDS_REPLACE_ADMIN"]);
        }

        [Fact]
        public void CheckDatabaseIntegrity_MissingDatabase_InstallCreatesUser_RepairFails()
        {
            string appData = Environment.GetEnvironmentVariable("ZENNOLIN_COMMON_APPDATA");
            // Points the action at a new, empty temp folder, so it finds no database; the old
            // value is put back in finally so later tests see the seeded one.
            Environment.SetEnvironmentVariable("ZENNOLIN_COMMON_APPDATA", Path.Combine(Path.GetTempPath(), "ia_" + Guid.NewGuid().ToString("N")));
            try
            {
                // NEEDS_REPLACE_ADMIN starts as True to show that the action resets it to False
                // when it will create a user instead.
                var install = Run(CustomActions.CheckDatabaseIntegrity, "NEEDS_REPLACE_ADMIN", "True");
                Assert.Equal("Ok_CreateUser", install["DATABASE_VALIDATION_RESULT"]);
                Assert.Equal("False", install["NEEDS_REPLACE_ADMIN"]);

                var repair = Run(CustomActions.CheckDatabaseIntegrity, "InstallMode", "Repair");
                // With no database to repair, the result is Error and a message is set.
                Assert.Equal("Error", repair["DATABASE_VALIDATION_RESULT"]);
                Assert.NotEmpty(repair["ACTION_MESSAGE"]);
            }
            finally
            {
                Environment.SetEnvironmentVariable("ZENNOLIN_COMMON_APPDATA", appData);
            }
        }

        [Fact]
        public void IsAdminPasswordValid_ChecksAdminPasswordInDatabase()
        {
            // "Admin" is the seeded admin account's password; any other value gives False plus a
            // message.
            Assert.Equal("True", Run(CustomActions.IsAdminPasswordValid, "ADMIN_PASSWORD", "Admin")["IS_ADMIN_PWD_VALID"]);

            var wrong = Run(CustomActions.IsAdminPasswordValid, "ADMIN_PASSWORD", "wrong");
            Assert.Equal("False", wrong["IS_ADMIN_PWD_VALID"]);
            Assert.NotEmpty(wrong["ACTION_MESSAGE"]);
        }

        [Fact]
        public void ValidateUserAccountAction_NewUserGetsCredentialAndBase64Values()
        {
            // Eight strings make four name/value pairs, and both password fields match.
            var session = Run(CustomActions.ValidateUserAccountAction, "USER_NAME", "labuser", "FULL_NAME", "Lab User",
                "USER_PASSWORD", "Lab-Passw0rd", "USER_PASSWORD2", "Lab-Passw0rd");
            Assert.Equal("True", session["USERACCOUNT_VALIDATION_RESULT"]);
            Assert.NotEmpty(session["CREDENTIAL_STRING"]);
            // Each _BYTE property is compared with a fixed Base64 literal.
            Assert.Equal("bGFidXNlcg==", session["USER_NAME_BYTE"]);
            Assert.Equal("TGFiIFVzZXI=", session["FULL_NAME_BYTE"]);
            Assert.Equal("TGLlORXzo5W1TDUo", session["USER_PASSWORD_BYTE"]);
        }

        [Fact]
        public void ValidateUserAccountAction_UnconfirmedPasswordFailsWithoutCredential()
        {
            // The confirmation differs from the password only in its last character.
            var session = Run(CustomActions.ValidateUserAccountAction, "USER_NAME", "labuser", "FULL_NAME", "Lab User",
                "USER_PASSWORD", "Lab-Passw0rd", "USER_PASSWORD2", "Lab-Passw0rx");
            Assert.Equal("False", session["USERACCOUNT_VALIDATION_RESULT"]);
            Assert.NotEmpty(session["ACTION_MESSAGE"]);
            // On failure neither a credential string nor an encoded password is produced.
            Assert.Empty(session["CREDENTIAL_STRING"]);
            Assert.Empty(session["USER_PASSWORD_BYTE"]);
        }

        [Fact]
        public void CheckCredentialFilePath_AcceptsFileInExistingFolderOnly()
        {
            string dir = Path.GetTempPath();
            // The temp folder exists while Credential.dat need not, so only the folder has to
            // exist.
            Assert.Equal("True", Run(CustomActions.CheckCredentialFilePath, "CREDENTIAL_FILE_PATH", Path.Combine(dir, "Credential.dat"))["CREDENTIAL_FILECHECK_REUSLT"]);

            // Both an empty path and a file in a folder that does not exist are rejected.
            foreach (var path in new[] { "", Path.Combine(dir, Guid.NewGuid().ToString("N"), "Credential.dat") })
                Assert.Equal("False", Run(CustomActions.CheckCredentialFilePath, "CREDENTIAL_FILE_PATH", path)["CREDENTIAL_FILECHECK_REUSLT"]);

            // A 260-character file name pushes the full path past 260 characters, and the message
            // is expected to name that limit.
            var tooLong = Run(CustomActions.CheckCredentialFilePath, "CREDENTIAL_FILE_PATH", Path.Combine(dir, new string('c', 260)));
            Assert.Equal("False", tooLong["CREDENTIAL_FILECHECK_REUSLT"]);
            Assert.Contains("260", tooLong["ACTION_MESSAGE"]);
        }
    }
}
