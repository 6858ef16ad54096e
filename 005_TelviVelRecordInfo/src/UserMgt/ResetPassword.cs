/*
 * Formats the username from the user key as argument 0 of the reset-password template and returns
 * a fixed operation label. No old or new value is read.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.UserMgt
{
    internal class ResetPassword : DALVEVIK_AuditTrailLog<UserIdentificationRecordkey, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Resources.USERMGT_RECORD_RESETPASSWORD, m_recordKey.Username);
        }

        public override string GetOperationString()
        {
            return Resources.USERMGT_OPERATION_RESETPASSWORD;
        }
    }
}
