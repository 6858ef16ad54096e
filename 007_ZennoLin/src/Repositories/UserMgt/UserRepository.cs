/*
 * Declares user account access: login validation, lookups by name or id, sign-in and role checks,
 * and credential updates.
 */
using System;
using System.Collections.Generic;
using ZennoLin.Internal.DbContxt;
using CTG_Entities;

namespace ZennoLin.Repositories.UserMgt
{
    public interface IUserRepository : IDisposable
    {
        ValidateUserAccountResult ValidateUserAccount(string userName, string password);

        string GetUserDisplayNameOf(string userName);

        string GetCurrentLoginUserName();

        List<User> GetAllUsers();

        User GetUserById(long userId);

        bool HasUserSignedIn(long userId);

        bool IsRoleAssigned(long roleId);

        bool HasCurrentUserSigned();
        User GetBuiltinAdminUser();
        void UpdateCredential(long userId, string credentialString);
    }

    /// <summary>
    /// Result of ValidateUserAccount; Unknown is 0, so an unset result never reads as Successful,
    /// which is 1.
    /// </summary>
    public enum ValidateUserAccountResult
    {
        Unknown = 0,
        Successful = 1,
        AccountDisabled = 2,
        AccountLocked = 3,
        UserNameOrPasswordInvalid = 4
    }
}
