/*
 * Reads and writes the account and password policy as name/value rows in the
 * AccountPoliciesSettings table, all under one section name equal to the full type name of
 * UserManagementSystemSetting. GetAccountPolicySetting builds a fresh UserManagementSystemSetting
 * and overwrites each property whose row exists, parsing the stored text with the invariant
 * culture. SetAccountPolicySetting first reads the current values through GetAccountPolicySetting,
 * then upserts one row per property through SetAccountPoliciesSetting, commits with a single
 * SaveChanges, and finally hands the old and new objects to UserManagementAuditLogger. The row
 * names and text formats used in both directions must match exactly, or a saved value will not be
 * read back.
 */
using System;
using System.Linq;
using SyneTia;
using CTG_Entities;
using TelviVel;
using ZennoLin.Internal.DbContxt;

namespace GalmeLin
{
    /// <summary>
    /// Keeps one context for its whole lifetime; every query and save goes through it.
    /// </summary>
    internal class DALVEVIK_UserManagementSystemSetting : IUserManagementSystemSetting
    {
        private readonly AppDbContext _AppDbContext;

        /// <summary>
        /// Shared instance handed out by GetDefault, created on the first call and never replaced
        /// by this class.
        /// </summary>
        private static DALVEVIK_UserManagementSystemSetting defaultInstance;

        /// <summary>
        /// Last object built by GetAccountPolicySetting or passed to SetAccountPolicySetting;
        /// returned as is while m_reload is false.
        /// </summary>
        private UserManagementSystemSetting m_accountPolicySetting;

        /// <summary>
        /// Creates the shared instance with the given context on first use; later calls ignore
        /// their context argument, so the first caller's context is the one every caller shares.
        /// </summary>
        public static DALVEVIK_UserManagementSystemSetting GetDefault(AppDbContext context)
        {
            if (defaultInstance == null)
            {
                defaultInstance = new DALVEVIK_UserManagementSystemSetting(context);
            }

            return defaultInstance;
        }


        /// <summary>
        /// Starts true so the first GetAccountPolicySetting reads from the database; Reload sets it
        /// back to true.
        /// </summary>
        private bool m_reload = true;


        public DALVEVIK_UserManagementSystemSetting(AppDbContext context)
        {
            _AppDbContext = context;
        }
        private AppDbContext Context
        {
            get
            {
                return _AppDbContext;
            }
        }
        /// <summary>
        /// Only marks the cached policy stale so the next GetAccountPolicySetting re-reads it; it
        /// queries nothing itself.
        /// </summary>
        public void Reload()
        {
            m_reload = true;
        }

