/*
 * Holds experiment digests and their audit records. Queries return digests for a virtual
 * directory, a concrete path or all experiments. Create and import take an ExperimentParameter and
 * return the stored digest, and every change carries the audit records that describe it.
 */
using System;
using System.Collections.Generic;
using ZennoLin.Repositories.ExperimentAuditTrail;

namespace ZennoLin.Repositories.ExperimentsMgt
{
    public interface IExperimentHistoryRepository : IDisposable
    {
        /// <summary>
        /// Return all experiment digest information in a virtual direcotry.
        /// </summary>
        /// <param name="virtualDirecotryId"></param>
        /// <returns></returns>
        List<ExperimentDigest> GetExperimentsInVirtualDirectory(long virtualDirecotryId, bool recursiveSubDirectories = false);

        /// <summary>
        /// Return all experiment digest information in a concrete path.
        /// </summary>
        /// <param name="concretePathId"></param>
        /// <returns></returns>
        List<ExperimentDigest> GetExperimentsInConcretePath(long concretePathId);

        List<ExperimentDigest> GetAllExperiments();

        ExperimentDigest ImportExperiment(ExperimentParameter parameter, List<ExperimentAuditRecord> auditRecords);

        ExperimentDigest CreateExperiment(ExperimentParameter parameter, List<ExperimentAuditRecord> auditRecords);

        void DeleteExperiment(Guid experimentId, List<ExperimentAuditRecord> deletionAuditRecords);

        /// <summary>
        /// Batch form of DeleteExperiment: each experiment Guid maps to its own deletion audit
        /// records, and dictionary keys are unique, so each experiment appears at most once per
        /// call.
        /// </summary>
        void DeleteExperiments(Dictionary<Guid, List<ExperimentAuditRecord>> dictExperimentId2DeletionAuditRecords);

        void UpdateExperimentDigest(Guid experimentId, UpdateExperimentDigestParameters updateParams, List<ExperimentAuditRecord> auditRecords);

        void AddAuditRecordsFor(Guid experimentId, List<ExperimentAuditRecord> auditRecords);

        /// <summary>
        /// Batch form of UpdateExperimentDigest, pairing each Guid's update parameters with its
        /// audit records in one Tuple.
        /// </summary>
        void UpdateExperimentDigests(Dictionary<Guid, Tuple<UpdateExperimentDigestParameters, List<ExperimentAuditRecord>>> updatesParams);
    }
}
