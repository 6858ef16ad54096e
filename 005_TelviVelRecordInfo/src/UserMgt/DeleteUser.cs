/*
 * Audit entry for deleting a user; the description puts the user name from the inherited key into
 * the resource text.
 */
namespace TelviVel.RecordInfo.UserMgt
{
    /// <summary>
    /// 删除用户
    /// </summary>
    internal class DeleteUser
        : DALVEVIK_AuditTrailLog<UserIdentificationRecordkey, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.USERMGT_RECORD_DELETEUSER, m_recordKey.Username);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.USERMGT_OPERATION_DELETEUSER;
        }
    }
}
