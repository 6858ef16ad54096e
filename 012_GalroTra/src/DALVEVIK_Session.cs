/*
 * Signs users in and out and enforces an account lockout policy read from the user-management
 * settings. A sign-in first checks the enabled flag, then any existing lock with an optional timed
 * unlock, then the password. It records a login log entry, may lock the account after repeated
 * failures, prunes old log entries, saves all of these changes together and writes audit entries.
 * A second entry point checks the password without logging or counting failures. A successful
 * sign-in stores the user as the session's current login user.
 */
using System;
using System.Linq;
using CTG_Entities;
using SyneTia;
using ZennoLin.Internal.DbContxt;
using GalmeLin;
using CTG_Entities.Extensions;
using System.Data.Entity;
using CTG_Entities.Constants;

namespace GalroTra
{
    internal class DALVEVIK_Session : ISession
    {
        #region Fields

        private readonly AppDbContext m_context;

        #endregion

        #region Constructors & destructor

        public DALVEVIK_Session(AppDbContext context)
        {
            this.m_context = context;
        }

        #endregion

        #region Public properties

        public AppDbContext Context
        {
            get
            {
                return m_context;
            }
        }

        #endregion

        #region ISession Members
        /// <summary>
        /// Returns before any log or audit entry is written when the account is disabled or still
        /// locked.
        /// </summary>
        public ELoginResult SignIn(User user, string password)
        {
            DateTime now = DateTime.UtcNow;

            if(!user.Enabled)
            {
                return ELoginResult.AccountDisabled;
            }

            UserManagementSystemSetting mgtSetting =
                GalmeLin_Factory.NewUserManagementSystemSettingComponent().GetAccountPolicySetting();

            if (mgtSetting.AccountLockEnabled)
            {
                if (user.Locked)
                {
                    if (mgtSetting.UseAccountLockUnlockTime)
                    {
                        // A lock that has outlived the configured unlock time is lifted here, and
                        // the attempt continues to the password check.
                        if (!UnlockUser(user, now))
                        {
                            return ELoginResult.AccountLocked;
                        }
                    }
                    else
                    {
                        return ELoginResult.AccountLocked;
                    }
                }
            }

            // The password check uses a user component built on the factory's shared context.
            GalroTra.DALVEVIK_User userCtrl = new DALVEVIK_User(GalroTra_Factory.AppDbContext);
            bool bMatched = userCtrl.PasswordMatch(user, password);

            LoginLog log = new LoginLog() { UserId = user.UserId, UtcLogTime = now };
            ELoginResult result = ELoginResult.Successful;
            if (bMatched)
            {
                SignInSuccessfully(user, now);
                log.Result = ELoginLogResult.Successful;
            }
            else
            {
                result = ELoginResult.UserNameOrPasswordInvalid;

                // LockUser sees only earlier log entries, because this attempt's entry is added
                // afterwards. When LockUser locks the account, the caller gets AccountLocked
                // instead of an invalid-password result.
                if (mgtSetting.AccountLockEnabled)
                {
                    if (user.Locked)
                    {
                        log.Result = ELoginLogResult.UserNameOrPasswordInvalid;
                    }
                    else if(LockUser(user, now))
                    {
                        log.Result = ELoginLogResult.UserLocked;

                        result = ELoginResult.AccountLocked;
                    }
                    else
                    {
                        log.Result = ELoginLogResult.UserNameOrPasswordInvalid;
                    }
                }
                else
                {
                    log.Result = ELoginLogResult.UserNameOrPasswordInvalid;
                }
            }

            // The new log entry, the pruning and any change to the user's lock state or last login
            // time are all committed by the single SaveChanges below.
            Context.LoginLogs.Add(log);

            RemoveOutOfDateLoginLogRecords(user);

            Context.SaveChanges();
            
            switch (log.Result)
            { 
                case ELoginLogResult.Successful:
                    UserManagementAuditLogger.AddLoginSucceededAuditLog();
                    break;
                case ELoginLogResult.UserNameOrPasswordInvalid:
                    UserManagementAuditLogger.AddLoginFailedAuditLog(user);
                    break;
                // No audit entry is written here, because LockUser has already written the lock
                // entry.
                case ELoginLogResult.UserLocked:
                    break;
                default:
                    break;
            }            

            return result;
        }

