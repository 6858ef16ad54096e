/*
 * Converts the old and new enabled flags to yes or no resource strings and formats them after the
 * username as arguments 1 and 2. The label is the shared modify-user resource.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.UserMgt
{
    internal class ModifyUserUsability : DALVEVIK_AuditTrailLog<UserIdentificationRecordkey, RecordValueSingleValue<bool>>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Resources.USERMGT_RECORD_MODIFYUSERUSABILITY, m_recordKey.Username, ConvertBooleanToString(m_oldValue.Value), ConvertBooleanToString(m_newValue.Value));
        }

        public override string GetOperationString()
        {
            return Resources.USERMGT_OPERATION_MODIFYUSER;
        }

        /// <summary>
        /// False gives the no string and true gives the yes string.
        /// </summary>
        private static string ConvertBooleanToString(bool isEnabled)
        {
            if (!isEnabled)
            {
                return Resources.USERMGT_COMMON_NO;
            }
            return Resources.USERMGT_COMMON_YES;
        }
    }
}
