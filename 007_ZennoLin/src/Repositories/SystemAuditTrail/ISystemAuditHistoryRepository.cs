/*
 * Appends system audit records one at a time or from any enumerable; disposable.
 */
using System.Collections.Generic;
using ZennoLin.Internal.DbContxt;
using System;

namespace ZennoLin.Repositories.SystemAuditTrail
{
    public interface ISystemAuditHistoryRepository : System.IDisposable
    {
        void AddRecord(SystemAuditRecord record);
        void AddRecords(IEnumerable<SystemAuditRecord> records);
    }
}
