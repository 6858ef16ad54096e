/*
 * Implements IUser's user account operations on one injected database context: creating, editing,
 * removing and unlocking users, checking, changing and resetting passwords, and password age and
 * expiry queries. Each policy-based method fetches the account policy setting fresh from the
 * settings factory. Writing methods change tracked entities, then call SaveChanges on the shared
 * context; most audit entries are written after that save, so a save that throws leaves them
 * unwritten. Passwords are stored as salted SHA-256 hashes from DALVEVIK_SaltedHash, and each
 * change moves the previous hash into the password history that PasswordUsed searches.
 */
using CTG_Entities.Extensions;
using GalroTra.Utilities;
using SyneTia;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalroTra
{
    /// <summary>
    /// Every query and save goes through the context passed to the constructor, and the class never
    /// disposes it, so the caller owns its lifetime.
    /// </summary>
    class DALVEVIK_User : IUser
    {
        #region Constructor

        private readonly ZennoLin.Internal.DbContxt.AppDbContext _AppDbContext;

        public DALVEVIK_User(ZennoLin.Internal.DbContxt.AppDbContext context)
        {
            _AppDbContext = context;
        }

        #endregion

        #region Private property and method

        private ZennoLin.Internal.DbContxt.AppDbContext Context
        {
            get { return _AppDbContext; }
        }

        #endregion

        #region IUser Members

        /// <summary>
        /// Returns false at once when expiry is disabled by policy. Otherwise a stored
        /// PasswordExpired flag wins, and it stays set until ChangePassword clears it. Failing
        /// that, the age is judged from the passed user's last change time, not the database
        /// copy's. Example with MimaExpireAging 90 and a change on day D: D plus 89 is earlier than
        /// today from day D plus 90 on, so from that day the flag is set and saved, and true is
        /// returned.
        /// </summary>
        public bool PasswordExpire(CTG_Entities.User user)
        {
            UserManagementSystemSetting userManagementSystemSetting = GalmeLin.GalmeLin_Factory.NewUserManagementSystemSettingComponent().GetAccountPolicySetting();

            if (!userManagementSystemSetting.MimaExpireEnabled)
                return false;

            // Looked up by id so the flag is read from, and written to, the entity tracked by the
            // context, which the later SaveChanges persists.
            var userInDataBase = SelectUser(user.UserId);
            if (userInDataBase.PasswordExpired)
                return true;

            DateTime lastPasswordChangedTime = user.UtcLastPasswordChangedTime.ToLocalTime();
            // Time of day is dropped from both dates so the comparison counts whole local calendar
            // days.
            DateTime lastUpdatedDate = new DateTime(lastPasswordChangedTime.Year, lastPasswordChangedTime.Month, lastPasswordChangedTime.Day);
            DateTime currentTime = DateTime.Now;
            DateTime currentDate = new DateTime(currentTime.Year, currentTime.Month, currentTime.Day);

            if (lastUpdatedDate.AddDays(userManagementSystemSetting.MimaExpireAging-1) < currentDate)
            {
                userInDataBase.PasswordExpired = true;
                Context.SaveChanges();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Counts whole local days from today to the last change date plus MimaExpireAging, without
        /// checking whether expiry is enabled. With aging 90 and a change on day D, it returns 90
        /// on D, 0 on D plus 90 (the first day PasswordExpire returns true), and negative numbers
        /// after that.
        /// </summary>
        public int PasswordExpireDaysLeft(CTG_Entities.User user)
        {
            DateTime lastPasswordChangedTime = user.UtcLastPasswordChangedTime.ToLocalTime();
            //Check Detail, the last time is base on second, in order to calculate days left, we change it to the first second of the day.
            DateTime lastUpdatedDate = new DateTime(lastPasswordChangedTime.Year, lastPasswordChangedTime.Month, lastPasswordChangedTime.Day);
            DateTime currentTime = DateTime.Now;
            DateTime currentDate = new DateTime(currentTime.Year, currentTime.Month, currentTime.Day);
            UserManagementSystemSetting userManagementSystemSetting = GalmeLin.GalmeLin_Factory.NewUserManagementSystemSettingComponent().GetAccountPolicySetting();

            return lastUpdatedDate.AddDays(userManagementSystemSetting.MimaExpireAging).Subtract(currentDate).Days;
        }

        /// <summary>
        /// Uses the same whole-day arithmetic as PasswordExpire. With aging 90 and warning 10, D
        /// plus 79 is earlier than today from day D plus 80 on, when PasswordExpireDaysLeft returns
        /// 10. It stays true after expiry and ignores the stored PasswordExpired flag.
        /// </summary>
        public bool PasswordWillExpire(CTG_Entities.User user)
        {
            UserManagementSystemSetting userManagementSystemSetting = GalmeLin.GalmeLin_Factory.NewUserManagementSystemSettingComponent().GetAccountPolicySetting();
            if (!userManagementSystemSetting.MimaExpireEnabled)
                return false;

            DateTime lastPasswordChangedTime = user.UtcLastPasswordChangedTime.ToLocalTime();
            DateTime lastUpdatedDate = new DateTime(lastPasswordChangedTime.Year, lastPasswordChangedTime.Month, lastPasswordChangedTime.Day);
            DateTime currentTime = DateTime.Now;
            DateTime currentDate = new DateTime(currentTime.Year, currentTime.Month, currentTime.Day);

            if (lastUpdatedDate.AddDays(userManagementSystemSetting.MimaExpireAging - userManagementSystemSetting.MimaExpireAgingWarning-1) < currentDate)
                return true;
            else
                return false;
        }

        /// <summary>
        /// If there is a user whose user name is the same (ignoring case) as userName's in database when you modify it,
        /// then return true.
        /// </summary>
        /// <param name="userName">user name</param>
        /// <param name="userId">user id</param>
        /// <returns>true if the new user name already exists</returns>
        public bool UserNameExist(string userName, long userId)
        {
            CTG_Entities.Utilities.ArgumentValidation.CheckForEmptyString(userName, "userName");
            CTG_Entities.Utilities.ArgumentValidation.CheckNonNegative(userId, "userId");

            // Every user row is loaded and compared in memory through GetName, ignoring case. The
            // row with userId itself is skipped, so keeping one's own name, or changing only its
            // case, is not reported as a clash.
            foreach (CTG_Entities.User userInDatabase in Context.Users)
            {
                if (string.Equals(userName, userInDatabase.GetName(), StringComparison.OrdinalIgnoreCase) && userInDatabase.UserId != userId)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Check user name, if it has in database, this function will return true, otherwise return false.
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public bool UserNameExist(string userName)
        {
            CTG_Entities.Utilities.ArgumentValidation.CheckForEmptyString(userName, "userName");

            foreach(CTG_Entities.User userInDatabase in Context.Users)
            {
                if(string.Equals(userName, userInDatabase.GetName(), StringComparison.OrdinalIgnoreCase))
                    return true;
            }

            return false;
        }

        public void ModifyUser(CTG_Entities.User userModify)
        {
            CTG_Entities.Utilities.ArgumentValidation.CheckForNullReference(userModify, "userModify");

            CTG_Entities.User user = null;
            try
            {
                // First throws InvalidOperationException when no row matches, and callers get
                // RecordNotFoundException instead; ChangePassword, Unlock and RemoveUser use the
                // same pattern.
                user = (from a in Context.Users where a.UserId == userModify.UserId select a).First();
            }
            catch (InvalidOperationException)
            {
                throw new CTG_Entities.Exception.RecordNotFoundException();
            }

            // Old values are captured before anything is overwritten because the audit calls after
            // SaveChanges need both old and new values. The roles are copied into a separate list
            // for the same reason.
            string oldDisplayName = user.GetDisplayName();
            string oldUserName = user.GetName();
            bool oldEnabled = user.Enabled;
            List<CTG_Entities.Role> oldRoles = user.Roles.ToList();

            user.SetName(userModify.GetName());
            user.SetDisplayName(userModify.GetDisplayName());
            user.Enabled = userModify.Enabled;
            // The lock time is refreshed only when the lock state actually flips, and only a
            // change to locked writes an audit entry here, before the save.
            if (user.Locked != userModify.Locked)
            {
                user.Locked = userModify.Locked;
                user.UtcLockOrUnlockTime = DateTime.UtcNow;
                if (user.Locked)
                {
                    UserManagementAuditLogger.AddLockUserAuditLog(user);
                }
            }

            // Roles are matched with RoleComparer, not by reference. Each difference is
            // materialized with ToList before Remove or Add runs, so user.Roles is not changed
            // while Except still enumerates it. Example: stored A and B, requested B and C, so A
            // is removed, C is added and B is left alone.
            CTG_Entities.Comparer.RoleComparer comparer = new CTG_Entities.Comparer.RoleComparer();
            (user.Roles.Except(userModify.Roles, comparer)).ToList().ForEach(r => user.Roles.Remove(r));
            (userModify.Roles.Except(user.Roles, comparer)).ToList().ForEach(r => user.Roles.Add(r));

            // A supplied photo overwrites the bytes of an existing photo entity in place, or is
            // attached as a new entity. A null photo in userModify removes the stored one.
            if (userModify.UserPhoto != null)
            {
                if (user.UserPhoto != null)
                {
                    user.UserPhoto.Photo = userModify.UserPhoto.Photo;
                }
                else
                {
                    user.UserPhoto = userModify.UserPhoto;
                }
            }
            else
            {
                if (user.UserPhoto != null)
                {
                    user.UserPhoto = null;
                }
            }

            Context.SaveChanges();
            
            #region Record the user operation in database.
            UserManagementAuditLogger.AddModifyUserFieldAuditLog(TelviVel.EnumOperateID.UserManagement_ModifyUsername, user, oldUserName, userModify.GetName());
            UserManagementAuditLogger.AddModifyUserFieldAuditLog(TelviVel.EnumOperateID.UserManagement_ModifyUserFullName, user, oldDisplayName, userModify.GetDisplayName());
            UserManagementAuditLogger.AddModifyUserRoleAuditLog(user, oldRoles, userModify.Roles);
            UserManagementAuditLogger.AddModifyUserUsabilityAuditLog(user, oldEnabled, userModify.Enabled);
            #endregion
        }

        /// <summary>
        /// Overwrites the caller's status and timestamp fields with creation defaults, and saves
        /// Salt and SaltedHash as the caller set them. Because UtcLastPasswordChangedTime equals
        /// the creation time, expiry ageing counts from creation. Because PasswordChanged is false,
        /// GetRemaingDaysOfMinmumPasswordAge returns 0 for this first password.
        /// </summary>
        public void NewUser(CTG_Entities.User user)
        {
            CTG_Entities.Utilities.ArgumentValidation.CheckForNullReference(user, "user");
            DateTime currentTime = DateTime.UtcNow;
            user.PasswordExpired = false;
            user.PasswordChanged = false;
            user.Builtin = false;
            user.UtcCreationTime = currentTime;
            user.UtcLastLoginTime = null;
            user.UtcLockOrUnlockTime = currentTime; //It will be used to judge, how long the new user is locked.
            user.UtcLastPasswordChangedTime = currentTime;
            Context.Users.Add(user);
            Context.SaveChanges();

            #region Record the user operation in database.

            UserManagementAuditLogger.AddCreateUserAuditLog(user);
            #endregion
        }

        /// <summary>
        /// Hashes the candidate with the user's stored salt and compares the result byte by byte
        /// with the stored SaltedHash.
        /// </summary>
        public bool PasswordMatch(CTG_Entities.User user, string password)
        {
            CTG_Entities.Utilities.ArgumentValidation.CheckForNullReference(user, "user");
            CTG_Entities.Utilities.ArgumentValidation.CheckForEmptyString(password, "password");


            if (DALVEVIK_SaltedHash.SaltedHash256(password, user.Salt).SequenceEqual(user.SaltedHash))
                return true;
            else
                return false;
        }

        //this function is used for user to change password.
        public void ChangePassword(long userId, string newPassword, bool passwordChanged=true)
        {
            CTG_Entities.Utilities.ArgumentValidation.CheckNonNegative(userId, "userId");
            CTG_Entities.Utilities.ArgumentValidation.CheckForEmptyString(newPassword, "newPassword");

            // Each change gets a fresh salt. That is why PasswordUsed rehashes the candidate with
            // each history entry's own salt instead of comparing stored hashes directly.
            byte[] newSalt = DALVEVIK_SaltedHash.NewSalt(); //generate a new 64 bits salt
            byte[] newPasswordHashed = DALVEVIK_SaltedHash.SaltedHash256(newPassword, newSalt);

            CTG_Entities.User user = null;
            try
            {
                user = (from a in Context.Users where a.UserId == userId select a).First();
            }
            catch (InvalidOperationException)
            {
                throw new CTG_Entities.Exception.RecordNotFoundException();
            }

            DateTime utcNow = DateTime.UtcNow;

            // The outgoing salt and hash go into PasswordHistories before the user row is
            // overwritten. The single SaveChanges below commits the history row and the new
            // password together.
            CTG_Entities.PasswordHistory ph = new CTG_Entities.PasswordHistory();
            ph.Salt = user.Salt;
            ph.SaltedHash = user.SaltedHash;
            ph.UserId = userId;
            ph.UtcCreationTime = utcNow;

            Context.PasswordHistories.Add(ph);

            user.Salt = newSalt;
            user.SaltedHash = newPasswordHashed;
            // Clears the expired flag and the lock, so a changed or reset password also unlocks
            // the account; UtcLockOrUnlockTime is left as it was.
            user.PasswordExpired = false;
            user.PasswordChanged = passwordChanged; //To judge whether the new password is set by User self or Administrator.
            user.Locked = false;
            user.UtcLastPasswordChangedTime = DateTime.UtcNow;

            Context.SaveChanges();

            #region Record the user operation in database.
            // passwordChanged false is the path ResetPassword takes, so it logs a reset against
            // the user instead of a change.
            if (passwordChanged)
                UserManagementAuditLogger.AddChangePasswordAuditLog();
            else
                UserManagementAuditLogger.AddResetPasswordAuditLog(user);
            #endregion
        }

        //this function is used for user to change password.
        public bool PasswordUsed(long userId, string newPassword)
        {

            // When the policy keeps no history, the result is false before the arguments are even
            // validated.
            UserManagementSystemSetting accountPolicysetting = GalmeLin.GalmeLin_Factory.NewUserManagementSystemSettingComponent().GetAccountPolicySetting();

            if (!accountPolicysetting.MimaUseKeepHistory)
                return false;

            CTG_Entities.Utilities.ArgumentValidation.CheckNonNegative(userId, "userId");
            CTG_Entities.Utilities.ArgumentValidation.CheckForEmptyString(newPassword, "newPassword");

            var us = Context.Users.FirstOrDefault(u => u.UserId == userId);


            if (DALVEVIK_SaltedHash.SaltedHash256(newPassword, us.Salt).SequenceEqual(us.SaltedHash))
                return true;

            IOrderedQueryable<CTG_Entities.PasswordHistory> phs = Context.PasswordHistories.Where(ph => ph.UserId == userId).OrderByDescending(ph => ph.UtcCreationTime);

            // The count starts at 2 so that the current password, checked above, takes one of the
            // MimaKeepHistoryCount places. With a setting of 3, history entries are tested at
            // counts 2 and 3 and the loop stops at 4, so three passwords are compared in all. With
            // a setting of 1 or less, only the current password is compared.
            int count = 2;

            foreach (CTG_Entities.PasswordHistory ph in phs)
            {
                if (count > accountPolicysetting.MimaKeepHistoryCount)
                    break;
                else
                {
                    if (DALVEVIK_SaltedHash.SaltedHash256(newPassword, ph.Salt).SequenceEqual(ph.SaltedHash))
                        return true;
                    else
                        count++;
                }
            }

            return false;
        }

        /// <summary>
        /// Clears the lock and stamps the unlock time whatever the previous state was;
        /// PasswordExpired is left untouched.
        /// </summary>
        public void Unlock(long userId)
        {
            CTG_Entities.Utilities.ArgumentValidation.CheckNonNegative(userId, "userId");

            CTG_Entities.User user = null;
            try
            {
                user = (from a in Context.Users where a.UserId == userId select a).First();
            }
            catch (InvalidOperationException)
            {
                throw new CTG_Entities.Exception.RecordNotFoundException();
            }

            user.Locked = false;
            user.UtcLockOrUnlockTime = DateTime.UtcNow;

            Context.SaveChanges();

            #region Record the user operation in database.
            UserManagementAuditLogger.AddUnlockUserAuditLog(user);
            #endregion
        }

        /// <summary>
        /// Generates a password and stores it through ChangePassword with passwordChanged false. As
        /// a result PasswordChanged ends false, the lock and the expired flag are cleared, and a
        /// reset is logged. The returned plain text is the only copy, because the database keeps
        /// just its hash.
        /// </summary>
        public string ResetPassword(long userId)
        {
            CTG_Entities.Utilities.ArgumentValidation.CheckNonNegative(userId, "userId");

            string textPassword = GalroTra_Factory.GeneratePassword();
            ChangePassword(userId, textPassword, false);

            return textPassword;
        }

        /// <summary>
        /// Loads every user, then removes in memory any user named admin in any letter case.
        /// </summary>
        public List<CTG_Entities.User> ListUsers()
        {
            List<CTG_Entities.User> users = Context.Users.ToList();
            users.RemoveAll(user => user.GetName().Equals("admin", StringComparison.OrdinalIgnoreCase));
            return users;
        }

        /// <summary>
        /// Scans all users in memory for the first name match ignoring case, and returns null when
        /// none matches.
        /// </summary>
        public CTG_Entities.User SelectUser(string userName)
        {
            CTG_Entities.Utilities.ArgumentValidation.CheckForNullReference(userName, "userName");

            foreach (CTG_Entities.User userInDatabase in Context.Users)
            {
                if (string.Equals(userName, userInDatabase.GetName(), StringComparison.OrdinalIgnoreCase))
                    return userInDatabase;
            }

            return null;
        }

        /// <summary>
        /// Returns null for an unknown id rather than throwing, unlike the First lookups in the
        /// modifying methods.
        /// </summary>
        public CTG_Entities.User SelectUser(long userId)
        {
            CTG_Entities.Utilities.ArgumentValidation.CheckNonNegative(userId, "userId");

            CTG_Entities.User user = (from a in Context.Users where a.UserId == userId select a).FirstOrDefault();
            return user;
        }

        public void RemoveUser(long userId)
        {
            CTG_Entities.Utilities.ArgumentValidation.CheckNonNegative(userId, "userId");

            CTG_Entities.User user = null;
            try
            {
                user = (from a in Context.Users where a.UserId == userId select a).First();
            }
            catch (InvalidOperationException)
            {
                throw new CTG_Entities.Exception.RecordNotFoundException();
            }

            // The delete audit entry is written after the save, from the user object still held in
            // memory.
            Context.Users.Remove(user);
            Context.SaveChanges();

            #region Record the user operation in database.
            UserManagementAuditLogger.AddDeleteUserAuditLog(user);
            #endregion
        }



        /// <summary>
        /// To check whether user has signed in application on other PC.
        /// </summary>
        /// <param name="userId">the user's id to be checked.</param>
        /// <returns>if the user has signed in application, it will return true, otherwise, return false.</returns>
        public bool HasUserSignIn(long userId)
        {
            CTG_Entities.Utilities.ArgumentValidation.CheckNonNegative(userId, "userId");

            // An unknown id throws rather than returning false. The sign-in state itself comes
            // from a separate user repository that is created per call and disposed by the using
            // block.
            if (!Context.Users.Any(a => a.UserId == userId))
            {
                throw new CTG_Entities.Exception.RecordNotFoundException();
            }

            using (var repo1 = ZennoLin.Repositories.RepositoryFactory.CreateUserRepository())
            {
                return repo1.HasUserSignedIn(userId);
            }
        }

        /// <summary>
        /// Returns the days still to wait before the password may be changed again. It is zero when
        /// the policy sets no minimum age, or when the current password was set at creation or by a
        /// reset. With MimaMiniAge 1 and a change on day D, it returns 1 on D, 0 on D plus 1 and
        /// negative numbers later, so values of 0 or below mean a change is allowed.
        /// </summary>
        public int GetRemaingDaysOfMinmumPasswordAge(CTG_Entities.User user)
        {
            UserManagementSystemSetting userManagementSystemSetting = GalmeLin.GalmeLin_Factory.NewUserManagementSystemSettingComponent().GetAccountPolicySetting();
 
            if (!userManagementSystemSetting.MimaUseMiniAge)
                return 0;

            if (!user.PasswordChanged) //If the password has not changed by users.
                return 0;

            DateTime lastPasswordChangedTime = user.UtcLastPasswordChangedTime.ToLocalTime();
            DateTime lastUpdatedDate = new DateTime(lastPasswordChangedTime.Year, lastPasswordChangedTime.Month, lastPasswordChangedTime.Day);
            DateTime currentTime = DateTime.Now;
            DateTime currentDate = new DateTime(currentTime.Year, currentTime.Month, currentTime.Day);

            return lastUpdatedDate.AddDays(userManagementSystemSetting.MimaMiniAge).Subtract(currentDate).Days;
            
        }

        #endregion
    }
}
