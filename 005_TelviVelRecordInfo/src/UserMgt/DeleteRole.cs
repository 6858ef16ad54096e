/*
 * Audit entry for deleting a role; the description puts the role name from the inherited key into
 * the resource text.
 */
namespace TelviVel.RecordInfo.UserMgt
{
    /// <summary>
    /// 删除角色
    /// </summary>
    internal class DeleteRole
        : DALVEVIK_AuditTrailLog<RoleIdentificationRecordkey, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.USERMGT_RECORD_DELETEROLE, m_recordKey.RoleName);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.USERMGT_OPERATION_DELETEROLE;
        }
    }
}
