/*
 * Renders the key's revoked and added role-name lists through the helper. It passes them after the
 * key as arguments 1 and 2, revoked first. The operation label is a fixed resource string.
 */
using System.Collections.Generic;
using System.Linq;
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    internal class ModifySignatureLevelRole : DALVEVIK_AuditTrailLog<RecordKeyModifySignatureRole, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            string revokedRoleListString = GetLocalizedRoleNameList(m_recordKey.RevokedRoleNameList);
            string addedRoleListString = GetLocalizedRoleNameList(m_recordKey.AddedRoleNameList);
            return string.Format(Resources.STRING_MESSAGE_MODIFYSIGNATURELEVELROLE, m_recordKey.Key, revokedRoleListString, addedRoleListString);
        }

        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_MODIFYSIGNATURELEVELROLE;
        }

        /// <summary>
        /// Copies the names into a new list and joins them with the resource separator in list
        /// order. An empty list gives an empty string, and a null list throws in the foreach.
        /// </summary>
        private static string GetLocalizedRoleNameList(IReadOnlyList<string> roleNameList)
        {
            List<string> roleList = new List<string>();
            foreach (string roleName in roleNameList)
            {
                roleList.Add(roleName);
            }
            return string.Join(Resources.STRING_TEXT_COMMASYMBOL, roleList);
        }
    }
}
