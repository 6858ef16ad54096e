using System.Collections.Generic;

namespace CTG_Entities.Comparer
{
    /// <summary>
    /// Roles are the same when their ids are.
    /// </summary>
    public class RoleComparer : IEqualityComparer<Role>
    {
        public bool Equals(Role x, Role y)
        {
            if (x == null || y == null)
            {
                return x == y;
            }
            return x.Id == y.Id;
        }

        public int GetHashCode(Role obj)
        {
            return obj == null ? 0 : obj.Id.GetHashCode();
        }
    }
}
