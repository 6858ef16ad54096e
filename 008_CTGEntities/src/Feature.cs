/*
 * Feature entity with an id, code, UI name and path, linked to many permissions; a new Feature
 * starts with an empty, non-null Permissions list.
 */
using System.Collections.Generic;

namespace CTG_Entities
{
    public class Feature
    {
        public Feature()
        {
            Permissions = new List<Permission>();
        }

        public long Id { get; set; }

        public string Code { get; set; }

        public string UIName { get; set; }

        public string Path { get; set; }

        public virtual ICollection<Permission> Permissions { get; set; }
    }
}
