/*
 * Appends user management audit records singly or from any enumerable; it exposes no read methods.
 */
using System;
using System.Collections.Generic;
using ZennoLin.Internal.DbContxt;

namespace ZennoLin.Repositories.UserMgt
{
    public interface IUserManagementAuditHistoryRepository : IDisposable
    {
        void AddRecord(UserManagementAuditRecord record);
        void AddRecords(IEnumerable<UserManagementAuditRecord> records);
    }
}
