/*
 * Builds the audit text for creating a user from the user name, full name, role names and enabled
 * flag held in CreateUserRecordKey.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelviVel.RecordInfo.UserMgt
{
    /// <summary>
    /// 创建用户操作的审计跟踪记录
    /// </summary>
    internal class CreateUser
        : DALVEVIK_AuditTrailLog<CreateUserRecordKey, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            // The flag is shown as the localized yes or no text.
            var enabled = (m_recordKey.IsUserEnabled) ? 
                Properties.Resources.USERMGT_COMMON_YES : Properties.Resources.USERMGT_COMMON_NO;
            var roleNames = string.Join(Properties.Resources.STRING_TEXT_COMMASYMBOL, m_recordKey.RoleNames);
            var description = string.Format(Properties.Resources.USERMGT_RECORD_CREATEUSER,
                m_recordKey.Username, m_recordKey.FullName, roleNames, enabled);
            return description;
        }

        public override string GetOperationString()
        {
            return Properties.Resources.USERMGT_OPERATION_CREATEUSER;
        }
    }

    /// <summary>
    /// 创建用户操作的审计跟踪记录Log的上下文信息
    /// </summary>
    public class CreateUserRecordKey : RecordKeyBase
    {
        public string Username { get; set; }
        public string FullName { get; set; }

        /// <summary>
        /// Set only by the constructor, so it starts as an empty list; RoleNames exposes the same
        /// list as a plain sequence.
        /// </summary>
        List<string> RoleNameList { get; set; }
        public IEnumerable<string> RoleNames
        {
            get { return RoleNameList; }
        }

        public bool IsUserEnabled { get; set; }

        public CreateUserRecordKey()
        {
            RoleNameList = new List<string>();
        }

        public void AddRoleName(string roleName)
        {
            // Drops null, empty and whitespace-only names but keeps repeats, unlike the role lists
            // on the signature keys.
            if (string.IsNullOrWhiteSpace(roleName)) return;
            RoleNameList.Add(roleName);
        }
    }
}
