/*
 * Formats the old and new integer values as arguments 0 and 1 of the password-history-count
 * template. The label is the account-policies resource shared by the other policy records here.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.UserMgt
{
    internal class ModifyHistoryCount : DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueSingleValue<int>>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Resources.USERMGT_RECORD_MODIFYAP_PWDHISTORYCOUNT, m_oldValue.Value, m_newValue.Value);
        }

        public override string GetOperationString()
        {
            return Resources.USERMGT_OPERATION_MODIFYACCOUNTPOLICIES;
        }
    }
}
