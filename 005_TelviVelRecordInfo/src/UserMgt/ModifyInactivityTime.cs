/*
 * Formats the old and new integer values as arguments 0 and 1 of the inactivity-time template. The
 * operation label is the shared account-policies resource, not one specific to this setting.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.UserMgt
{
    internal class ModifyInactivityTime : DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueSingleValue<int>>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Resources.USERMGT_RECORD_MODIFYAP_APPINACTIVITYTIME, m_oldValue.Value, m_newValue.Value);
        }

        public override string GetOperationString()
        {
            return Resources.USERMGT_OPERATION_MODIFYACCOUNTPOLICIES;
        }
    }
}
