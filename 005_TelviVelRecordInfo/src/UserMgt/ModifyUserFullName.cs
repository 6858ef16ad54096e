/*
 * Formats the username from the user key and the old and new full-name strings as arguments 0, 1
 * and 2. The label is the shared modify-user resource.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.UserMgt
{
    internal class ModifyUserFullName : DALVEVIK_AuditTrailLog<UserIdentificationRecordkey, RecordValueSingleValue<string>>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Resources.USERMGT_RECORD_MODIFYUSERFULLNAME, m_recordKey.Username, m_oldValue.Value, m_newValue.Value);
        }

        public override string GetOperationString()
        {
            return Resources.USERMGT_OPERATION_MODIFYUSER;
        }
    }
}
