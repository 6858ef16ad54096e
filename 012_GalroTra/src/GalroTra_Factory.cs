/*
 * Builds the data-access components, each on a single lazily obtained, process-wide database
 * context unless a context is passed in. It also chooses the permission checker by application
 * mode, warms up the context and generates passwords whose length comes from the account policy.
 */
using System;
using System.Data;
using System.Linq;
using log4net;
using CommonDefinition;
using CTG_Entities.Utilities;
using ZennoLin;
using ZennoLin.Internal.DbContxt;
using GalmeLin;

namespace GalroTra
{
    public class GalroTra_Factory
    {
        /// <summary>
        /// Shared by every component the factory creates, so tracked entities and pending changes
        /// are visible across all of them.
        /// </summary>
        private static AppDbContext _AppDbContext;
        public static AppDbContext AppDbContext
        {
            get
            {
                // Fetched from ZennoLin_Factory on the first read; assigning null makes the next
                // read fetch it again.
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
        /// OutputDataException
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static String OutputDataException(ILog logger, DataException ex)
        {
            // Delegates to ZennoLin_Factory and returns its message string.
            return ZennoLin_Factory.OutputDataException(logger, ex);
        }

        /// <summary>
        /// Running one real query forces the context to connect and build its model now rather than
        /// on first use; Queryable.First throws if the Users table is empty.
        /// </summary>
        public static void InitializeDBContext()
        {
            #pragma warning disable 168
            var t = AppDbContext.Users.First();
            #pragma warning restore 168
        }

        /// <summary>
        /// Return IUser implementation
        /// </summary>
        /// <returns></returns>
        public static IUser NewUserComponent()
        {
            #region Code Contract
            #endregion Code Contract

            return new DALVEVIK_User(AppDbContext);
        }
        /// <summary>
        /// Return IUser implementation
        /// </summary>
        /// <returns></returns>
        public static IUser NewUserComponent(AppDbContext dbContext)
        {
            #region Code Contract
            #endregion Code Contract

            // Uses the given context instead of the shared one, so this component's changes are
            // saved only through that context.
            return new DALVEVIK_User(dbContext);
        }

        /// <summary>
        /// Return ISession implementation
        /// </summary>
        /// <returns></returns>
        public static ISession NewSessionComponent()
        {
            #region Code Contract
            #endregion Code Contract

            return new DALVEVIK_Session(AppDbContext);
        }

        /// <summary>
        /// Return IRole implementation
        /// </summary>
        /// <returns></returns>
        public static IRole NewRoleComponent()
        {
            #region Code Contract
            #endregion Code Contract

            return new DALVEVIK_Role(AppDbContext);
        }
        /// <summary>
        /// Return IPermission implementation
        /// </summary>
        /// <returns></returns>
        public static IPermission NewPermissionComponent()
        {
            #region Code Contract
            #endregion Code Contract

            return new DALVEVIK_Permission(AppDbContext);
        }

        /// <summary>
        /// Return IAuthority implementation
        /// </summary>
        /// <returns></returns>
        public static IAuthority NewAuthorityComponent()
        {
            #region Code Contract
            #endregion Code Contract
            
            // In DEBUG_MODE every permission check passes; otherwise checks run against the
            // current login user's permissions.
            if (AppUtility.ApplicationMode == CTG_Entities.EnumApplicationMode.DEBUG_MODE)
            {
                return new DALVEVIK_AuthorityBase();
            }

            return new DALVEVIK_Authority();
        }

        /// <summary>
        /// Return ILoginHistory implementation
        /// </summary>
        /// <returns></returns>
        public static ILoginHistory NewLoginHistoryComponent()
        {
            #region Code Contract
            #endregion Code Contract

            // Needs no database context, because the login history lives in an XML file.
            return new DALVEVIK_LoginHistory();
        }

        /// <summary>
        /// Return IFeature implementation
        /// </summary>
        /// <returns></returns>
        public static IFeature NewSystemFunctionComponent()
        {
            #region Code Contract
            #endregion Code Contract

            return new DALVEVIK_Feature(AppDbContext);
        }

        /// <summary>
        /// Generate password with the length defined by admin.
        /// Password contains the restricted characters defined in StringGenerator.
        /// </summary>
        /// <returns></returns>
        public static string GeneratePassword()
        {
            #region Code Contract
            #endregion Code Contract

            // The minimum length from the account policy is used as the exact length of the
            // generated password.
            int passwordLength = GalmeLin_Factory.NewUserManagementSystemSettingComponent().GetAccountPolicySetting().MimaLeastLength;

            return StringGenerator.GenerateString(passwordLength);
        }
    }
}
