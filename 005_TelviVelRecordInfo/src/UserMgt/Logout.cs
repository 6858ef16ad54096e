/*
 * Audit entry for a logout, with no key data; the description is the fixed resource text.
 */
namespace TelviVel.RecordInfo.UserMgt
{
    /// <summary>
    /// 登出
    /// </summary>
    internal class Logout
        : DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.USERMGT_RECORD_LOGOUT);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.USERMGT_OPERATION_LOGOUT;
        }
    }
}
