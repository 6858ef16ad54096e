/*
 * Copies the key's role names into a list and joins them with the resource separator. It then
 * formats the level name, the maximum sign count and the joined roles as arguments 0, 1 and 2 of
 * the create-level message. The operation label is fixed.
 */
using System.Collections.Generic;
using System.Linq;
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    internal class CreateSignatureLevel : DALVEVIK_AuditTrailLog<RecordKeyCreateSignatureLevel, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            List<string> roleNameList = new List<string>();
            foreach (string roleName in m_recordKey.RoleNameList)
            {
                roleNameList.Add(roleName);
            }
            // An empty role list joins to an empty string, which leaves argument 2 blank in the
            // message.
            string roleNameString = string.Join(Resources.STRING_TEXT_COMMASYMBOL, roleNameList);
            return string.Format(Resources.STRING_MESSAGE_CREATESIGNATURELEVEL, m_recordKey.LevelName, m_recordKey.LevelMaxSignCount, roleNameString);
        }

        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_CREATESIGNATURELEVEL;
        }
    }
}
