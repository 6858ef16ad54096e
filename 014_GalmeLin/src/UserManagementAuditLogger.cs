using SyneTia;
using System;

namespace GalmeLin
{
    /// <summary>
    /// Writes one audit entry per policy field, with its old and new value.
    /// </summary>
    internal static class UserManagementAuditLogger
    {
        /// <summary>
        /// Each field has its own operation id, and the ids are not in numeric order. Keep each
        /// pairing as it is when editing. Only fields whose values differ produce an entry.
        /// </summary>
        public static void AddModifyAccountPoliciesSettingAuditLogs(UserManagementSystemSetting oldSetting, UserManagementSystemSetting newSetting)
        {
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.ModifyAccountPoliciesSetting_1, oldSetting.MimaUseComplexityRequirements, newSetting.MimaUseComplexityRequirements);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.ModifyAccountPoliciesSetting_2, oldSetting.MimaUseKeepHistory, newSetting.MimaUseKeepHistory);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.ModifyAccountPoliciesSetting_3, oldSetting.MimaKeepHistoryCount, newSetting.MimaKeepHistoryCount);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.ModifyAccountPoliciesSetting_4, oldSetting.MimaUseLeastLength, newSetting.MimaUseLeastLength);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.ModifyAccountPoliciesSetting_5, oldSetting.MimaLeastLength, newSetting.MimaLeastLength);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.ModifyAccountPoliciesSetting_6, oldSetting.MimaUseMiniAge, newSetting.MimaUseMiniAge);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.ModifyAccountPoliciesSetting_7, oldSetting.MimaMiniAge, newSetting.MimaMiniAge);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.ModifyAccountPoliciesSetting_8, oldSetting.MimaExpireEnabled, newSetting.MimaExpireEnabled);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.ModifyAccountPoliciesSetting_13, oldSetting.MimaExpireAging, newSetting.MimaExpireAging);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.ModifyAccountPoliciesSetting_9, oldSetting.MimaExpireAgingWarning, newSetting.MimaExpireAgingWarning);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.ModifyAccountPoliciesSetting_10, oldSetting.AccountLockEnabled, newSetting.AccountLockEnabled);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.ModifyAccountPoliciesSetting_11, oldSetting.AccountLockLockConditionFailedTimes, newSetting.AccountLockLockConditionFailedTimes);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.ModifyAccountPoliciesSetting_16, oldSetting.UseAccountLockUnlockTime, newSetting.UseAccountLockUnlockTime);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.ModifyAccountPoliciesSetting_12, oldSetting.AccountLockUnlockTime, newSetting.AccountLockUnlockTime);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.ModifyAccountPoliciesSetting_17, oldSetting.UseAppLock, newSetting.UseAppLock);
            AddModifyAccountPoliciesSettingAuditLogInternal(TelviVel.EnumOperateID.ModifyAccountPoliciesSetting_18, oldSetting.AppInactivityTime, newSetting.AppInactivityTime);
        }

        /// <summary>
        /// Returns false and writes nothing when the values compare equal. For example, a length of
        /// 8 changed to 8 is skipped, while 8 changed to 10 is logged.
        /// </summary>
        internal static bool AddModifyAccountPoliciesSettingAuditLogInternal<TSettingValueType>(TelviVel.EnumOperateID operationId, TSettingValueType oldValue, TSettingValueType newValue) where TSettingValueType : IComparable
        {
            if (oldValue.CompareTo(newValue) == 0)
            {
                return false;
            }

            // The created log must carry RecordValueSingleValue of the same type as the setting.
            // Otherwise the as-casts below give null and the assignment throws.
            var auditTrailLog = TelviVel.TelviVel_Factory.CreateAuditTrailLog(operationId);

            (auditTrailLog.OldValue as TelviVel.RecordInfo.RecordValueSingleValue<TSettingValueType>).Value = oldValue;
            (auditTrailLog.NewValue as TelviVel.RecordInfo.RecordValueSingleValue<TSettingValueType>).Value = newValue;

            // Runs after the settings were already saved, so a failure here leaves the settings
            // stored but the change unaudited.
            TelviVel.TelviVel_Factory.AuditTrailManage.AddAuditTrailLog(auditTrailLog);

            return true;
        }
    }
}
