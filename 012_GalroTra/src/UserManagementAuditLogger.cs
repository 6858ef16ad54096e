/*
 * Builds audit trail entries for user and role management events and hands each one to the audit
 * trail manager. Every method follows the same order. It asks TelviVel_Factory.CreateAuditTrailLog
 * for an entry tied to one EnumOperateID, then casts the entry's RecordKey, OldValue and NewValue
 * to the concrete types that operation is expected to carry. It fills them from the User, Role or
 * Permission arguments and passes the entry to TelviVel_Factory.AuditTrailManage.AddAuditTrailLog.
 * The Modify methods first compare old and new values and return false without creating an entry
 * when nothing changed. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CTG_Entities;
using CTG_Entities.Comparer;
using CTG_Entities.Extensions;
using TelviVel;
using TelviVel.RecordInfo;
using TelviVel.RecordInfo.UserMgt;

namespace GalroTra
{
    internal static class UserManagementAuditLogger
    {
        /// <summary>
        /// 新增建立使用者的稽核軌跡
        /// </summary> 
        public static void AddCreateUserAuditLog(User user)
        {
            // The operation id decides which record key and value types the returned entry
            // carries, and the casts below depend on that pairing. Here the key is a
            // CreateUserRecordKey, while most other user methods use a
            // UserIdentificationRecordkey.
            IAuditTrailLog logInfo = TelviVel_Factory.CreateAuditTrailLog(EnumOperateID.UserManagement_CreateUser);
            // The UserManagement_CreateUser operation must give a CreateUserRecordKey. If it does
            // not, the next line throws a NullReferenceException.
            CreateUserRecordKey recordKey = logInfo.RecordKey as CreateUserRecordKey;
            recordKey.Username = user.GetName();
            recordKey.FullName = user.GetDisplayName();
            // Role names are added in the order user.Roles enumerates them. A user with no roles
            // still gets a create entry, with an empty set of role names.
            foreach (Role role in user.Roles)
            {
                recordKey.AddRoleName(role.Name);
            }
            recordKey.IsUserEnabled = user.Enabled;
            TelviVel_Factory.AuditTrailManage.AddAuditTrailLog(logInfo);
        }

        /// <summary>
        /// 新增刪除使用者的稽核軌跡
        /// </summary>
        /// <param name="user">要刪除的使用者</param>
        public static void AddDeleteUserAuditLog(User user)
        {
            IAuditTrailLog logInfo = TelviVel_Factory.CreateAuditTrailLog(EnumOperateID.UserManagement_DeleteUser);
            // A deletion records only the user name and sets no old or new values.
            UserIdentificationRecordkey recordKey = logInfo.RecordKey as UserIdentificationRecordkey;
            recordKey.Username = user.GetName();
            TelviVel_Factory.AuditTrailManage.AddAuditTrailLog(logInfo);
        }

        /// <summary>
        /// 新增修改使用者欄位的稽核軌跡
        /// </summary>
        /// <param name="operationId">操作編號，指示修改了什麼欄位</param>
        /// <param name="user">要修改的使用者</param>
        /// <param name="oldFieldValue">舊的欄位值</param>
        /// <param name="newFieldValue">新的欄位值</param>
        /// <returns>是否添加了稽核軌跡</returns>
        public static bool AddModifyUserFieldAuditLog(EnumOperateID operationId, User user,
                                                      string oldFieldValue, string newFieldValue)
        {
            // The comparison is ordinal and case-sensitive, so "Admin" to "admin" is logged. Two
            // nulls compare equal and return false, but null against "" differs and creates an
            // entry.
            if (string.CompareOrdinal(oldFieldValue, newFieldValue) == 0)
            {
                return false;
            }

            IAuditTrailLog logInfo = TelviVel_Factory.CreateAuditTrailLog(operationId);
            UserIdentificationRecordkey recordKey = logInfo.RecordKey as UserIdentificationRecordkey;
            // Only this key cast is null-checked. If an operation id's key is not a
            // UserIdentificationRecordkey, the entry is still written, just without a user name.
            // The value casts below have no such check.
            if (recordKey != null)
            {
                recordKey.Username = user.GetName();
            }
            (logInfo.OldValue as RecordValueSingleValue<string>).Value = oldFieldValue;
            (logInfo.NewValue as RecordValueSingleValue<string>).Value = newFieldValue;
            // The return value tells the caller whether an entry was actually written for this
            // field.
            TelviVel_Factory.AuditTrailManage.AddAuditTrailLog(logInfo);

            return true;
        }

        /// <summary>
        /// 新增修改使用者角色的稽核軌跡
        /// </summary>
        /// <param name="user">要修改的使用者</param>
        /// <param name="oldRoles">修改前的角色清單</param>
        /// <param name="newRoles">修改後的角色清單</param>
        /// <returns>是否添加了稽核軌跡</returns>
        public static bool AddModifyUserRoleAuditLog(User user, ICollection<Role> oldRoles, ICollection<Role> newRoles)
        {
            RoleComparer comparer = new RoleComparer();
            // Both lists are sorted by Id so that order alone doesn't count as a change. For
            // example, old roles with Ids [3, 1] and new roles with Ids [1, 3] both become [1, 3]
            // and are compared pairwise through RoleComparer.
            var oldOrderedRoles = oldRoles.OrderBy(x => x.Id);
            var newOrderedRoles = newRoles.OrderBy(x => x.Id);
            // SequenceEqual also compares lengths, so duplicates matter. Ids [1, 1, 3] against [1,
            // 3] count as a change and are logged.
            if (oldOrderedRoles.SequenceEqual(newOrderedRoles, comparer))
            {
                return false;
            }

            IAuditTrailLog logInfo = TelviVel_Factory.CreateAuditTrailLog(EnumOperateID.UserManagement_ModifyUserRole);
            (logInfo.RecordKey as UserIdentificationRecordkey).Username = user.GetName();
            // These casts are not checked, so UserManagement_ModifyUserRole must give List<string>
            // values, or this line throws a NullReferenceException.
            RecordValueSingleValue<List<string>> oldValue = logInfo.OldValue as RecordValueSingleValue<List<string>>;
            // A new list replaces whatever value the factory set. Names are taken from oldRoles in
            // its original order, not the sorted order used above, and the same applies to
            // newRoles below.
            oldValue.Value = new List<string>();
            foreach (Role role in oldRoles)
            {
                oldValue.Value.Add(role.Name);
            }
            RecordValueSingleValue<List<string>> newValue = logInfo.NewValue as RecordValueSingleValue<List<string>>;
            newValue.Value = new List<string>();
            foreach (Role role in newRoles)
            {
                newValue.Value.Add(role.Name);
            }
            TelviVel_Factory.AuditTrailManage.AddAuditTrailLog(logInfo);

            return true;
        }

        /// <summary>
        /// 新增修改使用者可用性的稽核軌跡
        /// </summary>
        /// <param name="user">要修改的使用者</param>
        /// <param name="oldEnabledValue">舊的可用性</param>
        /// <param name="newEnabledValue">新的可用性</param>
        /// <returns>是否添加了稽核軌跡</returns>
        public static bool AddModifyUserUsabilityAuditLog(User user, bool oldEnabledValue, bool newEnabledValue)
        {
            // When the flag is unchanged, for example true to true, the method returns false and
            // no entry is created.
            if (oldEnabledValue == newEnabledValue)
            {
                return false;
            }

            IAuditTrailLog logInfo = TelviVel_Factory.CreateAuditTrailLog(EnumOperateID.UserManagement_ModifyUserUsability);
            (logInfo.RecordKey as UserIdentificationRecordkey).Username = user.GetName();
            (logInfo.OldValue as RecordValueSingleValue<bool>).Value = oldEnabledValue;
            (logInfo.NewValue as RecordValueSingleValue<bool>).Value = newEnabledValue;
            TelviVel_Factory.AuditTrailManage.AddAuditTrailLog(logInfo);

            return true;
        }

        /// <summary>
        /// 新增鎖定使用者的稽核軌跡
        /// </summary>
        /// <param name="user">要鎖定的使用者</param>
        public static void AddLockUserAuditLog(User user)
        {
            // Lock, unlock and reset-password entries differ only in their operation id. Each one
            // records just the user name.
            IAuditTrailLog logInfo = TelviVel_Factory.CreateAuditTrailLog(EnumOperateID.UserManagement_LockUser);
            (logInfo.RecordKey as UserIdentificationRecordkey).Username = user.GetName();
            TelviVel_Factory.AuditTrailManage.AddAuditTrailLog(logInfo);
        }

        /// <summary>
        /// 新增解除帳號鎖定的稽核軌跡
        /// </summary>
        /// <param name="user">要解除鎖定的使用者</param>
        public static void AddUnlockUserAuditLog(User user)
        {
            IAuditTrailLog logInfo = TelviVel_Factory.CreateAuditTrailLog(EnumOperateID.UserManagement_UnlockUser);
            (logInfo.RecordKey as UserIdentificationRecordkey).Username = user.GetName();
            TelviVel_Factory.AuditTrailManage.AddAuditTrailLog(logInfo);
        }

        /// <summary>
        /// 新增變更密碼的稽核軌跡
        /// </summary>
        public static void AddChangePasswordAuditLog()
        {
            // A password change sets no user name. The entry carries only what the factory
            // supplies for this operation id.
            IAuditTrailLog logInfo = TelviVel_Factory.CreateAuditTrailLog(EnumOperateID.UserManagement_ChangePassword);
            TelviVel_Factory.AuditTrailManage.AddAuditTrailLog(logInfo);
        }

        /// <summary>
        /// 新增重設密碼的稽核軌跡
        /// </summary>
        /// <param name="user">要重設密碼的使用者</param>
        public static void AddResetPasswordAuditLog(User user)
        {
            IAuditTrailLog logInfo = TelviVel_Factory.CreateAuditTrailLog(EnumOperateID.UserManagement_ResetPassword);
            (logInfo.RecordKey as UserIdentificationRecordkey).Username = user.GetName();
            TelviVel_Factory.AuditTrailManage.AddAuditTrailLog(logInfo);
        }

        /// <summary>
        /// 新增登入成功動作的稽核軌跡
        /// </summary>
        public static void AddLoginSucceededAuditLog()
        {
            IAuditTrailLog logInfo = null;
            // API-mode sessions use separate operation ids. The same kind of login is recorded
            // under a different id depending on UserSession.IsAPIMode at the time of the call.
            if (UserSession.IsAPIMode)
            {
                logInfo = TelviVel_Factory.CreateAuditTrailLog(EnumOperateID.UserManagement_LoginSucceeded_APIMode);
            }
            else
            {
                logInfo = TelviVel_Factory.CreateAuditTrailLog(EnumOperateID.UserManagement_LoginSucceeded);
            }
            TelviVel_Factory.AuditTrailManage.AddAuditTrailLog(logInfo);
        }

        /// <summary>
        /// 新增登入失敗動作的稽核軌跡
        /// </summary>
        /// <param name="user">要登入的使用者</param>
        public static void AddLoginFailedAuditLog(User user)
        {
            IAuditTrailLog logInfo = null;
            // Failed logins record the name of the user who tried to log in. The succeeded-login
            // and logout entries set no user name.
            if (UserSession.IsAPIMode)
            {
                logInfo = TelviVel_Factory.CreateAuditTrailLog(EnumOperateID.UserManagement_LoginFailed_APIMode);
            }
            else
            {
                logInfo = TelviVel_Factory.CreateAuditTrailLog(EnumOperateID.UserManagement_LoginFailed);
            }
            (logInfo.RecordKey as UserIdentificationRecordkey).Username = user.GetName();
            TelviVel_Factory.AuditTrailManage.AddAuditTrailLog(logInfo);
        }

        /// <summary>
        /// 新增登出動作的稽核軌跡
        /// </summary>
        public static void AddLogoutAuditLog()
        {
            // The same API-mode switch as for login chooses between the two logout operation ids.
            IAuditTrailLog logInfo = null;
            if (UserSession.IsAPIMode)
            {
                logInfo = TelviVel_Factory.CreateAuditTrailLog(EnumOperateID.UserManagement_Logout_APIMode);
            }
            else
            {
                logInfo = TelviVel_Factory.CreateAuditTrailLog(EnumOperateID.UserManagement_Logout);
            }
            TelviVel_Factory.AuditTrailManage.AddAuditTrailLog(logInfo);
        }

        /// <summary>
        /// 新增建立角色的稽核軌跡
        /// </summary>
        /// <param name="newRole">新的角色</param>
        public static void AddCreateRoleAuditLog(Role newRole)
        {
            IAuditTrailLog logInfo = TelviVel_Factory.CreateAuditTrailLog(EnumOperateID.UserManagement_CreateRole);
            // The UserManagement_CreateRole operation must give a CreateRoleRecordKey for this cast
            // to be non-null.
            CreateRoleRecordKey recordKey = logInfo.RecordKey as CreateRoleRecordKey;
            // The description is recorded as given. The role's permissions are added to the same
            // key below.
            recordKey.RoleName = newRole.Name;
            recordKey.RoleDescription = newRole.Description;
            // Only leaf permissions, those with no SubPermissions, are recorded. For example, if a
            // role holds parent P with two sub-permissions and leaf C1, only C1's Name goes into
            // the entry.
            foreach (Permission p in newRole.Permissions)
            {
                // 檢查已指派給角色的權限是不是父權限
                if (p.SubPermissions.Count == 0)
                {
                    recordKey.AddPermissionResourceId(p.Name);
                }
            }
            TelviVel_Factory.AuditTrailManage.AddAuditTrailLog(logInfo);
        }

        /// <summary>
        /// 新增刪除角色的稽核軌跡
        /// </summary>
        /// <param name="role">要刪除的角色</param>
        public static void AddDeleteRoleAuditLog(Role role)
        {
            // Roles are identified by name through RoleIdentificationRecordkey, which plays the
            // part the user key plays for users.
            IAuditTrailLog logInfo = TelviVel_Factory.CreateAuditTrailLog(EnumOperateID.UserManagement_DeleteRole);
            (logInfo.RecordKey as RoleIdentificationRecordkey).RoleName = role.Name;
            TelviVel_Factory.AuditTrailManage.AddAuditTrailLog(logInfo);
        }

        /// <summary>
        /// 新增變更角色名稱的稽核軌跡
        /// </summary>
        /// <param name="oldRoleName">舊的角色名稱</param>
        /// <param name="newRoleName">新的角色名稱</param>
        /// <returns>是否添加了稽核軌跡</returns>
        public static bool AddModifyRoleNameAuditLog(string oldRoleName, string newRoleName)
        {
            // The check is ordinal, so renaming "Operator" to "operator" is logged. Two null names
            // return false.
            if (string.CompareOrdinal(oldRoleName, newRoleName) == 0)
            {
                return false;
            }

            // No record key is filled here. The old and new names in the values are what identify
            // the role.
            IAuditTrailLog logInfo = TelviVel_Factory.CreateAuditTrailLog(EnumOperateID.UserManagement_ModifyRoleName);
            (logInfo.OldValue as RecordValueSingleValue<string>).Value = oldRoleName;
            (logInfo.NewValue as RecordValueSingleValue<string>).Value = newRoleName;
            TelviVel_Factory.AuditTrailManage.AddAuditTrailLog(logInfo);

            return true;
        }

        /// <summary>
        /// 新增變更角色描述的稽核軌跡
        /// </summary>
        /// <param name="role">角色描述被變更的角色</param>
        /// <param name="oldDescription">舊的描述</param>
        /// <param name="newDescription">新的描述</param>
        /// <returns>是否添加了稽核軌跡</returns>
        public static bool AddModifyRoleDescriptionAuditLog(Role role, string oldDescription, string newDescription)
        {
            // The check is ordinal, so a description going from null to "" counts as a change and
            // is logged.
            if (string.CompareOrdinal(oldDescription, newDescription) == 0)
            {
                return false;
            }

            IAuditTrailLog logInfo = TelviVel_Factory.CreateAuditTrailLog(EnumOperateID.UserManagement_ModifyRoleDescription);
            (logInfo.RecordKey as RoleIdentificationRecordkey).RoleName = role.Name;
            (logInfo.OldValue as RecordValueSingleValue<string>).Value = oldDescription;
            (logInfo.NewValue as RecordValueSingleValue<string>).Value = newDescription;
            TelviVel_Factory.AuditTrailManage.AddAuditTrailLog(logInfo);

            return true;
        }

        /// <summary>
        /// 新增變更角色權限的稽核軌跡
        /// </summary>
        /// <param name="role">權限被指派/撤銷的角色</param>
        /// <param name="revokedPermissions">被撤銷的權限清單</param>
        /// <param name="addedPermissions">被指派的權限清單</param>
        /// <returns>是否添加了稽核軌跡</returns>
        public static bool AddModifyRolePermissionAuditLog(Role role,
                                                           IReadOnlyList<Permission> revokedPermissions,
                                                           IReadOnlyList<Permission> addedPermissions)
        {
            // The method returns false only when both lists are empty. If the lists hold only
            // parent permissions, the leaf filter below skips them all, yet an entry is still
            // written and true is returned.
            if (revokedPermissions.Count == 0 && addedPermissions.Count == 0)
            {
                return false;
            }

            IAuditTrailLog logInfo = TelviVel_Factory.CreateAuditTrailLog(EnumOperateID.UserManagement_ModifyRolePermission);
            ModifyRolePermissionRecordKey recordKey = logInfo.RecordKey as ModifyRolePermissionRecordKey;
            recordKey.RoleName = role.Name;

            // 記錄新的指派權限
            foreach (Permission permission in addedPermissions)
            {
                // 檢查已指派給角色的權限是不是父權限
                if (permission.SubPermissions.Count == 0)
                {
                    // Assigned and revoked names go into separate lists on the key, so handling
                    // added permissions first affects only the order within each list.
                    recordKey.AddAssignedPermissionResourceId(permission.Name);
                }
            }
            // 記錄被撤銷的權限
            foreach (Permission permission in revokedPermissions)
            {
                // The same leaf-only rule applies to revoked permissions, so revoking parent P
                // alone adds nothing to the revoked list.
                if (permission.SubPermissions.Count == 0)
                {
                    recordKey.AddRevokedPermissionResourceId(permission.Name);
                }
            }
            TelviVel_Factory.AuditTrailManage.AddAuditTrailLog(logInfo);
            // True means an entry was handed to the manager, even when both permission lists on
            // the key ended up empty.
            return true;
        }
    }
}
