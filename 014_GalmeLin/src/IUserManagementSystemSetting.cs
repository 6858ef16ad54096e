/*
 * Contract for loading, saving and forcing a reload of the account policy settings.
 */
using SyneTia;

namespace GalmeLin
{
    public interface IUserManagementSystemSetting
    {
        void Reload();
        UserManagementSystemSetting GetAccountPolicySetting();
        void SetAccountPolicySetting(UserManagementSystemSetting accountPolicySetting);
    }
}
