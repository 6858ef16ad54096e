/*
 * Hands out the settings component and holds the context it uses, falling back to
 * ZennoLin_Factory.AppDbContext when none has been set.
 */
using ZennoLin;
using ZennoLin.Internal.DbContxt;

namespace GalmeLin
{
    public static class GalmeLin_Factory
    {
        private static AppDbContext _AppDbContext;
        public static AppDbContext AppDbContext
        {
            get
            {
                // Assigning null makes the next read fall back again.
                if (_AppDbContext == null)
                {
                    _AppDbContext = ZennoLin_Factory.AppDbContext;
                }
                return _AppDbContext;
            }
            set
            {
                _AppDbContext = value;
            }
        }

        /// <summary>
        /// Both overloads return the one shared instance; a context passed here only takes effect
        /// if no instance exists yet.
        /// </summary>
        public static IUserManagementSystemSetting NewUserManagementSystemSettingComponent()
        {
            return DALVEVIK_UserManagementSystemSetting.GetDefault(AppDbContext);
        }
        public static IUserManagementSystemSetting NewUserManagementSystemSettingComponent(AppDbContext context)
        {
            return DALVEVIK_UserManagementSystemSetting.GetDefault(context);
        }
    }
}