        /// <summary>
        /// The method is used for sign in while the lock policy is not applied to the user.
        /// </summary>
        /// <param name="user"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public ELoginResult LoginWithoutLockPolicy(User user, string password)
        {
            // Unlike SignIn, this never locks an account, writes no login log or audit entry and
            // does not set the current login user. An existing lock is still honoured, and an
            // automatic unlock only changes the user entity, because nothing here calls
            // SaveChanges.
            if (!user.Enabled)
            {
                return ELoginResult.AccountDisabled;
            }

            if (user.Locked)
            {
                UserManagementSystemSetting mgtSetting =
                    GalmeLin_Factory.NewUserManagementSystemSettingComponent().GetAccountPolicySetting();

                if (mgtSetting.UseAccountLockUnlockTime)
                {
                    DateTime now = DateTime.UtcNow;
                    if (!UnlockUser(user, now))
                    {
                        return ELoginResult.AccountLocked;
                    }
                }
                else
                {
                    return ELoginResult.AccountLocked;
                }
            }

            GalroTra.DALVEVIK_User userCtrl = new DALVEVIK_User(GalroTra_Factory.AppDbContext);
            bool bMatched = userCtrl.PasswordMatch(user, password);

            ELoginResult result = ELoginResult.Successful;
            if (!bMatched)
            {
                result = ELoginResult.UserNameOrPasswordInvalid;
            }

            return result;
        }

        private void RemoveOutOfDateLoginLogRecords(User user)
        {
            DateTime now = DateTime.UtcNow;
            // Entries older than 24 hours are deleted, so failures from earlier days never count
            // toward a later lock.
            DateTime startTimeThreshold = now.AddDays(-1);
            var expireLogRecords = from loginLog in user.LoginLogs
                                   where loginLog.UtcLogTime < startTimeThreshold
                                   orderby loginLog.Id
                                   select loginLog;
            Context.LoginLogs.RemoveRange(expireLogRecords);
        }

        private bool UnlockUser(User user, DateTime loginTime)
        {
            UserManagementSystemSetting mgtSetting =
                GalmeLin_Factory.NewUserManagementSystemSettingComponent().GetAccountPolicySetting();

            // The comparison is strict: with a lock at 10:00 and a 30-minute unlock time, an
            // attempt at 10:30 stays locked and one at 10:31 unlocks. Resetting
            // UtcLockOrUnlockTime also starts a fresh failure window for LockUser.
            if (user.UtcLockOrUnlockTime.AddMinutes(mgtSetting.AccountLockUnlockTime) < loginTime)
            {
                user.Locked = false;
                user.UtcLockOrUnlockTime = loginTime;
                return true;
            }

            return false;
        }

        private bool LockUser(User user, DateTime loginTime)
        {

            UserManagementSystemSetting mgtSetting =
                GalmeLin_Factory.NewUserManagementSystemSettingComponent().GetAccountPolicySetting();   
            DateTime startTime = loginTime.AddMinutes(-mgtSetting.AccountLockLockConditionTime);
            // The current failure is the last one needed, so only the threshold minus one earlier
            // entries are examined.
            int nextTimeFailedThreshold = mgtSetting.AccountLockLockConditionFailedTimes - 1;

            // Only entries inside the condition window and after the last lock or unlock count,
            // newest first.
            var failedLogs = (from loginLog in user.LoginLogs
                                where loginLog.UtcLogTime >= startTime && loginLog.UtcLogTime > user.UtcLockOrUnlockTime
                                orderby loginLog.Id descending
                                select loginLog).Take(nextTimeFailedThreshold);

            // With 3 allowed failures in 10 minutes, the two newest qualifying entries are taken.
            // Fewer than two means no lock, and both must be invalid-password failures, so a
            // success in between breaks the streak. A setting of 1 gives a threshold of 0, so the
            // first failure locks the account.
            if (failedLogs.Count() < nextTimeFailedThreshold)
            {
                return false;
            }

            if (failedLogs.Where(failedLog => failedLog.Result == ELoginLogResult.UserNameOrPasswordInvalid).Count() == nextTimeFailedThreshold)
            {
                user.Locked = true;
                user.UtcLockOrUnlockTime = loginTime;

                UserManagementAuditLogger.AddLockUserAuditLog(user);

                return true;
            }

            return false;
        }

        private void SignInSuccessfully(User user, DateTime now)
        {
            UserSession.CurrentLoginUser = user;            

            user.UtcLastLoginTime = now;
        }
        
        public void LogOff()
        {
            // When UserSession reports IsAPIModeNULLUser, logging off does nothing. Otherwise the
            // audit entry is written while the user is still current, and then the user is
            // cleared.
            if (!UserSession.IsAPIModeNULLUser)
            {
                UserManagementAuditLogger.AddLogoutAuditLog();
                UserSession.CurrentLoginUser = null;
            }
        }
        #endregion
    }
}
