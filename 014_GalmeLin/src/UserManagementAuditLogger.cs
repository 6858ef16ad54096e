/*
 * Writes audit trail entries for account policy changes, with one candidate entry per audited
 * property of UserManagementSystemSetting. The public method pairs each property with its
 * operation ID and passes the old and new values to a generic helper. That helper compares the two
 * values and creates and submits a log only when they differ. SetAccountPolicySetting calls it
 * after the new settings have been saved.
 */
using SyneTia;
using System;

namespace GalmeLin
{
    internal static class UserManagementAuditLogger
    {
        /// <summary>
        /// Each call is independent, so a change to several properties yields several entries in
        /// this order; neither argument may be null, since properties are read from both.
        /// </summary>
        public static void AddModifyAccountPoliciesSettingAuditLogs(UserManagementSystemSetting oldSetting, UserManagementSystemSetting newSetting)
        {
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.UserManagement_PasswordPolicy_EnforceComplexity, oldSetting.MimaUseComplexityRequirements, newSetting.MimaUseComplexityRequirements);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.UserManagement_PasswordPolicy_EnforceHistory, oldSetting.MimaUseKeepHistory, newSetting.MimaUseKeepHistory);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.UserManagement_PasswordPolicy_HistoryCount, oldSetting.MimaKeepHistoryCount, newSetting.MimaKeepHistoryCount);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.UserManagement_PasswordPolicy_EnforceLeastLength, oldSetting.MimaUseLeastLength, newSetting.MimaUseLeastLength);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.UserManagement_PasswordPolicy_LeastLength, oldSetting.MimaLeastLength, newSetting.MimaLeastLength);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.UserManagement_PasswordPolicy_EnforceMinAge, oldSetting.MimaUseMiniAge, newSetting.MimaUseMiniAge);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.UserManagement_PasswordPolicy_MinAge, oldSetting.MimaMiniAge, newSetting.MimaMiniAge);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.UserManagement_ModifyEnforcePasswordExpiration, oldSetting.MimaExpireEnabled, newSetting.MimaExpireEnabled);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.UserManagement_ModifyPasswordExpireDays, oldSetting.MimaExpireAging, newSetting.MimaExpireAging);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.UserManagement_ModifyPasswordExpireReminderDays, oldSetting.MimaExpireAgingWarning, newSetting.MimaExpireAgingWarning);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.UserManagement_ModifyEnforceAccountLockout, oldSetting.AccountLockEnabled, newSetting.AccountLockEnabled);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.UserManagement_ModifyInvalidLoginAttempts, oldSetting.AccountLockLockConditionFailedTimes, newSetting.AccountLockLockConditionFailedTimes);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.UserManagement_AccountLockoutPolicy_EncorceAutoUnlock, oldSetting.UseAccountLockUnlockTime, newSetting.UseAccountLockUnlockTime);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.UserManagement_ModifyAccountLockoutTime, oldSetting.AccountLockUnlockTime, newSetting.AccountLockUnlockTime);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.UserManagement_AppLockPolicy_EncorceAppLock, oldSetting.UseAppLock, newSetting.UseAppLock);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.UserManagement_AppLockPolicy_InactivityTime, oldSetting.AppInactivityTime, newSetting.AppInactivityTime);
        }

        /// <summary>
        /// Returns false and logs nothing when CompareTo gives zero; otherwise it submits a log and
        /// returns true. For example, old 5 and new 8 give one entry holding 5 and 8, while false
        /// and false give none. The IComparable constraint lets the same helper serve both the int
        /// and bool settings.
        /// </summary>
        internal static bool AddModifyAccountPoliciesSettingAuditLogInternal<TSettingValueType>(TelviVel.EnumOperateID operationId, TSettingValueType oldValue, TSettingValueType newValue) where TSettingValueType : IComparable
        {
            if (oldValue.CompareTo(newValue) == 0)
            {
                return false;
            }

            // The log created for operationId must carry a RecordValueSingleValue of the same type
            // as the setting in OldValue and NewValue; with any other type, the as-casts below
            // yield null and the assignments throw.
            var auditTrailLog = TelviVel.TelviVel_Factory.CreateAuditTrailLog(operationId);

            (auditTrailLog.OldValue as TelviVel.RecordInfo.RecordValueSingleValue<TSettingValueType>).Value = oldValue;
            (auditTrailLog.NewValue as TelviVel.RecordInfo.RecordValueSingleValue<TSettingValueType>).Value = newValue;

            // Submission goes through the shared AuditTrailManage object; the return value only
            // reports whether a change was found.
            TelviVel.TelviVel_Factory.AuditTrailManage.AddAuditTrailLog(auditTrailLog);

            return true;
        }
    }
}
