/*
 * Extension methods on User that gather permissions from its roles and read or write Name and
 * DisplayName through CryptoStringHelper. The stored properties hold encrypted text, so callers
 * use these methods to get or set plain text.
 */
using System.Collections.Generic;
using CommonDefinition;

namespace CTG_Entities.Extensions
{
    public static class UserEx
    {
        public static List<Permission> GetPermissions(this User user)
        {
            List<Permission> results = new List<Permission>();

            // A null user gives an empty list; permissions shared by several roles appear once per
            // role, because AddRange does not remove duplicates.
            if (user != null)
            {
                foreach (var role in user.Roles)
                {
                    results.AddRange(role.Permissions);
                }
            }

            return results;
        }

        public static string GetDisplayName(this User user)
        {
            // The API-mode placeholder user gets its DisplayName as plain "NULL" from
            // UserSession.CreateAPIModeNULLUser, so it is returned without decryption.
            if (UserSession.IsAPIModeNULLUser)
            {
                return user.DisplayName;
            }
            return CryptoStringHelper.DecryptString(user.DisplayName);
        }

        public static string GetName(this User user)
        {
            return CryptoStringHelper.DecryptString(user.Name);
        }

        public static void SetName(this User user, string plainText)
        {
            user.Name = CryptoStringHelper.EncryptString(plainText);
        }

        public static void SetDisplayName(this User user, string plainText)
        {
            user.DisplayName = CryptoStringHelper.EncryptString(plainText);
        }
    }
}
