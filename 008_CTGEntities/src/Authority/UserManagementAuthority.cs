namespace CTG_Entities.Authority
{
    /// <summary>
    /// This is the authority class of user management to specify the user-management operation permission granted to current login user.
    /// </summary>
    public class UserManagementAuthority : AuthorityBase
    {
        /// <summary>
        /// Indicate if current login user has permission of view users.
        /// </summary>
        private bool m_viewUsers;
        /// <summary>
        /// Indicate if current login user has permission of add new user.
        /// </summary>
        private bool m_newUser;
        /// <summary>
        /// Indicate if current login user has permission of modivy a user.
        /// </summary>
        private bool m_modifyUser;
        /// <summary>
        /// Indicate if current login user has permission of delete a user.
        /// </summary>
        private bool m_deleteUser;
        /// <summary>
        /// Indicate if current login user has permission of reset user password.
        /// </summary>
        private bool m_resetUserPassword;

        /// <summary>
        /// Gets or Sets the method to set or get the permission for view user operation.
        /// </summary>
        public bool ViewUsers
        {
            get
            {
                return this.m_viewUsers;
            }
            set
            {
                if (value != this.m_viewUsers)
                {
                    this.m_viewUsers = value;
                    NotifyPropertyChanged(EPermission.ViewUsers);
                }
            }
        }

        /// <summary>
        /// Gets or Sets the method to set or get the permission for add new user operation.
        /// </summary>
        public bool NewUser
        {
            get
            {
                return this.m_newUser;
            }
            set
            {
                if (value != this.m_newUser)
                {
                    this.m_newUser = value;
                    NotifyPropertyChanged(EPermission.NewUser);
                }
            }
        }

        /// <summary>
        /// Gets or Sets the method to set or get the permission for modify user operation.
        /// </summary>
        public bool ModifyUser
        {
            get
            {
                return this.m_modifyUser;
            }
            set
            {
                if (value != this.m_modifyUser)
                {
                    this.m_modifyUser = value;
                    NotifyPropertyChanged(EPermission.ModifyUser);
                }
            }
        }

        /// <summary>
        /// Gets or Sets the method to set or get the permission for reset user password operation.
        /// </summary>
        public bool ResetUserPassword
        {
            get
            {
                return this.m_resetUserPassword;
            }
            set
            {
                if (value != this.m_resetUserPassword)
                {
                    this.m_resetUserPassword = value;
                    NotifyPropertyChanged(EPermission.ResetUserPassword);
                }
            }
        }

        /// <summary>
        /// Gets or Sets the method to set or get the permission for delete user operation.
        /// </summary>
        public bool DeleteUser
        {
            get
            {
                return this.m_deleteUser;
            }
            set
            {
                if (value != this.m_deleteUser)
                {
                    this.m_deleteUser = value;
                    NotifyPropertyChanged(EPermission.DeleteUser);
                }
            }
        }
    }
}
