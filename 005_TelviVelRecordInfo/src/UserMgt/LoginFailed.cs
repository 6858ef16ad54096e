/*
 * Audit entry for a failed login that names the user, under the same login operation text as a
 * successful login.
 */
namespace TelviVel.RecordInfo.UserMgt
{
    /// <summary>
    /// 登录失败
    /// </summary>
    internal class LoginFailed
        : DALVEVIK_AuditTrailLog<UserIdentificationRecordkey, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.USERMGT_RECORD_LOGINFAILED, m_recordKey.Username);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.USERMGT_OPERATION_LOGIN;
        }
    }
}
