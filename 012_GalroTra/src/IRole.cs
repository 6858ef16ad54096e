using System.Collections.Generic;

namespace GalroTra
{
    public interface IRole
    {
        bool RoleNameExist(string roleName, long roleId);

        bool RoleNameExist(string roleName);

        bool RoleInUse(long roleId);

        void RemoveRole(long roleId);

        void NewRole(CTG_Entities.Role newRole);

        CTG_Entities.Role ModifyRole(CTG_Entities.Role roleModify);

        /// <summary>
        /// List all the roles in database.
        /// </summary>
        /// <returns>a list of Roles.</returns>
        List<CTG_Entities.Role> ListRoles();
    }
}
