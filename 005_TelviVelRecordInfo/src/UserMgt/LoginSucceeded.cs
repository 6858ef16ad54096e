/*
 * Audit entry for a successful login, with no key data; the description is the fixed resource
 * text.
 */
namespace TelviVel.RecordInfo.UserMgt
{
    /// <summary>
    /// 登录成功
    /// </summary>
    internal class LoginSucceeded
        : DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.USERMGT_RECORD_LOGINSUCCEEDED);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.USERMGT_OPERATION_LOGIN;
        }
    }
}
