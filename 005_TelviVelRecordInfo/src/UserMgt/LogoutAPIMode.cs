/*
 * Audit entry for a logout in API mode, with no key data, sharing the logout operation text.
 */
namespace TelviVel.RecordInfo.UserMgt
{
    /// <summary>
    /// APIMode登出
    /// </summary>
    internal class LogoutAPIMode
        : DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.USERMGT_RECORD_LOGOUT_APIMODE);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.USERMGT_OPERATION_LOGOUT;
        }
    }
}
