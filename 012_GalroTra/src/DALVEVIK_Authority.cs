/*
 * Decides whether the logged-in user may perform an operation by matching the permission ids of
 * the session's current user against the permissions attached to a feature, which it looks up
 * through the factory.
 */
using CTG_Entities;
using CTG_Entities.Constants;
using CTG_Entities.Extensions;

namespace GalroTra
{
    internal class DALVEVIK_Authority : IAuthority
    {
        public bool HasPermission(CTG_PermissionId permissionId)
        {
            foreach (Permission permission in CTG_Entities.Extensions.UserEx.GetPermissions(UserSession.CurrentLoginUser))
            {
                if (permission.Id == (long)permissionId)
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// A UI element with no matching feature record is unrestricted. A feature that is found
        /// allows access when the user holds any one of its permissions, so a feature with an empty
        /// permission list denies everyone.
        /// </summary>
        public bool GetOperationPermission(string functionCode, string uIName)
        {
            Feature feature = GalroTra_Factory.NewSystemFunctionComponent().GetFeature(functionCode, uIName);
           
            if (feature != null)
            {
                foreach (Permission permission in feature.Permissions)
                {
                    if (HasPermission((CTG_PermissionId)permission.Id))
                    {
                        return true;
                    }
                }
                return false;
            }
            return true;
        }
    }
}
