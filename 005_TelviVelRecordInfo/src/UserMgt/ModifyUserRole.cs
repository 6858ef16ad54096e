/*
 * Joins the user's old and new role lists with the resource separator. It formats them after the
 * username as arguments 1 and 2, and the operation label is the shared modify-user resource.
 */
using System.Collections.Generic;
using System.Linq;
using TelviVel.Properties;

namespace TelviVel.RecordInfo.UserMgt
{
    internal class ModifyUserRole : DALVEVIK_AuditTrailLog<UserIdentificationRecordkey, RecordValueSingleValue<List<string>>>
    {
        public override string GetDescriptionString()
        {
            string joinString = Resources.STRING_TEXT_COMMASYMBOL;
            // An empty list joins to an empty string, while a null list makes string.Join throw
            // ArgumentNullException.
            string oldValueString = string.Join(joinString, m_oldValue.Value);
            string newValueString = string.Join(joinString, m_newValue.Value);
            return string.Format(Resources.USERMGT_RECORD_MODIFYUSERROLE, m_recordKey.Username, oldValueString, newValueString);
        }

        public override string GetOperationString()
        {
            return Resources.USERMGT_OPERATION_MODIFYUSER;
        }
    }
}
