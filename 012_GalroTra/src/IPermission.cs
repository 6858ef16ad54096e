using System.Collections.Generic;
using DALVEVIK_Entities.Constants;
using DALVEVIK_Entities;

namespace GalroTra
{
    public interface IPermission
    {
        /// <summary>
        /// List all the permissions that current user has.
        /// </summary>
        /// <returns>a List of Permissions.</returns>
        List<DALVEVIK_Entities.Permission> ListPermissions();

        /// <summary>
        /// Get a Permission obj according to its id.
        /// </summary>
        /// <param name="permissionId">Permission's id</param>
        /// <returns>If it has this permission, return a Permission obj, otherwise return null.</returns>
        DALVEVIK_Entities.Permission SelectPermission(DALVEVIK_PermissionId permissionId);
    }
}
