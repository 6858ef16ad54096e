/*
 * Describes a role's permission changes. The key gathers revoked and added permission resource IDs
 * without duplicates, and each ID is looked up in a permission-name resource set for the current
 * UI culture. The joined names then fill the template, with role name, added list and revoked list
 * as arguments 0, 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TelviVel.Properties;
using System.Resources;
using System.Globalization;

namespace TelviVel.RecordInfo.UserMgt
{
    internal class ModifyRolePermission : DALVEVIK_AuditTrailLog<ModifyRolePermissionRecordKey, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            string revokedPermssionListString = GetLocalizedPermissionNameList(m_recordKey.RevokedPermissionResourceIdList);
            string addedPermssionListString = GetLocalizedPermissionNameList(m_recordKey.AddedPermissionResourceIdList);
            // Added names go to placeholder 1 and revoked names to placeholder 2, which is the
            // reverse of the order in which they are computed.
            return string.Format(Resources.USERMGT_RECORD_MODIFYROLEPERMISSION, m_recordKey.RoleName, addedPermssionListString, revokedPermssionListString);
        }

        public override string GetOperationString()
        {
            return Resources.USERMGT_OPERATION_MODIFYROLE;
        }

        private static string GetLocalizedPermissionNameList(IReadOnlyList<string> permissionResourceIdList)
        {
            List<string> permissionNameList = new List<string>();
            foreach(string resourceId in permissionResourceIdList)
            {
                // GetString returns null for an unknown ID, and string.Join writes a null element
                // as empty. A missing name therefore leaves an empty slot between separators.
                string localizedString = PermissionResourceIntepreter.GetLocalizedString(resourceId, CultureInfo.CurrentUICulture);
                permissionNameList.Add(localizedString);
            }
            return string.Join(Resources.STRING_TEXT_COMMASYMBOL, permissionNameList);
        }

    }

    public class ModifyRolePermissionRecordKey : RoleIdentificationRecordkey
    {
        public IReadOnlyList<string> RevokedPermissionResourceIdList
        {
            get
            {
                return _RevokedPermissionList;
            }
        }

        public IReadOnlyList<string> AddedPermissionResourceIdList
        {
            get
            {
                return _AddedPermissionList;
            }
        }

        /// <summary>
        /// An ID already in the revoked list is ignored, so the list keeps first-insertion order.
        /// The added list is not checked, so one ID can appear in both lists.
        /// </summary>
        public void AddRevokedPermissionResourceId(string resourceId)
        {
            if (!_RevokedPermissionList.Contains(resourceId))
            {
                _RevokedPermissionList.Add(resourceId);
            }
        }

        public void AddAssignedPermissionResourceId(string resourceId)
        {
            if (!_AddedPermissionList.Contains(resourceId))
            {
                _AddedPermissionList.Add(resourceId);
            }
        }

        private readonly List<string> _RevokedPermissionList = new List<string>();
        private readonly List<string> _AddedPermissionList = new List<string>();
    }

    public static class PermissionResourceIntepreter
    {
        public static string GetLocalizedString(string resourceId, CultureInfo cultureInfo)
        {
            return ResourceManager.GetString(resourceId, cultureInfo);
        }

        /// <summary>
        /// One shared manager serves the permission-name resources in this assembly. A lookup
        /// throws MissingManifestResourceException if no matching resource set exists.
        /// </summary>
        private static readonly ResourceManager ResourceManager =
            new ResourceManager(@"TelviVel.Properties.PermissionNamesRes",
                                typeof(PermissionResourceIntepreter).Assembly);
    }
}
