/*
 * User account entity with login credentials, state flags, UTC times and navigation collections
 * for roles, recent files, login logs and a photo. Name and DisplayName are internal and hold
 * encrypted text, so code outside the assembly reads and writes them through the UserEx extension
 * methods. Salt and SaltedHash hold the password hash rather than the password.
 */
using System;
using System.Collections.Generic;
using CommonDefinition;

namespace CTG_Entities
{
    public class User
    {
        public User()
        {
            // A new user starts with PasswordExpired false and with empty collections, so Roles
            // can be enumerated at once, as UserEx.GetPermissions does.
            this.PasswordExpired = false;
            this.Roles = new List<Role>();
            this.RecentFiles = new List<RecentFile>();
            this.LoginLogs = new List<LoginLog>();
        }

        public Int64 UserId { get; set; }
        /// <summary>
        /// always encrypt before save.
        /// </summary>
        internal string Name { get; set; }
        /// <summary>
        /// always encrypt before save.
        /// </summary>
        internal string DisplayName { get; set; }

        public byte[] Salt { get; set; }

        public byte[] SaltedHash { get; set; }

        public bool Enabled { get; set; }

        public bool Locked { get; set; }

        public bool PasswordExpired { get; set; }

        public bool PasswordChanged { get; set; }

        public bool Builtin { get; set; }

        /// <summary>
        /// Creation and last-login times are nullable, while the lock and password-change times are
        /// plain DateTime values that default to DateTime.MinValue.
        /// </summary>
        public DateTime? UtcCreationTime { get; set; }

        public DateTime? UtcLastLoginTime { get; set; }
        //Start increment version 2

        public DateTime UtcLockOrUnlockTime { get; set; }

        public DateTime UtcLastPasswordChangedTime { get; set; }

        public virtual ICollection<Role> Roles { get; set; }

        public virtual UserPhoto UserPhoto { get; set; }

        public virtual ICollection<RecentFile> RecentFiles { get; set; }

        public virtual ICollection<LoginLog> LoginLogs { get; set; }

        public string Credential { get; set; }
    }
}
