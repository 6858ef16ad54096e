/*
 * Audit entry for a password change, with an empty key and no value.
 */
namespace TelviVel.RecordInfo.UserMgt
{
    /// <summary>
    /// 修改登录密码
    /// </summary>
    internal class ChangePassword
        : DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueNullValue>
    {
        /// <summary>
        /// string.Format with no arguments still parses the resource, so doubled braces become
        /// single braces.
        /// </summary>
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.USERMGT_RECORD_CHANGEPASSWORD);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.USERMGT_OPERATION_CHANGEPASSWORD;
        }
    }
}
