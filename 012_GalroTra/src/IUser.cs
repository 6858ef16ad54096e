using System;
using System.Collections.Generic;

namespace GalroTra
{
    public interface IUser
    {
        /// <summary>
        /// Judge whether the user's password is expired or not.
        /// </summary>
        /// <returns>if it is expired, return true, otherwise return false.</returns>
        bool PasswordExpire(CTG_Entities.User user);

        /// <summary>
        /// how many days left of the password's life. It is a negative number if the password has expired.
        /// </summary>
        /// <returns>the days left of the password's life</returns>
        int PasswordExpireDaysLeft(CTG_Entities.User user);

        /// <summary>
        /// determine whether password will expire in the near future
        /// </summary>
        /// <returns>true if password expires in the near future, otherwise false</returns>
        bool PasswordWillExpire(CTG_Entities.User user);

        /// <summary>
        /// Judge whether the userName already used by someone else.
        /// And it lets you can distinguish the userName between your changing after.
        /// </summary>
        /// <param name="userName">check userName</param>
        /// <param name="userId">the User's id whose userName you modified</param>
        /// <returns>If it is already in database, return ture, otherwise return false.</returns>
        bool UserNameExist(string userName, long userId);

        /// <summary>
        /// Check user name, if it has in database, this function will return true, otherwise return false.
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        bool UserNameExist(string userName);

        /// <summary>
        /// change the password
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="newPassword"></param>
        /// <param name="passwordChanged"></param>
        void ChangePassword(long userId, string newPassword, bool passwordChanged = true);

        /// <summary>
        /// check whether the user's password has been used before.
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="newPassword"></param>
        /// <returns>If it has been used before, return true, otherwise return false.</returns>
        bool PasswordUsed(long userId, string newPassword);

        /// <summary>
        /// To check whether user has signed in application on other PC.
        /// </summary>
        /// <param name="userId">the user's id to be checked.</param>
        /// <returns>if the user has signed in application, it will return true, otherwise, return false.</returns>
        bool HasUserSignIn(long userId);

        /// <summary>
        /// list all users.
        /// </summary>
        /// <returns>a List of Users.</returns>
        List<CTG_Entities.User> ListUsers();

        void ModifyUser(CTG_Entities.User user);

        void NewUser(CTG_Entities.User user);

        bool PasswordMatch(CTG_Entities.User user, String password);

        void RemoveUser(long userId);

        /// <summary>
        /// Unlock the input user account.
        /// </summary>
        /// <param name="userId"></param>
        void Unlock(long userId);

        string ResetPassword(long userId);

        /// <summary>
        /// Get a user according to the user's name.
        /// </summary>
        /// <param name="userName">the name of user you wanted to get.</param>
        /// <returns>If get a user, called Model, otherwise return null.</returns>
        CTG_Entities.User SelectUser(string userName);

        /// <summary>
        /// Get a user according to the user's id.
        /// </summary>
        /// <param name="userId">the id of user you wanted to get</param>
        /// <returns>If get a user,called Model, otherwise return null</returns>
        CTG_Entities.User SelectUser(long userId);

        int GetRemaingDaysOfMinmumPasswordAge(CTG_Entities.User user);
    }
}
