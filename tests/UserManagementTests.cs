/*
 * Tests user, session, role, permission, authority, login history and account policy components
 * against the shared database. Each test instance gets its own components and initializes the
 * database context in the constructor. NewUser stores a user with a random name so tests do not
 * clash over names. ChangePolicy applies a policy for one test body only and then writes default
 * settings back. One test runs a fresh user-management mode install in a separate AppDomain and
 * reinstalls CFR mode afterwards.
 */
using System;
using System.IO;
using System.Linq;
using CTG_Entities;
using CTG_Entities.Constants;
using CTG_Entities.Extensions;
using CTG_Entities.Utilities;
using GalmeLin;
using GalroTra;
using GalroTra.Utilities;
using SyneTia;
using Xunit;

namespace Tests
{
    [Collection("Database")]
    public class UserManagementTests
    {
        private readonly IUser _users = GalroTra_Factory.NewUserComponent();
        private readonly ISession _session = GalroTra_Factory.NewSessionComponent();
        private readonly IUserManagementSystemSetting _policy = GalmeLin_Factory.NewUserManagementSystemSettingComponent();

        public UserManagementTests()
        {
            GalroTra_Factory.InitializeDBContext();
        }

        private User NewUser(string password, params Role[] roles)
        {
            // Each user gets its own salt, and the stored hash is computed from the password with
            // it.
            var user = new User { Enabled = true, Salt = DALVEVIK_SaltedHash.NewSalt() };
            // "u" plus ten hex digits of a GUID keeps names unique across runs.
            user.SetName("u" + Guid.NewGuid().ToString("N").Substring(0, 10));
            user.SetDisplayName("Test user");
            user.SaltedHash = DALVEVIK_SaltedHash.SaltedHash256(password, user.Salt);
            // The method group passes Add, so each given role is added in turn.
            roles.ToList().ForEach(user.Roles.Add);
            // The same object is returned and later handed to SignIn; several tests read its
            // fields afterwards and expect the components to have updated it.
            _users.NewUser(user);
            return user;
        }

        private void ChangePolicy(Action<UserManagementSystemSetting> change, Action test)
        {
            // Starts from default settings, so any field the change does not set keeps its
            // default.
            var setting = new UserManagementSystemSetting();
            change(setting);
            _policy.SetAccountPolicySetting(setting);
            // The finally writes a fresh default setting rather than the previous one, so every
            // test assumes defaults when it starts.
            try { test(); }
            finally { _policy.SetAccountPolicySetting(new UserManagementSystemSetting()); }
        }

        [Fact]
        public void AdminSignsInAndOut()
        {
            var admin = _users.SelectUser("Admin");
            // The seeded admin signs in with "Admin" as its password.
            Assert.Equal(ELoginResult.Successful, _session.SignIn(admin, "Admin"));
            // The session keeps the very instance that signed in.
            Assert.Same(admin, UserSession.CurrentLoginUser);
            Assert.NotNull(admin.UtcLastLoginTime);
            _session.LogOff();
            Assert.Null(UserSession.CurrentLoginUser);
        }

        [Fact]
        public async System.Threading.Tasks.Task WrongPasswordsLockTheUserUntilUnlocked()
        {
            var user = NewUser("Secret1!");
            // Under the default policy the third failure in a row locks the account, matching the
            // default of 3 checked in the policy test.
            Assert.Equal(ELoginResult.UserNameOrPasswordInvalid, _session.SignIn(user, "bad"));
            Assert.Equal(ELoginResult.UserNameOrPasswordInvalid, _session.SignIn(user, "bad"));
            Assert.Equal(ELoginResult.AccountLocked, _session.SignIn(user, "bad"));
            Assert.True(_users.SelectUser(user.UserId).Locked);
            // While the account is locked, the right password is refused too.
            Assert.Equal(ELoginResult.AccountLocked, _session.SignIn(user, "Secret1!"));
            // Writes pending audit entries out before the search.
            TelviVel.TelviVel_Factory.AuditTrailManage.OnViewExperimentOperateLogImmediately();
            using (var reports = ZennoLin.Repositories.RepositoryFactory.CreateAuditTrailReportRepository())
            {
                var records = (await reports.SearchUserManagementTrailReportAsync(new ZennoLin.Repositories.AuditTrailReports.UserManagementAuditReportSearchCriteria(DateTime.UtcNow.AddHours(-1), DateTime.UtcNow.AddHours(1)))).Records;
                // The lock entry names the locked user.
                Assert.Contains(records, r => r.OperationId == (int)TelviVel.EnumOperateID.UserManagement_LockUser && r.CommonData.Contains(user.GetName()));
            }
            _users.Unlock(user.UserId);
            Assert.Equal(ELoginResult.Successful, _session.SignIn(user, "Secret1!"));
            _session.LogOff();
        }

