/*
 * SignatureLevel carries an Id, name, comments, an Order and a MaxSignCount, and links to its
 * roles through a collection the constructor starts empty.
 */
using System.Collections.Generic;

namespace CTG_Entities
{
    public class SignatureLevel
    {
        public SignatureLevel()
        {
            Roles = new List<Role>();
        }

        public long Id { get; set; }

        public string Name { get; set; }

        public string Comments { get; set; }

        public int Order { get; set; }

        public int MaxSignCount { get; set; }

        public virtual ICollection<Role> Roles { get; set; }
    }
}
