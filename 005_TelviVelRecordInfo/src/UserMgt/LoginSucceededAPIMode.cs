/*
 * Audit entry for a successful login in API mode, with no key data; the description is the fixed
 * resource text.
 */
namespace TelviVel.RecordInfo.UserMgt
{
    /// <summary>
    /// APIMode登录成功
    /// </summary>
    internal class LoginSucceededAPIMode
        : DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.USERMGT_RECORD_LOGINSUCCEEDED_APIMODE);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.USERMGT_OPERATION_LOGIN;
        }
    }
}
