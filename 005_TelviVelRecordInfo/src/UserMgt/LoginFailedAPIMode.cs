/*
 * Audit entry for a failed login in API mode that names the user, sharing the login operation text
 * with the other login entries.
 */
namespace TelviVel.RecordInfo.UserMgt
{
    /// <summary>
    /// APIMode登录失败
    /// </summary>
    internal class LoginFailedAPIMode
        : DALVEVIK_AuditTrailLog<UserIdentificationRecordkey, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.USERMGT_RECORD_LOGINFAILED_APIMODE, m_recordKey.Username);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.USERMGT_OPERATION_LOGIN;
        }
    }
}
