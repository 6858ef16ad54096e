/*
 * Formats the old and new integer values as arguments 0 and 1 of the invalid-login-attempts
 * template. The record key is unused, and the label is the shared account-policies resource.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.UserMgt
{
    internal class ModifyInvalidLoginAttempts : DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueSingleValue<int>>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Resources.USERMGT_RECORD_MODIFYAP_INVALIDLOGINATTEMPTS, m_oldValue.Value, m_newValue.Value);
        }

        public override string GetOperationString()
        {
            return Resources.USERMGT_OPERATION_MODIFYACCOUNTPOLICIES;
        }
    }
}
