using System.Collections.Generic;

namespace ZennoLin.Repositories.SystemAuditTrail.Internal
{
    /// <summary>
    /// A reposiory of storing system audit history data. This repository ignores any data given to it, acting like
    /// a NULL Object.
    /// </summary>
    internal class NullSystemAuditHistoryRepository : ISystemAuditHistoryRepository
    {
        /// <summary>
        /// It holds no resources, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
            
        }

        /// <summary>
        /// Add an System audit record to back storage.
        /// </summary>
        /// <param name="record"></param>
        public void AddRecord(SystemAuditRecord record)
        {

        }

        /// <summary>
        /// Add multiple system audit record to back storage.
        /// </summary>
        /// <param name="records"></param>
        public void AddRecords(IEnumerable<SystemAuditRecord> records)
        {

        }
    }
}