        [Fact]
        public void SuccessBetweenFailuresRestartsTheCountAndTimedUnlockLiftsTheLock()
        {
            var user = NewUser("Secret1!");
            // A success after two failures restarts the count, so the two failures that follow
            // stay below the limit.
            foreach (var password in new[] { "bad", "bad", "Secret1!", "bad", "bad" })
            {
                Assert.NotEqual(ELoginResult.AccountLocked, _session.SignIn(user, password));
            }
            // The third consecutive failure locks the account.
            Assert.Equal(ELoginResult.AccountLocked, _session.SignIn(user, "bad"));
            // With timed unlock at zero the lock has already lapsed, so the right password signs
            // in and clears Locked on the user object.
            ChangePolicy(s => { s.UseAccountLockUnlockTime = true; s.AccountLockUnlockTime = 0; },
                () => Assert.Equal(ELoginResult.Successful, _session.SignIn(user, "Secret1!")));
            Assert.False(user.Locked);
            _session.LogOff();
        }

        [Fact]
        public void UsersAreCreatedEditedAndDisabled()
        {
            var user = NewUser("Secret1!");
            // The name is found even in upper case, so lookup ignores case.
            Assert.True(_users.UserNameExist(user.GetName().ToUpperInvariant()));
            Assert.Contains(_users.ListUsers(), u => u.UserId == user.UserId);

            // Only the id, name, display name and Enabled are set; Enabled false is what the
            // sign-in below checks.
            var edit = new User { UserId = user.UserId, Enabled = false };
            edit.SetName(user.GetName() + "x");
            edit.SetDisplayName("Renamed");
            _users.ModifyUser(edit);
            // The user is still found by the original name, with the same id.
            var stored = _users.SelectUser(user.GetName());
            Assert.Equal(user.UserId, stored.UserId);
            // A disabled account is refused even with the right password.
            Assert.Equal(ELoginResult.AccountDisabled, _session.SignIn(stored, "Secret1!"));
        }

        [Fact]
        public void ChangedPasswordSignsInAndClearsExpiry()
        {
            var user = NewUser("Secret1!");
            // A last change 100 days back exceeds the default maximum age, so the password has
            // expired and its days left are negative.
            user.UtcLastPasswordChangedTime = DateTime.UtcNow.AddDays(-100);
            Assert.True(_users.PasswordExpire(user));
            Assert.True(_users.PasswordExpireDaysLeft(user) < 0);

            // The change resets the password's age, so it is neither expired nor about to expire.
            _users.ChangePassword(user.UserId, "Secret2!");
            Assert.False(_users.PasswordExpire(user));
            Assert.False(_users.PasswordWillExpire(user));
            // The new password signs in and the old one is refused.
            Assert.Equal(ELoginResult.Successful, _session.LoginWithoutLockPolicy(user, "Secret2!"));
            Assert.Equal(ELoginResult.UserNameOrPasswordInvalid, _session.LoginWithoutLockPolicy(user, "Secret1!"));
        }

        [Fact]
        public void PasswordHistoryKeepsTheSetNumberOfPasswords()
        {
            var user = NewUser("First1!");
            _users.ChangePassword(user.UserId, "Second2!");
            _users.ChangePassword(user.UserId, "Third3!");
            // By default all three passwords count as used.
            Assert.True(_users.PasswordUsed(user.UserId, "Third3!"));
            Assert.True(_users.PasswordUsed(user.UserId, "First1!"));
            Assert.False(_users.PasswordUsed(user.UserId, "Fourth4!"));
            // Keeping two covers the current password and the one before it: Third and Second
            // stay, and First drops out.
            ChangePolicy(s => s.MimaKeepHistoryCount = 2, () =>
            {
                Assert.True(_users.PasswordUsed(user.UserId, "Second2!"));
                Assert.False(_users.PasswordUsed(user.UserId, "First1!"));
            });
        }