        public UserManagementSystemSetting GetAccountPolicySetting()
        {
            // The cached object is returned by reference, so a caller that changes it changes what
            // later calls see.
            if (!m_reload)
            {
                return m_accountPolicySetting;
            }

            // Starting from a new object means any setting with no stored row keeps the default of
            // UserManagementSystemSetting rather than a value from an earlier read.
            m_accountPolicySetting = new UserManagementSystemSetting();

            // The query is deferred: each FirstOrDefault below adds its name filter to this
            // section filter and runs as its own lookup, and if a section holds two rows with one
            // name, the first one returned wins.
            var configs = Context.AccountPoliciesSettings.Where(s => s.SectionName == typeof(UserManagementSystemSetting).FullName);


            var config = configs.FirstOrDefault(s => s.Name == "PasswordUseComplexityRequirements");
            if (config != null)
            {
                // Convert.ToBoolean accepts "True" or "False" in any letter case, which matches
                // what bool.ToString writes in SetAccountPolicySetting; any other text throws
                // FormatException and aborts the whole read.
                m_accountPolicySetting.MimaUseComplexityRequirements = Convert.ToBoolean(config.Value, System.Globalization.CultureInfo.InvariantCulture);
            }
            config = configs.FirstOrDefault(s => s.Name == "PasswordUseKeepHistory");
            if (config != null)
            {
                m_accountPolicySetting.MimaUseKeepHistory = Convert.ToBoolean(config.Value, System.Globalization.CultureInfo.InvariantCulture);
            }

            // This row name must stay spelled exactly as in SetAccountPolicySetting, since the two
            // methods meet only through these strings.
            config = configs.FirstOrDefault(s => s.Name == "PasswordKeepHistorCount");
            if (config != null)
            {
                // Integers are parsed with the invariant culture, so a stored "8" gives 8; text
                // that is not a whole number throws FormatException, and a value beyond the Int32
                // range throws OverflowException.
                m_accountPolicySetting.MimaKeepHistoryCount = Convert.ToInt32(config.Value, System.Globalization.CultureInfo.InvariantCulture);
            }

            config = configs.FirstOrDefault(s => s.Name == "PasswordUseLeastLength");
            if (config != null)
            {
                m_accountPolicySetting.MimaUseLeastLength = Convert.ToBoolean(config.Value, System.Globalization.CultureInfo.InvariantCulture);
            }
            config = configs.FirstOrDefault(s => s.Name == "PasswordLeastLength");
            if (config != null)
            {
                m_accountPolicySetting.MimaLeastLength = Convert.ToInt32(config.Value, System.Globalization.CultureInfo.InvariantCulture);
            }
            config = configs.FirstOrDefault(s => s.Name == "PasswordUseMiniAge");
            if (config != null)
            {
                m_accountPolicySetting.MimaUseMiniAge = Convert.ToBoolean(config.Value, System.Globalization.CultureInfo.InvariantCulture);
            }
            config = configs.FirstOrDefault(s => s.Name == "PasswordMiniAge");
            if (config != null)
            {
                m_accountPolicySetting.MimaMiniAge = Convert.ToInt32(config.Value, System.Globalization.CultureInfo.InvariantCulture);
            }
            config = configs.FirstOrDefault(s => s.Name == "PasswordExpireEnabled");
            if (config != null)
            {
                m_accountPolicySetting.MimaExpireEnabled = Convert.ToBoolean(config.Value, System.Globalization.CultureInfo.InvariantCulture);
            }
            config = configs.FirstOrDefault(s => s.Name == "PasswordExpireAging");
            if (config != null)
            {
                m_accountPolicySetting.MimaExpireAging = Convert.ToInt32(config.Value, System.Globalization.CultureInfo.InvariantCulture);
            }
            config = configs.FirstOrDefault(s => s.Name == "PasswordExpireAgingWarning");
            if (config != null)
            {
                m_accountPolicySetting.MimaExpireAgingWarning = Convert.ToInt32(config.Value, System.Globalization.CultureInfo.InvariantCulture);
            }

            // The account lock and app lock rows follow the same pattern: a boolean switch row
            // plus integer rows, each applied only if present.
            config = configs.FirstOrDefault(s => s.Name == "AccountLockEnabled");
            if (config != null)
            {
                m_accountPolicySetting.AccountLockEnabled = Convert.ToBoolean(config.Value, System.Globalization.CultureInfo.InvariantCulture);
            }

            config = configs.FirstOrDefault(s => s.Name == "UseAccountLockUnlockTime");
            if (config != null)
            {
                m_accountPolicySetting.UseAccountLockUnlockTime = Convert.ToBoolean(config.Value, System.Globalization.CultureInfo.InvariantCulture);
            }

            config = configs.FirstOrDefault(s => s.Name == "AccountLockUnlockTime");
            if (config != null)
            {
                m_accountPolicySetting.AccountLockUnlockTime = Convert.ToInt32(config.Value, System.Globalization.CultureInfo.InvariantCulture);
            }
            config = configs.FirstOrDefault(s => s.Name == "AccountLockLockConditionTime");
            if (config != null)
            {
                m_accountPolicySetting.AccountLockLockConditionTime = Convert.ToInt32(config.Value, System.Globalization.CultureInfo.InvariantCulture);
            }
            config = configs.FirstOrDefault(s => s.Name == "AccountLockLockConditionFailedTimes");
            if (config != null)
            {
                m_accountPolicySetting.AccountLockLockConditionFailedTimes = Convert.ToInt32(config.Value, System.Globalization.CultureInfo.InvariantCulture);
            }
            config = configs.FirstOrDefault(s => s.Name == "UseAppLock");
            if (config != null)
            {
                m_accountPolicySetting.UseAppLock = Convert.ToBoolean(config.Value, System.Globalization.CultureInfo.InvariantCulture);
            }
            config = configs.FirstOrDefault(s => s.Name == "AppInactivityTime");
            if (config != null)
            {
                m_accountPolicySetting.AppInactivityTime = Convert.ToInt32(config.Value, System.Globalization.CultureInfo.InvariantCulture);
            }

            // The returned object is also the one now held in m_accountPolicySetting.
            return m_accountPolicySetting;
        }
        /// <summary>
        /// Saves every policy property, changed or not, then writes audit entries only for those
        /// that differ.
        /// </summary>
        public void SetAccountPolicySetting(UserManagementSystemSetting accountPolicySetting)
        {
            // Must run before the assignment below: when it reloads it replaces
            // m_accountPolicySetting, and when it does not it returns m_accountPolicySetting, so
            // calling it afterwards would either discard the new object or compare the new object
            // with itself.
            UserManagementSystemSetting oldValue = GetAccountPolicySetting();
            // The cache now refers to the caller's own object, so later changes the caller makes
            // to it show up in cached reads.
            m_accountPolicySetting = accountPolicySetting;

            // Same section filter as the read path, so the rows updated or created here are
            // exactly the ones GetAccountPolicySetting finds.
            IQueryable<AccountPoliciesSetting> configs = Context.AccountPoliciesSettings.Where(s => s.SectionName == typeof(UserManagementSystemSetting).FullName);

            // bool.ToString writes "True" or "False", and int.ToString with the invariant culture
            // writes plain digits; for example, MimaLeastLength 8 becomes "8", which
            // Convert.ToInt32 turns back into 8 on the next read.
            string valueText = accountPolicySetting.MimaUseComplexityRequirements.ToString(System.Globalization.CultureInfo.InvariantCulture);
            SetAccountPoliciesSetting(configs, "PasswordUseComplexityRequirements", valueText);
            valueText = accountPolicySetting.MimaUseKeepHistory.ToString(System.Globalization.CultureInfo.InvariantCulture);
            SetAccountPoliciesSetting(configs, "PasswordUseKeepHistory", valueText);
            valueText = accountPolicySetting.MimaKeepHistoryCount.ToString(System.Globalization.CultureInfo.InvariantCulture);
            SetAccountPoliciesSetting(configs, "PasswordKeepHistorCount", valueText);
            valueText = accountPolicySetting.MimaUseLeastLength.ToString(System.Globalization.CultureInfo.InvariantCulture);
            SetAccountPoliciesSetting(configs, "PasswordUseLeastLength", valueText);
            valueText = accountPolicySetting.MimaLeastLength.ToString(System.Globalization.CultureInfo.InvariantCulture);
            SetAccountPoliciesSetting(configs, "PasswordLeastLength", valueText);
            valueText = accountPolicySetting.MimaUseMiniAge.ToString(System.Globalization.CultureInfo.InvariantCulture);
            SetAccountPoliciesSetting(configs, "PasswordUseMiniAge", valueText);
            valueText = accountPolicySetting.MimaMiniAge.ToString(System.Globalization.CultureInfo.InvariantCulture);
            SetAccountPoliciesSetting(configs, "PasswordMiniAge", valueText);
            valueText = accountPolicySetting.MimaExpireEnabled.ToString(System.Globalization.CultureInfo.InvariantCulture);
            SetAccountPoliciesSetting(configs, "PasswordExpireEnabled", valueText);
            valueText = accountPolicySetting.MimaExpireAging.ToString(System.Globalization.CultureInfo.InvariantCulture);
            SetAccountPoliciesSetting(configs, "PasswordExpireAging", valueText);
            valueText = accountPolicySetting.MimaExpireAgingWarning.ToString(System.Globalization.CultureInfo.InvariantCulture);
            SetAccountPoliciesSetting(configs, "PasswordExpireAgingWarning", valueText);
            valueText = accountPolicySetting.AccountLockEnabled.ToString(System.Globalization.CultureInfo.InvariantCulture);
            SetAccountPoliciesSetting(configs, "AccountLockEnabled", valueText);
            valueText = accountPolicySetting.UseAccountLockUnlockTime.ToString(System.Globalization.CultureInfo.InvariantCulture);
            SetAccountPoliciesSetting(configs, "UseAccountLockUnlockTime", valueText);
            valueText = accountPolicySetting.AccountLockUnlockTime.ToString(System.Globalization.CultureInfo.InvariantCulture);
            SetAccountPoliciesSetting(configs, "AccountLockUnlockTime", valueText);
            valueText = accountPolicySetting.AccountLockLockConditionTime.ToString(System.Globalization.CultureInfo.InvariantCulture);
            SetAccountPoliciesSetting(configs, "AccountLockLockConditionTime", valueText);
            valueText = accountPolicySetting.AccountLockLockConditionFailedTimes.ToString(System.Globalization.CultureInfo.InvariantCulture);
            SetAccountPoliciesSetting(configs, "AccountLockLockConditionFailedTimes", valueText);
            valueText = accountPolicySetting.UseAppLock.ToString(System.Globalization.CultureInfo.InvariantCulture);
            SetAccountPoliciesSetting(configs, "UseAppLock", valueText);
            valueText = accountPolicySetting.AppInactivityTime.ToString(System.Globalization.CultureInfo.InvariantCulture);
            SetAccountPoliciesSetting(configs, "AppInactivityTime", valueText);

            // One SaveChanges commits all updated and inserted rows together; until then, every
            // change is only staged in the context.
            Context.SaveChanges();

            // Runs after the save, so if SaveChanges throws nothing is audited; oldValue holds
            // what was read before the write.
            UserManagementAuditLogger.AddModifyAccountPoliciesSettingAuditLogs(oldValue, accountPolicySetting);
        }

        /// <summary>
        /// Updates the row named configName or, if the query finds none, adds a new one; either way
        /// the change is written out by the SaveChanges call in SetAccountPolicySetting.
        /// </summary>
        private void SetAccountPoliciesSetting(IQueryable<AccountPoliciesSetting> configs, string configName, string configValue)
        {
            var config = configs.FirstOrDefault(s => s.Name == configName);
            if (config == null)
            {
                // The section name must equal the filter used by both public methods, or the new
                // row would never be read back.
                config = new AccountPoliciesSetting() { SectionName = typeof(UserManagementSystemSetting).FullName, Name = configName, Value = configValue };
                Context.AccountPoliciesSettings.Add(config);
            }
            else
            {
                // Only the value text changes; the existing row keeps its section and name.
                config.Value = configValue;
            }
        }
    }
}
