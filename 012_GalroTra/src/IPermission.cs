using System.Collections.Generic;
using CTG_Entities.Constants;
using CTG_Entities;

namespace GalroTra
{
    public interface IPermission
    {
        /// <summary>
        /// List all the permissions that current user has.
        /// </summary>
        /// <returns>a List of Permissions.</returns>
        List<CTG_Entities.Permission> ListPermissions();

        /// <summary>
        /// Get a Permission obj according to its id.
        /// </summary>
        /// <param name="permissionId">Permission's id</param>
        /// <returns>If it has this permission, return a Permission obj, otherwise return null.</returns>
        CTG_Entities.Permission SelectPermission(CTG_PermissionId permissionId);
    }
}
