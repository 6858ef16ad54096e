/*
 * Runs the user-management parts against the database an earlier example created, and prints each
 * result. The admin signs in and changes its password, and the password history is checked. An
 * Operator role and a new user holding it are then created. The new user is locked by repeated
 * wrong passwords and unlocked again. The account policy is saved and reloaded, and the
 * user-management audit records of the last hour are counted. The steps depend on their order: the
 * context is initialised before any component is made, and each sign-in is ended with LogOff
 * before the next account signs in.
 */
using System;
using System.IO;
using CTG_Entities;
using CTG_Entities.Constants;
using CTG_Entities.Extensions;
using CTG_Entities.Utilities;
using GalmeLin;
using GalroTra;
using GalroTra.Utilities;
using SyneTia;
using ZennoLin;
using ZennoLin.Utils;

namespace Example
{
    internal static class UserManagementExample
    {
        public static void Run()
        {
            // The rest of the program's start sequence, on the database the 007 example made.
            AppUtility.ApplicationMode = EnumApplicationMode.CFR;
            // The application mode is set first, and then the context is initialised; every
            // component below is taken from the factory only after this call.
            GalroTra_Factory.InitializeDBContext();

            IUser users = GalroTra_Factory.NewUserComponent();
            ISession session = GalroTra_Factory.NewSessionComponent();
            // SignIn takes the user object fetched by name rather than the name, so the account
            // must already exist in the database.
            User admin = users.SelectUser("Admin");
            Console.WriteLine("Admin signs in: " + session.SignIn(admin, "Admin"));
            // A random six-character suffix gives each run a password it has not set before, so
            // the history check on the next line is asked about a new value.
            string adminPassword = "Adm1n-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            Console.WriteLine("new Admin password used before: " + users.PasswordUsed(admin.UserId, adminPassword));
            users.ChangePassword(admin.UserId, adminPassword);
            // After the change, the replaced password is looked up in the history. The days left
            // are counted from the change just made.
            Console.WriteLine("old Admin password used before: " + users.PasswordUsed(admin.UserId, "Admin") + ", expires in " + users.PasswordExpireDaysLeft(admin) + " days");

            IRole roles = GalroTra_Factory.NewRoleComponent();
            var role = new Role { Name = "Operator", Description = "runs experiments", Enabled = true };
            // The permission is fetched from the permission component by its id rather than built
            // here, so the role refers to a stored permission.
            role.Permissions.Add(GalroTra_Factory.NewPermissionComponent().SelectPermission(CTG_PermissionId.Account));
            // The name check keeps a second run from adding a duplicate role. When the role
            // already exists, this new object is never stored, which is why the user's role is
            // looked up again by name below.
            if (!roles.RoleNameExist(role.Name))
            {
                roles.NewRole(role);
            }
            Console.WriteLine("roles: " + string.Join(", ", roles.ListRoles().ConvertAll(r => r.Name)));

            // The salt is made before the hash because the hash is computed from it. The user
            // keeps only the salt and the salted hash, not the password itself.
            var user = new User { Enabled = true, Salt = DALVEVIK_SaltedHash.NewSalt() };
            // A four-character random suffix gives each run a new user name.
            user.SetName("operator" + Guid.NewGuid().ToString("N").Substring(0, 4));
            user.SetDisplayName("Operator One");
            user.SaltedHash = DALVEVIK_SaltedHash.SaltedHash256("Start-123", user.Salt);
            user.Roles.Add(roles.ListRoles().Find(r => r.Name == role.Name));
            users.NewUser(user);
            Console.WriteLine("created user " + user.GetName() + " with role " + role.Name);
            session.LogOff();

            UserManagementSystemSetting policy = GalmeLin_Factory.NewUserManagementSystemSettingComponent().GetAccountPolicySetting();
            // The loop tries exactly the policy's number of failures. For example, with a limit of
            // 3 it makes three wrong attempts, so the right password on the next line is tried
            // once the account has reached that limit.
            for (int attempt = 1; attempt <= policy.AccountLockLockConditionFailedTimes; attempt++)
            {
                Console.WriteLine("wrong password, attempt " + attempt + ": " + session.SignIn(user, "wrong"));
            }
            Console.WriteLine("right password while locked: " + session.SignIn(user, "Start-123"));
            users.Unlock(user.UserId);
            Console.WriteLine("after unlock: " + session.SignIn(user, "Start-123") + ", may manage users: " +
                GalroTra_Factory.NewAuthorityComponent().HasPermission(CTG_PermissionId.UserManagement));
            session.LogOff();

            IUserManagementSystemSetting settings = GalmeLin_Factory.NewUserManagementSystemSettingComponent();
            Console.WriteLine("account policy: lock after " + policy.AccountLockLockConditionFailedTimes + " failures, password expires after " + policy.MimaExpireAging + " days");
            // The new settings object sets only the lock count. Reload then reads the settings
            // back, so the printed value comes from the stored settings and not from the object
            // passed in.
            settings.SetAccountPolicySetting(new UserManagementSystemSetting { AccountLockLockConditionFailedTimes = 5 });
            settings.Reload();
            Console.WriteLine("saved and reloaded: lock after " + settings.GetAccountPolicySetting().AccountLockLockConditionFailedTimes + " failures");

            TelviVel.TelviVel_Factory.AuditTrailManage.OnViewExperimentOperateLogImmediately();
            using (var reports = ZennoLin.Repositories.RepositoryFactory.CreateAuditTrailReportRepository())
            {
                // A window of one hour on either side of the current UTC time covers the records
                // this run wrote; .Result blocks until the asynchronous search ends.
                var criteria = new ZennoLin.Repositories.AuditTrailReports.UserManagementAuditReportSearchCriteria(DateTime.UtcNow.AddHours(-1), DateTime.UtcNow.AddHours(1));
                Console.WriteLine("user-management audit records: " + reports.SearchUserManagementTrailReportAsync(criteria).Result.Records.Count);
            }
        }
    }
}
