/*
 * Implements IExperimentSignatureRecordRepository without storing anything: ClearRecords and
 * Dispose do nothing, each GetAllRecords call returns a new empty list, and AddNewRecord returns
 * null, so callers must be ready for a null record.
 */
using ZennoLin;
using ZennoLin.Repositories.ExperimentsMgt.Internal;
using CTG_Entities;
using System;
using System.Collections.Generic;

namespace ZennoLin.Repositories.ExperimentsMgt.Internal
{
    internal class NullExperimentOperationRecordRepository : IExperimentSignatureRecordRepository
    {
        public void Dispose()
        {
        }

        public ExperimentSignatureRecord AddNewRecord(Guid experimentId, User user, string signatureName, string comments, DateTime datetime)
        {
            // Returns null instead of a record because nothing is stored.
            return null;
        }

        public List<ExperimentSignatureRecord> GetAllRecords(Guid experimentId)
        {
            return new List<ExperimentSignatureRecord>();
        }

        public List<ExperimentSignatureRecord> GetAllRecords()
        {
            return new List<ExperimentSignatureRecord>();
        }

        public void ClearRecords(Guid experimentId)
        {
        }
    }
}
