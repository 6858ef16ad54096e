/*
 * Audit entry for turning account lockout enforcement on or off. The old and new flags become
 * localized yes or no words and fill the resource text, old value first.
 */
namespace TelviVel.RecordInfo.UserMgt
{
    internal class ModifyEnforceAccountLockout
        : DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueSingleValue<bool>>
    {
        public override string GetDescriptionString()
        {
            var oldValueString = GetFreidlyDescription(m_oldValue.Value);
            var newValueString = GetFreidlyDescription(m_newValue.Value);

            var description = string.Format(Properties.Resources.USERMGT_RECORD_MODIFYAP_ENFORCEACCOUNTLOCKOUT,
                oldValueString, newValueString);

            return description;
        }

        /// <summary>
        /// The same account-policy operation text as the other policy-change entries.
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.USERMGT_OPERATION_MODIFYACCOUNTPOLICIES;
        }

        /// <summary>
        /// Maps false to the no text and true to the yes text.
        /// </summary>
        private static string GetFreidlyDescription(bool boolValue)
        {
            if (boolValue == false)
            {
                return Properties.Resources.USERMGT_COMMON_NO;
            }
            else
            {
                return Properties.Resources.USERMGT_COMMON_YES;
            }
        }
    }
}