        [Fact]
        public void ResetPasswordGivesAGeneratedPasswordOfTheLeastLength()
        {
            var user = NewUser("Secret1!");
            // The generated password is exactly the policy's least length, the user is marked as
            // not having changed it, and it signs in.
            string password = _users.ResetPassword(user.UserId);
            Assert.Equal(_policy.GetAccountPolicySetting().MimaLeastLength, password.Length);
            Assert.False(user.PasswordChanged);
            Assert.Equal(ELoginResult.Successful, _session.LoginWithoutLockPolicy(user, password));
        }

        [Fact]
        public void RolesAreCreatedEditedAndDeletedWithTheirPermissions()
        {
            IRole roles = GalroTra_Factory.NewRoleComponent();
            IPermission permissions = GalroTra_Factory.NewPermissionComponent();
            var role = new Role { Name = "Operator" + Guid.NewGuid().ToString("N"), Description = "d", Enabled = true };
            role.Permissions.Add(permissions.SelectPermission(CTG_PermissionId.Account));
            roles.NewRole(role);
            // Role names are compared ignoring case.
            Assert.True(roles.RoleNameExist(role.Name.ToLowerInvariant()));
            // The second argument excludes a role id, so a role's own name is no clash when that
            // role is edited.
            Assert.False(roles.RoleNameExist(role.Name, role.Id));

            var edit = new Role { Id = role.Id, Name = role.Name, Description = "new", Enabled = true };
            edit.Permissions.Add(permissions.SelectPermission(CTG_PermissionId.Setting));
            // The edit replaces the permission set, leaving only Setting.
            var stored = roles.ModifyRole(edit);
            Assert.Equal("new", stored.Description);
            Assert.Equal(new[] { (long)CTG_PermissionId.Setting }, stored.Permissions.Select(p => p.Id));

            var user = NewUser("Secret1!", stored);
            // A role held by a user counts as in use, so the user is removed before the role.
            Assert.True(roles.RoleInUse(role.Id));
            _users.RemoveUser(user.UserId);
            roles.RemoveRole(role.Id);
            Assert.DoesNotContain(roles.ListRoles(), r => r.Id == role.Id);
        }

        [Fact]
        public async System.Threading.Tasks.Task RolePermissionChangesReadBackWithThePermissionNames()
        {
            IRole roles = GalroTra_Factory.NewRoleComponent();
            IPermission permissions = GalroTra_Factory.NewPermissionComponent();
            var role = new Role { Name = "Reviewer" + Guid.NewGuid().ToString("N"), Description = "d", Enabled = true };
            role.Permissions.Add(permissions.SelectPermission(CTG_PermissionId.Account));
            role.Permissions.Add(permissions.SelectPermission(CTG_PermissionId.AdjustLaserPower));
            roles.NewRole(role);
            var edit = new Role { Id = role.Id, Name = role.Name, Description = "d", Enabled = true };
            edit.Permissions.Add(permissions.SelectPermission(CTG_PermissionId.AdjustLaserPower));
            edit.Permissions.Add(permissions.SelectPermission(CTG_PermissionId.ViewOperationLogs));
            roles.ModifyRole(edit);
            // The permission names in the descriptions come from these localized strings, checked
            // here for the current UI culture.
            Assert.Equal("Adjust laser power", PermissionResourceIntepreterWrapper.GetLocalizedString("AdjustLaserPower", System.Globalization.CultureInfo.CurrentUICulture));

            TelviVel.TelviVel_Factory.AuditTrailManage.OnViewExperimentOperateLogImmediately();
            using (var reports = ZennoLin.Repositories.RepositoryFactory.CreateAuditTrailReportRepository())
            {
                var records = (await reports.SearchUserManagementTrailReportAsync(new ZennoLin.Repositories.AuditTrailReports.UserManagementAuditReportSearchCriteria(DateTime.UtcNow.AddHours(-1), DateTime.UtcNow.AddHours(1)))).Records
                    .Where(r => r.CommonData.Contains(role.Name)).Select(r => TelviVel.TelviVel_Factory.InterpretAuditRecord(r).RecordDescription).ToList();
                Assert.Contains("Create role: " + role.Name + " (d), permissions: Account, Adjust laser power", records);
                // Adjust laser power was in both sets, so it is listed neither as added nor as
                // removed.
                Assert.Contains("Modify role permission: " + role.Name + ", added: View operation logs, removed: Account", records);
            }
        }

