/*
 * Formats the role name from the role key and the old and new description strings as arguments 0,
 * 1 and 2. The label is the modify-role resource, which the role name and permission records also
 * use.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.UserMgt
{
    internal class ModifyRoleDescription : DALVEVIK_AuditTrailLog<RoleIdentificationRecordkey, RecordValueSingleValue<string>>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Resources.USERMGT_RECORD_MODIFYROLEDESCRIPTION, m_recordKey.RoleName, m_oldValue.Value, m_newValue.Value);
        }

        public override string GetOperationString()
        {
            return Resources.USERMGT_OPERATION_MODIFYROLE;
        }
    }
}
