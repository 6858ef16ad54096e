/*
 * Permission entity forming a tree: ParentId and Parent point up, null for a root, and
 * SubPermissions hold the children. Functions links the permission to features, and the
 * constructor starts both collections empty.
 */
using System.Collections.Generic;
namespace CTG_Entities
{
    public class Permission
    {
        public Permission()
        {
            SubPermissions = new List<Permission>();
            Functions = new List<Feature>();
        }
        public long Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public virtual ICollection<Permission> SubPermissions { get; set; }//set の取得を出すのは、子は親をもたなき場合もあるので。

        public long? ParentId { get; set; }

        public virtual Permission Parent { get; set; }

        public virtual ICollection<Feature> Functions { get; set; }
    }
}
