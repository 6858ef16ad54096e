/*
 * Reads all audit records of a session, or replaces them wholesale with a given list.
 */
using System.Collections.Generic;

namespace ZennoLin.Repositories.ExperimentAuditTrail
{
    public interface IExperimentAuditSessionRecordsDataAccessor
    {
        List<ExperimentAuditRecord> GetAllRecords();

        void ReplaceAllRecordsTo(List<ExperimentAuditRecord> allRecords);
    }
}
