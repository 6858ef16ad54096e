/*
 * Contract for checking operation permissions by function code and UI name, or by permission id.
 */
namespace GalroTra
{
    public interface IAuthority
    {
        bool GetOperationPermission(string functionCode, string uIName);
        bool HasPermission(CTG_Entities.Constants.CTG_PermissionId permissionId);
    }
}
