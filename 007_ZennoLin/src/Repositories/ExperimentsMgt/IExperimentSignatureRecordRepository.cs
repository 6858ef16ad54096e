/*
 * Stores signature records per experiment Guid: adds one for a user with a name, comments and
 * time, clears one experiment's records, and lists all records or one experiment's.
 */
using System;
using System.Collections.Generic;

namespace ZennoLin.Repositories.ExperimentsMgt
{
    public interface IExperimentSignatureRecordRepository : IDisposable
    {
        ExperimentSignatureRecord AddNewRecord(Guid experimentId, CTG_Entities.User user, string signatureName, string comments, DateTime datetime);
        void ClearRecords(Guid experimentId);
        List<ExperimentSignatureRecord> GetAllRecords();
        List<ExperimentSignatureRecord> GetAllRecords(Guid experimentId);
    }
}
