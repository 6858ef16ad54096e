/*
 * Audit-trail manager that stores only user-management entries and ignores the experiment
 * callbacks it inherits as no-ops. Each accepted log is turned into a UserManagementAuditRecord by
 * serializing its key and old and new values, then written through a repository. A single log is
 * written with one call; a list is filtered, converted, and written as one batch.
 */
using System.Collections.Generic;
using log4net;
using ZennoLin.Repositories;
using ZennoLin.Repositories.UserMgt;
using System.Reflection;

namespace TelviVel
{
    internal class DALVEVIK_AuditTrailManage_UserManagement : DALVEVIK_AuditTrailManage_Default
    {
        // log4net
        internal static ILog m_log = LogManager.GetLogger (MethodBase.GetCurrentMethod ().DeclaringType);
        /// <summary>
        /// Each manager instance gets its own repository, created when the instance is constructed.
        /// </summary>
        internal IUserManagementAuditHistoryRepository _UserMgtHistoryRepository = RepositoryFactory.CreateUserManagementHistoryRepository ();

        public override void AddAuditTrailLog (IAuditTrailLog auditTrailLog)
        {
            // Logs of any other operate type are not stored here, though they still reach the
            // debug line below.
            if (auditTrailLog.OperateType == EnumOperateType.UserManagement)
            {
                AddUserManageAuditTrailLog (auditTrailLog);
            }

            // Runs for every log, stored or not; in this batch path, non-user-management logs get
            // no trace at all.
            m_log.DebugFormat ("Audit Trail log message:{0}", auditTrailLog.GetDescriptionString ());
        }

        public override void AddAuditTrailLogs (List<IAuditTrailLog> auditTrailLogList)
        {
            if (auditTrailLogList == null || auditTrailLogList.Count == 0)
                return;

            // When nothing in the batch is user-management, the repository is never called.
            List<IAuditTrailLog> userManagementLogs = auditTrailLogList.FindAll (item => item.OperateType == EnumOperateType.UserManagement);
            if (userManagementLogs.Count > 0)
            {
                AddUserManageAuditTrailLog (userManagementLogs);
            }
        }

        #region UserManagement

        internal void AddUserManageAuditTrailLog (IAuditTrailLog auditTrailLog)
        {
            // UserManageMentAuditLog
            UserManagementAuditRecord userManagementAuditLog = GenerateUserManagementAuditLog (auditTrailLog);
            _UserMgtHistoryRepository.AddRecord (userManagementAuditLog);
        }

        /// <summary>
        /// AddUserManageAuditTrailLog
        /// </summary>
        internal void AddUserManageAuditTrailLog (List <IAuditTrailLog> auditLogList)
        {
            // An empty list returns before any record is built or any repository call is made.
            if (auditLogList.Count == 0)
                return;

            List<UserManagementAuditRecord> userManagementAuditLogList = new List<UserManagementAuditRecord> ();
            
            foreach( var auditLog in auditLogList )
            {
                // UserManageMentAuditLog
                UserManagementAuditRecord userManagementAuditLog = GenerateUserManagementAuditLog (auditLog);
                userManagementAuditLogList.Add (userManagementAuditLog);
            }

            // batch into database
            _UserMgtHistoryRepository.AddRecords (userManagementAuditLogList);
        }

        /// <summary>
        /// GenerateUserManagementAuditLog
        /// </summary>
        private UserManagementAuditRecord GenerateUserManagementAuditLog (IAuditTrailLog auditLog)
        {
            // The enum is stored as its integer value, and the local OperateDate is converted back
            // to UTC; for example, 14:00 local at UTC+2 becomes 12:00 UTC.
            var userManageAtRecord = new UserManagementAuditRecord (auditLog.UserID, (int)auditLog.OperateID)
            {
                UtcTimestamp = auditLog.OperateDate.ToUniversalTime ()
            };
            
            // Logs routed here must also implement IDBSerialization; otherwise aus is null and the
            // first Serialize call throws.
            var aus = auditLog as IDBSerialization;

            // CommonData
            userManageAtRecord.CommonData = aus.Serialize_RecordKey ();

            // OldValue
            userManageAtRecord.OldValue = aus.Serialize_OldValue ();

            // NewValue
            userManageAtRecord.NewValue = aus.Serialize_NewValue ();

            return userManageAtRecord;
        }
        #endregion
    }
}
