namespace CTG_Entities.Authority
{
    /// <summary>
    /// This class describe the simpleton pattern to authority control.
    /// </summary>
    public class AuthorityController
    {
        /// <summary>
        /// A simpleton of authority control.
        /// </summary>
        private static AuthorityController m_instance = new AuthorityController();

        /// <summary>
        /// Gets a object of authority control to set and get permissions.
        /// </summary>
        public static AuthorityController DefaultAuthority
        {
            get
            {
                return AuthorityController.m_instance;
            }
        }

        /// <summary>
        /// Initializes the authority control that consists of the authority classes.
        /// </summary>
        private AuthorityController()
        {
            UserManagement = new UserManagementAuthority();
            Session = new SessionAuthority();
            SystemAuthority = new SystemAuthority();
        }

        /// <summary>
        /// An instance to control the session.
        /// </summary>
        public SessionAuthority Session { get; set; }

        /// <summary>
        /// An instance to control the user management.
        /// </summary>
        public UserManagementAuthority UserManagement { get; set; }

        /// <summary>
        /// An instance to control the system.
        /// </summary>
        public SystemAuthority SystemAuthority { get; set; }
    }
}