        /// <summary>
        /// Runs in a separate AppDomain with its own static state. It installs user-management mode
        /// into a fresh data folder, sets up logging and reads the mode back. It then writes the
        /// database configuration and creates the database before the contexts are initialized.
        /// Finally it creates a role, changes its permissions, adds a user and checks which entries
        /// were stored.
        /// </summary>
        private static void RunInUserManagementMode()
        {
            // A first start on a new machine, installed in the user-management mode.
            Environment.SetEnvironmentVariable("ZENNOLIN_COMMON_APPDATA", Path.Combine(Path.GetTempPath(), "ZennoLinUserMgt" + Guid.NewGuid().ToString("N")));
            new ApplicationModeUpgrader(new System.Collections.Generic.List<string> { "Install", Path.GetTempPath(), "UserManagement" }).ExecuteUpdate();
            log4net.Config.BasicConfigurator.Configure(new log4net.Appender.MemoryAppender());
            AppUtility.GetApplicationModeFromRegistry();
            ZennoLin.Utils.DatabaseUtils.CreateDatabaseConfigFile();
            ZennoLin.ZennoLin_Factory.AppDbContext.Database.Initialize(false);
            GalroTra_Factory.InitializeDBContext();

            IRole roles = GalroTra_Factory.NewRoleComponent();
            IPermission permissions = GalroTra_Factory.NewPermissionComponent();
            var role = new Role { Name = "Operator", Description = "d", Enabled = true };
            role.Permissions.Add(permissions.SelectPermission(CTG_PermissionId.Account));
            roles.NewRole(role);
            var edit = new Role { Id = role.Id, Name = role.Name, Description = "d", Enabled = true };
            edit.Permissions.Add(permissions.SelectPermission(CTG_PermissionId.Setting));
            // A new test instance runs the constructor's context set-up and gives access to
            // NewUser.
            var user = new UserManagementTests().NewUser("Secret1!", roles.ModifyRole(edit));
            // This mode's manager keeps the user-management entries only.
            var system = TelviVel.TelviVel_Factory.CreateAuditTrailLog(TelviVel.EnumOperateID.System_ModifyChannelGain);
            TelviVel.TelviVel_Factory.AuditTrailManage.AddAuditTrailLog(system);

            using (var reports = ZennoLin.Repositories.RepositoryFactory.CreateAuditTrailReportRepository())
            {
                var records = reports.SearchUserManagementTrailReportAsync(new ZennoLin.Repositories.AuditTrailReports.UserManagementAuditReportSearchCriteria(DateTime.UtcNow.AddHours(-1), DateTime.UtcNow.AddHours(1))).Result.Records;
                // Both the user creation and the role's permission change are recorded.
                Assert.Contains(records, r => r.OperationId == (int)TelviVel.EnumOperateID.UserManagement_CreateUser && r.CommonData.Contains(user.GetName()));
                Assert.Contains(records, r => r.OperationId == (int)TelviVel.EnumOperateID.UserManagement_ModifyRolePermission);
                // No system entry is stored in this mode.
                Assert.Empty(reports.SearchSystemTrailReportAsync(new ZennoLin.Repositories.AuditTrailReports.SystemAuditReportSearchCriteria(DateTime.UtcNow.AddHours(-1), DateTime.UtcNow.AddHours(1))).Result.Records);
            }
        }

        [Fact]
        public void UserManagementModeRecordsUserManagementChangesOnly()
        {
            // Saved so the main domain's data folder can be restored after the run.
            var dataFolder = Environment.GetEnvironmentVariable("ZENNOLIN_COMMON_APPDATA");
            try
            {
                DatabaseFixture.InNewDomain(RunInUserManagementMode);
            }
            finally
            {
                Environment.SetEnvironmentVariable("ZENNOLIN_COMMON_APPDATA", dataFolder);
                // Reinstalls CFR mode so later tests run in it.
                new ApplicationModeUpgrader(new System.Collections.Generic.List<string> { "Install", Path.GetTempPath(), "CFR" }).ExecuteUpdate();
            }
        }

