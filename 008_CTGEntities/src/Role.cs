/*
 * Role holds an Id, a name, a description and two flags, and links to its permissions, signature
 * levels and users; the constructor starts each link collection as an empty List, so callers can
 * add to it without a null check.
 */
using System.Collections.Generic;

namespace CTG_Entities
{
    public class Role
    {
        public Role()
        {
            Permissions = new List<Permission>();
            SignatureLevels = new List<SignatureLevel>();
            Users = new List<User>();
        }

        public long Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public bool Enabled { get; set; }

        public bool Builtin { get; set; }

        public virtual ICollection<Permission> Permissions { get; set; }

        public virtual ICollection<SignatureLevel> SignatureLevels { get; set; }

        public virtual ICollection<User> Users { get; set; }
    }
}
