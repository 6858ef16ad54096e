using System.Collections.Generic;

namespace ZennoLin.Repositories.UserMgt.Internal
{
    /// <summary>
    /// The purpose of this class is to be the NULL implementation of
    /// <see cref="IUserManagementAuditHistoryRepository"/>
    /// </summary>
    /// <since>17.0.0.0</since>
    internal class NullUserManagementAuditHistoryRepository : IUserManagementAuditHistoryRepository
    {
        /// <summary>
        /// Does nothing.
        /// </summary>
        /// <since>17.0.0.0</since>
        public void Dispose()
        {
        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        /// <param name="record">Ignored</param>
        /// <since>17.0.0.0</since>
        public void AddRecord(UserManagementAuditRecord record)
        {

        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        /// <param name="records">Ignored</param>
        /// <since>17.0.0.0</since>
        public void AddRecords(IEnumerable<UserManagementAuditRecord> records)
        {

        }
    }
}
