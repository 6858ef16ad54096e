/*
 * Grants every permission and every operation unconditionally; the factory hands this out when the
 * application runs in debug mode.
 */
using CTG_Entities.Constants;

namespace GalroTra
{
    internal class DALVEVIK_AuthorityBase : IAuthority
    {
        public bool GetOperationPermission(string functionCode, string uIName)
        {
            return true;
        }

        public bool HasPermission(CTG_PermissionId permissionId)
        {
            return true;
        }
    }
}
