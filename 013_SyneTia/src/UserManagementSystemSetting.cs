/*
 * Holds a set of account, password and app lock policy settings as plain get/set properties, plus
 * a section name constant and one key string constant per setting. The constructor gives every
 * setting except DefaultMima a fixed default, so a new instance starts with each on/off switch
 * true apart from UseAccountLockUnlockTime. The class only stores values: it does no validation
 * and no lookup by the key strings.
 */
namespace SyneTia
{
    public class UserManagementSystemSetting
    {
        public const string SectionName = "SyneTia.UserManagementSystemSetting";

        /// <summary>
        /// For the Mima settings the key text differs from the property name, e.g.
        /// MimaExpireEnabled pairs with "PasswordExpireEnabled" and MimaKeepHistoryCount with
        /// "PasswordKeepHistorCount", so a key cannot be derived from a property name.
        /// </summary>
        public const string PROPERTY_NAME_MIMA_EXPIR_ENABLED = "PasswordExpireEnabled";
        public const string PROPERTY_NAME_MIMA_EXPIRE_AGING = "PasswordExpireAging";
        public const string PROPERTY_NAME_MIMA_EXPIRE_AGING_WARNING = "PasswordExpireAgingWarning";
        public const string PROPERTY_NAME_ACCOUNT_LOCK_ENABLED = "AccountLockEnabled";
        public const string PROPERTY_NAME_ACCOUNT_LOCK_UNLOCK_TIME = "AccountLockUnlockTime";
        public const string PROPERTY_NAME_ACCOUNT_LOCK_LOCK_CONDITION_TIME = "AccountLockLockConditionTime";
        public const string PROPERTY_NAME_ACCOUNT_LOCK_LOCK_CONDITION_FAILED_TIMES = "AccountLockLockConditionFailedTimes";

        public const string PROPERTY_NAME_MIMA_USECOMPLEXITYREQUIREMENTS = "PasswordUseComplexityRequirements";
        public const string PROPERTY_NAME_MIMA_USEKEEPHISTORY = "PasswordUseKeepHistory";
        public const string PROPERTY_NAME_MIMA_KEEPHISTORYCOUNT = "PasswordKeepHistorCount";
        public const string PROPERTY_NAME_MIMA_USELEASTLENGTH = "PasswordUseLeastLength";
        public const string PROPERTY_NAME_MIMA_LEASTLENGTH = "PasswordLeastLength";
        public const string PROPERTY_NAME_MIMA_USEMINIAGE = "PasswordUseMiniAge";
        public const string PROPERTY_NAME_MIMA_MINIAGE = "PasswordMiniAge";

        /// <summary>
        /// Unlike the Mima keys, this value and the account lock keys above match their property
        /// names exactly.
        /// </summary>
        public const string PROPERTY_NAME_ACCOUNT_LOCK_USEUNLOCKTIME = "UseAccountLockUnlockTime";

        public const string PROPERTY_NAME_APPLOCK_USELOCK = "UseAppLock";
        public const string PROPERTY_NAME_APPLOCK_INACTIVITYTIME = "AppInactivityTime";

        /// <summary>
        /// Each switch is set beside its numeric value, and the value is assigned whether or not
        /// its switch is on.
        /// </summary>
        public UserManagementSystemSetting()
        {
            MimaUseComplexityRequirements = true;
            MimaUseKeepHistory = true;
            MimaKeepHistoryCount = 12;
            MimaUseLeastLength = true;
            MimaLeastLength = 10;
            MimaUseMiniAge = true;
            MimaMiniAge = 1;

            MimaExpireEnabled = true;
            MimaExpireAging = 90;
            MimaExpireAgingWarning = 15;
            AccountLockEnabled = true;

            // This is the only switch that defaults to false, yet AccountLockUnlockTime still
            // holds 30 while it is off.
            UseAccountLockUnlockTime = false;
            AccountLockUnlockTime = 30;
            AccountLockLockConditionTime = 6;
            AccountLockLockConditionFailedTimes = 3;

            UseAppLock = true;
            AppInactivityTime = 15;
        }

        /// <summary>
        /// The constructor does not set this property, so it stays null until assigned.
        /// </summary>
        public string DefaultMima { get; set; }

        #region 带有效期密码
        public bool MimaExpireEnabled { get; set; }
        public int MimaExpireAging { get; set; }
        public int MimaExpireAgingWarning { get; set; }
        #endregion

        #region 帐户锁定
        public bool AccountLockEnabled { get; set; }
        public int AccountLockUnlockTime { get; set; }
        public int AccountLockLockConditionTime { get; set; }
        /// <summary>
        /// The setters do not check ranges, so zero or negative counts and times are kept exactly
        /// as set.
        /// </summary>
        public int AccountLockLockConditionFailedTimes { get; set; }
        #endregion

        #region 密码复杂度要求
        public bool MimaUseComplexityRequirements { get; set; }
        #endregion

        #region 使用密码历史记录
        public bool MimaUseKeepHistory { get; set; }
        public int MimaKeepHistoryCount { get; set; }
        #endregion 

        #region 密码最小长度
        public bool MimaUseLeastLength { get; set; }
        public int MimaLeastLength { get; set; }
        #endregion

        #region 密码使用时间
        public bool MimaUseMiniAge { get; set; }
        public int MimaMiniAge { get; set; }
        #endregion

        #region 使用锁定时间帐户锁定
        public bool UseAccountLockUnlockTime { get; set; }
        #endregion

        #region 使用应用程序的锁定功能
        public bool UseAppLock { get; set; }
        /// <summary>
        /// This value is stored separately from UseAppLock and keeps its default of 15 even if the
        /// lock is switched off.
        /// </summary>
        public int AppInactivityTime { get; set; }
        #endregion


    }
}
