/*
 * Treats two Permission objects as equal when their Ids match, whatever their other fields hold;
 * two nulls are equal, null never equals a non-null, and null hashes to 0.
 */
using System.Collections.Generic;

namespace CTG_Entities.Comparer
{
    /// <summary>
    /// Permissions are the same when their ids are.
    /// </summary>
    public class PermissionComparer : IEqualityComparer<Permission>
    {
        public bool Equals(Permission x, Permission y)
        {
            if (x == null || y == null)
            {
                return x == y;
            }
            return x.Id == y.Id;
        }

        public int GetHashCode(Permission obj)
        {
            return obj == null ? 0 : obj.Id.GetHashCode();
        }
    }
}
