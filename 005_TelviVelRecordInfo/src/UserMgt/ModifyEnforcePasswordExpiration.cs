/*
 * Maps the old and new boolean settings to yes and no resource strings through the helper, then
 * formats them as arguments 0 and 1. The label is the shared account-policies resource.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.UserMgt
{
    internal class ModifyEnforcePasswordExpiration : DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueSingleValue<bool>>
    {
        public override string GetDescriptionString()
        {
            string oldValueString = GetFreidlyDescription(m_oldValue.Value);
            string newValueString = GetFreidlyDescription(m_newValue.Value);
            return string.Format(Resources.USERMGT_RECORD_MODIFYAP_ENFORCEPWDEXPIRATION, oldValueString, newValueString);
        }

        public override string GetOperationString()
        {
            return Resources.USERMGT_OPERATION_MODIFYACCOUNTPOLICIES;
        }

        /// <summary>
        /// False maps to the no string and true maps to the yes string; there is no other case.
        /// </summary>
        private static string GetFreidlyDescription(bool boolValue)
        {
            if (!boolValue)
            {
                return Resources.USERMGT_COMMON_NO;
            }
            return Resources.USERMGT_COMMON_YES;
        }
    }
}
