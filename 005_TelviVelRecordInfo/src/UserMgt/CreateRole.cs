/*
 * Builds the audit text for creating a role. CreateRoleRecordKey collects the role name, the
 * description and the permission resource ids. CreateRole turns the ids into localized names and
 * joins them into the description.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace TelviVel.RecordInfo.UserMgt
{
    /// <summary>
    /// 创建角色
    /// </summary>
    internal class CreateRole
        : DALVEVIK_AuditTrailLog<CreateRoleRecordKey, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            var permissionResourceStrings = new List<String>();
            // Each id is turned into text in the current UI culture, in the order the ids were
            // added.
            foreach (var resourceId in m_recordKey.PermissionResourceIdList)
            {
                var resourceString = PermissionResourceIntepreter.GetLocalizedString(resourceId, CultureInfo.CurrentUICulture);
                permissionResourceStrings.Add(resourceString);
            }
            // An empty id list gives an empty string here, not an error.
            var permissionResourceStringCombinedString = String.Join(Properties.Resources.STRING_TEXT_COMMASYMBOL, permissionResourceStrings);

            var description = String.Format(Properties.Resources.USERMGT_RECORD_CREATEROLE,
                m_recordKey.RoleName,
                m_recordKey.RoleDescription,
                permissionResourceStringCombinedString);

            return description;
        }

        public override string GetOperationString()
        {
            return Properties.Resources.USERMGT_OPERATION_CREATEROLE;
        }
    }



    public class CreateRoleRecordKey : RecordKeyBase
    {
        public string RoleName { get; set; }
        public string RoleDescription { get; set; }

        /// <summary>
        /// Ids kept in the order first added; AddPermissionResourceId skips exact repeats.
        /// </summary>
        private readonly List<string> _PermissionResourceResourceIdList = new List<string>();
        public IReadOnlyList<string> PermissionResourceIdList
        {
            get { return _PermissionResourceResourceIdList; }
        }

        public void AddPermissionResourceId(string permissionResourceId)
        {
            if (!_PermissionResourceResourceIdList.Contains(permissionResourceId))
            {
                _PermissionResourceResourceIdList.Add(permissionResourceId);
            }
        }
    }
}
