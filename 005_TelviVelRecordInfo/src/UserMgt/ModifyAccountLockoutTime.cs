/*
 * Audit entry for changing the account lockout time. The description puts the old and then the new
 * integer value into the resource text, under the account-policy operation.
 */
namespace TelviVel.RecordInfo.UserMgt
{
    internal class ModifyAccountLockoutTime
        : DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueSingleValue<int>>
    {
        public override string GetDescriptionString()
        {
            var description = string.Format(Properties.Resources.USERMGT_RECORD_MODIFYAP_ACCOUNTLOCKOUTTIME,
                m_oldValue.Value, m_newValue.Value);
            return description;
        }

        public override string GetOperationString()
        {
            return Properties.Resources.USERMGT_OPERATION_MODIFYACCOUNTPOLICIES;
        }
    }
}
