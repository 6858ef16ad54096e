/*
 * Reads and updates user accounts on a given context, mixing LINQ over the Users set with raw SQL
 * on the User, UserRole and UserManagementAuditHistory tables. Lookup by name loads every user and
 * compares names in memory, and ValidateUserAccount builds on it with status and password checks.
 * Questions about the current session are answered from the static UserSession, not the database.
 * Lookups return null when no user matches.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using ZennoLin.Internal.DbContxt;
using CTG_Entities;
using CTG_Entities.Extensions;

namespace ZennoLin.Repositories.UserMgt.Internal.DbAccessor
{
    internal class UserDbAccessor
    {
        public UserDbAccessor(AppDbContext dbContext)
        {
            _DbContext = dbContext;
        }

        /// <summary>
        /// Validates a user account by the UserName and password
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public ValidateUserAccountResult ValidateUserAccount(string userName,string passWord)
        {
            // A whitespace-only name is rejected, but for the password only null is; an empty
            // password goes on to the password check.
            if ((userName == null) || (userName.Trim().Length == 0)
                || (passWord == null))
            {
                return ValidateUserAccountResult.UserNameOrPasswordInvalid;
            }

            User user = SearchUserByUserName(userName);
            if (user == null)
            {
                return ValidateUserAccountResult.UserNameOrPasswordInvalid;
            }

            // The checks run in a fixed order: unknown user, disabled, locked, then password. A
            // disabled account therefore reports AccountDisabled before its password is looked at.
            if (user.Enabled == false)
            {
                return ValidateUserAccountResult.AccountDisabled;
            }

            if (user.Locked == true)
            {
                return ValidateUserAccountResult.AccountLocked;
            }

            if (!UserPasswordValidator.IsValidPassword(user, passWord))
            {
                return ValidateUserAccountResult.UserNameOrPasswordInvalid;
            }

            return ValidateUserAccountResult.Successful;
        }

        /// <summary>
        /// Returns null for a blank name or one that matches no user, otherwise the user's
        /// GetDisplayName.
        /// </summary>
        public string GetUserDisplayNameOf(string userName)
        {
            if (String.IsNullOrWhiteSpace(userName))
            {
                return null;
            }

            User user = SearchUserByUserName(userName);
            if (user != null)
            {
                return user.GetDisplayName();
            }
            return null;
        }

        public string GetCurrentLoginUserName()
        {
            if (UserSession.CurrentLoginUser == null)
            {
                return null;
            }

            return UserSession.CurrentLoginUser != null ? UserSession.CurrentLoginUser.GetName() : null;
        }

        public List<User> GetAllUsers()
        {
            // AsNoTracking keeps the returned users out of the context's change tracking, so
            // editing them has no effect on a later SaveChanges.
            return _DbContext.Users.AsNoTracking().ToList();
        }

        public User GetUserById(long userId)
        {
            return SearchUserById(userId);                       
        }

        public bool HasUserSignedIn(long userId)
        {
            // Counts this user's audit rows that carry the fixed operation code 2000006. userId is
            // a long, so formatting it into the SQL inserts only a number.
            var sql = string.Format(@"SELECT COUNT(Id) FROM [{0}]" +
                @"WHERE [UserId]={1} AND [Operation]={2}", "UserManagementAuditHistory", userId, 2000006);

            return _DbContext.Database.SqlQuery<Int64>(sql).First() > 0;
        }

        public bool HasRoleBeenAssigned(long roleId)
        {
            // True when at least one UserRole row links any user to this role.
            var sql = string.Format(@"SELECT COUNT(UserId) FROM [UserRole] WHERE [RoleId]={0}", roleId);

            return _DbContext.Database.SqlQuery<long>(sql).First() > 0;
        }

        internal User SearchUserByUserName(string userName)
        {
            // currently we can not use the db query to search user by userName, because the userName not, and 
            // can not saved in db.

            var list = _DbContext.Users.ToList();

            // Names are compared through GetName with ordinal, case-insensitive matching, so
            // "ADMIN" finds "admin". The first match in list order wins, and every user row is
            // loaded on each call.
            foreach(var u in list)
            {
                if (string.Equals(userName, u.GetName(), StringComparison.OrdinalIgnoreCase))
                {
                    return u;
                }
            }

            return null;
        }

        private User SearchUserById(long userId)
        {
            // The id is bound as a parameter; the first returned row is used, and an empty result
            // gives null.
            string sql = "SELECT * FROM [User] WHERE [UserId] = @userId;";

            var paramters = new SQLiteParameter[] {
                new SQLiteParameter("@userId"){Value = userId}
            };

            var list = _DbContext.Database.SqlQuery<User>(sql, paramters).ToList();

            if (!list.Any())
            {
                return null;
            }
            else
            {
                return list[0];
            }
        }

        public bool HasCurrentUserSigned()
        {
            // Answered from the static session state, not the database.
            return UserSession.CurrentUserSignatrue;
        }

        public User GetBuiltinAdminUser()
        {
            // Only an enabled built-in user qualifies. With none, null is returned; with several,
            // the first row the query returns.
            string sql = "SELECT * FROM [User] WHERE [Builtin] = 1 and [Enabled] = 1;";

            var list = _DbContext.Database.SqlQuery<User>(sql).ToList();

            if (!list.Any())
            {
                return null;
            }
            else
            {
                return list[0];
            }
        }

        public void UpdateCredential(long userId, string credentialString)
        {
            // If no row has this UserId, the command changes nothing and raises no error, since
            // the affected-row count is ignored.
            string sql = @"UPDATE [User] 
                            SET [Credential] = @newCredential
                        WHERE [UserId] = @userId;";

            var paramters = new []
            {
                new SQLiteParameter("@userId"){Value = userId},
                new SQLiteParameter("@newCredential"){Value = credentialString},
            };

            _DbContext.Database.ExecuteSqlCommand(sql, paramters);
        }

        private readonly AppDbContext _DbContext;
    }
}
