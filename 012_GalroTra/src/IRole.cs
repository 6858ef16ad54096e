using System.Collections.Generic;

namespace GalroTra
{
    public interface IRole
    {
        bool RoleNameExist(string roleName, long roleId);

        bool RoleNameExist(string roleName);

        bool RoleInUse(long roleId);

        void RemoveRole(long roleId);

        void NewRole(DALVEVIK_Entities.Role newRole);

        DALVEVIK_Entities.Role ModifyRole(DALVEVIK_Entities.Role roleModify);

        /// <summary>
        /// List all the roles in database.
        /// </summary>
        /// <returns>a list of Roles.</returns>
        List<DALVEVIK_Entities.Role> ListRoles();
    }
}
