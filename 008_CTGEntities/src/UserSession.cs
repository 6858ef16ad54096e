/*
 * Process-wide state for the logged-in user and that user's signature option, with every access
 * guarded by one shared lock. When no user is set, CurrentLoginUser falls back to an API-mode
 * placeholder user, which stays null until CreateAPIModeNULLUser runs. IsAPIModeNULLUser compares
 * against that placeholder, so other code can tell a real login from API mode.
 */
using CTG_Entities.Authority;

namespace CTG_Entities
{
    public static class UserSession
    {
        private static readonly object LockObject = new object();
        #region current login user
        private static User _currentLoginUser = null;

        public static void CreateAPIModeNULLUser()
        {
            // Each call replaces the placeholder with a new object, so any earlier reference to it
            // no longer matches IsAPIModeNULLUser. DisplayName is set as plain text, not
            // encrypted, and the UserId of long.MinValue keeps it apart from stored ids.
            _APIModeNULLUser = new CTG_Entities.User();
            _APIModeNULLUser.DisplayName = "NULL";
            _APIModeNULLUser.PasswordExpired = false;//To disable admin's need to change password in api mode
            _APIModeNULLUser.UserId = long.MinValue;
        }

        private static User _APIModeNULLUser = null;

        public static bool IsAPIModeNULLUser
        {
            get
            {
                // This is a reference comparison. With no user set and no placeholder created,
                // both sides are null, so it also returns true then.
                return CurrentLoginUser == _APIModeNULLUser;
            }
        }

        public static bool IsAPIMode { get; set; }

        public static User CurrentLoginUser
        {
            get
            {
                lock (LockObject)
                {
                    // Setting the user back to null makes the getter return the placeholder again.
                    if (_currentLoginUser != null)
                    {
                        return _currentLoginUser;
                    }
                    return _APIModeNULLUser;
                }
            }
            set
            {
                lock (LockObject)
                {
                    _currentLoginUser = value;
                }
            }
        }
        #endregion

        #region current user signature option

        /// <summary>
        /// true, show Dialogue
        /// </summary>
        private static bool m_currentUserSignatrue = false;

        /// <summary>
        /// Guarded by the same lock as the login user, so a read never sees a half-finished write.
        /// </summary>
        public static bool CurrentUserSignatrue
        {
            get
            {
                lock (LockObject)
                {
                    return m_currentUserSignatrue;
                }
            }
            set
            {
                lock (LockObject)
                {
                    m_currentUserSignatrue = value;
                }
            }
        }

        #endregion
    }
}
