using System.Collections.Generic;

using CTG_Entities;

namespace ZennoLin.Repositories.UserMgt.Internal
{
    /// <summary>
    /// The purpose of this class is to be the NULL implementation of
    /// <see cref="IUserRepository"/>.
    /// </summary>
    /// <since>17.0.0.0</since>
    internal class NullUserRepository : IUserRepository
    {
        /// <summary>
        /// Does nothing.
        /// </summary>
        /// <since>17.0.0.0</since>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns ValidateUserAccountResult.Unknown.
        /// </summary>
        /// <param name="userName">Ignored</param>
        /// <param name="passWord">Ignored</param>
        /// <returns>ValidateUserAccountResult.Unknown.</returns>
        /// <since>17.0.0.0</since>
        public ValidateUserAccountResult ValidateUserAccount(string userName, string passWord)
        {
            return ValidateUserAccountResult.Unknown;
        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        /// <param name="userName">Ignored</param>
        /// <returns>An empty string.</returns>
        /// <since>17.0.0.0</since>
        public string GetUserDisplayNameOf(string userName)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns an empty string.
        /// </summary>
        /// <returns>An empty string.</returns>
        /// <since>22.2.0.0</since>
        public string GetCurrentLoginUserName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns an empty list.
        /// </summary>
        /// <returns>An empty list..</returns>
        /// <since>17.0.0.0</since>
        public List<User> GetAllUsers()
        {
            return new List<User>();
        }

        /// <summary>
        /// Returns null.
        /// </summary>
        /// <param name="userId">Ignored</param>
        /// <returns>null</returns>
        /// <since>17.0.0.0</since>
        public User GetUserById(long userId)
        {
            return null;
        }

        /// <summary>
        /// Returns false.
        /// </summary>
        /// <param name="userId">Ignored</param>
        /// <returns>false.</returns>
        /// <since>17.0.0.0</since>
        public bool HasUserSignedIn(long userId)
        {
            return false;
        }

        /// <summary>
        /// Returns false.
        /// </summary>
        /// <param name="roleId">Ignored</param>
        /// <returns>false.</returns>
        /// <since>17.0.0.0</since>
        public bool IsRoleAssigned(long roleId)
        {
            return false;
        }

        /// <summary>
        /// Always returns true.
        /// This method should only be invoked when the database is under CFR mode;
        /// If the testing code was run on the non-CFR environment, and WindowsUserIdentitynull was
        /// returned by the upper layer call <see cref="DALVEVIK_Service.Security.AuthenticationService.CurrentLoginSession"/>,
        /// then the authentication business logic would have blocked the call chain.
        /// Thus, the call to this method may not reach this line of code if the call was
        /// initiated by the upper layer components.
        /// It may be possible the database call is initiated by other components.
        /// To reduce the complexity in testing the authentication service, the value true
        /// is returned for any calls.
        /// </summary>
        /// <returns>true</returns>
        public bool HasCurrentUserSigned()
        {
            return true;
        }

        /// <summary>
        /// Returns null.
        /// </summary>
        /// <returns>null</returns>
        /// <since>17.0.0</since>
        public User GetBuiltinAdminUser()
        {
            return null;
        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        /// <param name="userId">Ignored</param>
        /// <param name="credentialString">Ignored</param>
        /// <since>17.0.0</since>
        public void UpdateCredential(long userId, string credentialString)
        {
        }
    }
}
