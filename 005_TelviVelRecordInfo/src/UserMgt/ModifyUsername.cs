/*
 * Uses no record key. The old and new username strings fill arguments 0 and 1 of the rename-user
 * template, and the label is the shared modify-user resource.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.UserMgt
{
    internal class ModifyUsername : DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueSingleValue<string>>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Resources.USERMGT_RECORD_MODIFYUSERNAME, m_oldValue.Value, m_newValue.Value);
        }

        public override string GetOperationString()
        {
            return Resources.USERMGT_OPERATION_MODIFYUSER;
        }
    }
}