        [Fact]
        public void PermissionsAndTheirFeaturesAreListed()
        {
            var all = GalroTra_Factory.NewPermissionComponent().ListPermissions();
            // One permission exists for each CTG_PermissionId value.
            Assert.Equal(Enum.GetValues(typeof(CTG_PermissionId)).Length, all.Count);
            // The Account permission carries exactly one feature, coded "Account".
            Assert.Equal("Account", all.Single(p => p.Id == (long)CTG_PermissionId.Account).Functions.Single().Code);
        }

        [Fact]
        public void AuthorityFollowsTheSignedInUsersRoles()
        {
            var role = new Role { Name = "Viewer" + Guid.NewGuid().ToString("N"), Enabled = true };
            role.Permissions.Add(GalroTra_Factory.NewPermissionComponent().SelectPermission(CTG_PermissionId.OperationLog));
            GalroTra_Factory.NewRoleComponent().NewRole(role);
            var user = NewUser("Secret1!", role);
            Assert.Equal(ELoginResult.Successful, _session.SignIn(user, "Secret1!"));
            // The authority follows whoever is signed in.
            IAuthority authority = GalroTra_Factory.NewAuthorityComponent();
            Assert.True(authority.HasPermission(CTG_PermissionId.OperationLog));
            Assert.False(authority.HasPermission(CTG_PermissionId.UserManagement));
            // The string form checks the same permission by name; UserManagement is not held by
            // the role.
            Assert.True(authority.GetOperationPermission("OperationLog", "OperationLog"));
            Assert.False(authority.GetOperationPermission("UserManagement", "UserManagement"));
            _session.LogOff();
            // After log-off, nothing is allowed.
            Assert.False(authority.HasPermission(CTG_PermissionId.OperationLog));
        }

        [Fact]
        public void LoginHistoryForgetsAUser()
        {
            // The history file is read from the current directory; the test writes it here and
            // deletes it in finally.
            File.WriteAllText(RecentLoginsFile, "<Items>\n<Item0>Admin</Item0>\n<Item1>Bob</Item1>\n</Items>");
            try
            {
                // "ADMIN" removes "Admin", so names match ignoring case, and the remaining items
                // are renumbered from Item0.
                GalroTra_Factory.NewLoginHistoryComponent().Remove("ADMIN");
                string text = File.ReadAllText(RecentLoginsFile);
                Assert.Contains("<Item0>Bob</Item0>", text);
                Assert.DoesNotContain("Admin", text);
            }
            finally { File.Delete(RecentLoginsFile); }
        }

        [Fact]
        public void LoginHistoryKeepsAFileItCouldNotReadToTheEnd()
        {
            // The Item1 element is closed as Item2, so the file cannot be read to its end.
            string damaged = "<Items>\n<Item0>Admin</Item0>\n<Item1>Bob</Item2>\n<Item3>Carol</Item3>\n</Items>";
            File.WriteAllText(RecentLoginsFile, damaged);
            try
            {
                GalroTra_Factory.NewLoginHistoryComponent().Remove("Admin");
                // The file is left exactly as written.
                Assert.Equal(damaged, File.ReadAllText(RecentLoginsFile));
            }
            finally { File.Delete(RecentLoginsFile); }
        }

        private const string RecentLoginsFile = "RecentLogins.xml";

        [Fact]
        public void AccountPolicyIsSavedAndLoaded()
        {
            ChangePolicy(s => { s.AppInactivityTime = 42; s.UseAppLock = false; }, () =>
            {
                // Reload reads the setting back from storage.
                _policy.Reload();
                var loaded = _policy.GetAccountPolicySetting();
                Assert.Equal(42, loaded.AppInactivityTime);
                Assert.False(loaded.UseAppLock);
                // Fields left unset keep their defaults, here three failed sign-ins before a lock.
                Assert.Equal(3, loaded.AccountLockLockConditionFailedTimes);
            });
        }
    }
}
