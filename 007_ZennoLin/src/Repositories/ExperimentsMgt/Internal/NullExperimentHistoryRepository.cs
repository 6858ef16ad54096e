/*
 * An IExperimentHistoryRepository that stores and reports nothing. Deletions, updates, audit
 * additions and Dispose are empty, and every list query returns a fresh empty list.
 * CreateExperiment and ImportExperiment return null, so callers must accept a null digest from
 * either. recursiveSubDirectories makes no difference.
 */
using System;
using System.Collections.Generic;
using ZennoLin.Repositories.ExperimentAuditTrail;

namespace ZennoLin.Repositories.ExperimentsMgt.Internal;

class NullExperimentHistoryRepository : IExperimentHistoryRepository
{
    public void Dispose()
    {
    }

    /// <summary>
    /// All parameters are ignored. A new list is returned on each call, so a caller may modify it
    /// without affecting later results.
    /// </summary>
    public List<ExperimentDigest> GetExperimentsInVirtualDirectory(long virtualDirecotryId, bool recursiveSubDirectories = false)
    {
        return new List<ExperimentDigest>();
    }

    public List<ExperimentDigest> GetExperimentsInConcretePath(long concretePathId)
    {
        return new List<ExperimentDigest>();
    }

    public ExperimentDigest CreateExperiment(ExperimentParameter parameter, List<ExperimentAuditRecord> auditRecords)
    {
        return null;
    }

    public void DeleteExperiment(Guid experimentId, List<ExperimentAuditRecord> deletionAuditRecords)
    {
    }

    public void DeleteExperiments(Dictionary<Guid, List<ExperimentAuditRecord>> dictExperimentId2DeletionAuditRecords)
    {
    }

    public void AddAuditRecordsFor(Guid experimentId, List<ExperimentAuditRecord> auditRecords)
    {
    }

    public void UpdateExperimentDigest(Guid experimentId, UpdateExperimentDigestParameters updateParams, List<ExperimentAuditRecord> auditRecords)
    {
    }

    public void UpdateExperimentDigests(Dictionary<Guid, Tuple<UpdateExperimentDigestParameters, List<ExperimentAuditRecord>>> updatesParams)
    {
    }

    public ExperimentDigest ImportExperiment(ExperimentParameter parameter, List<ExperimentAuditRecord> auditRecords)
    {
        return null;
    }

    public List<ExperimentDigest> GetAllExperiments()
    {
        return new List<ExperimentDigest>();
    }
}
