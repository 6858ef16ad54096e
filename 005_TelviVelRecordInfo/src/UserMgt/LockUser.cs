/*
 * Audit entry for locking a user account; the description puts the user name from the inherited
 * key into the resource text.
 */
namespace TelviVel.RecordInfo.UserMgt
{
    /// <summary>
    /// 锁定用户账号
    /// </summary>
    internal class LockUser
        : DALVEVIK_AuditTrailLog<UserIdentificationRecordkey, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.USERMGT_RECORD_LOCKUSER, m_recordKey.Username);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.USERMGT_OPERATION_LOCKUSER;
        }
    }
}
