namespace GalroTra
{
    public interface IAuthority
    {
        bool GetOperationPermission(string functionCode, string uIName);
        bool HasPermission(DALVEVIK_Entities.Constants.DALVEVIK_PermissionId permissionId);
    }
}
