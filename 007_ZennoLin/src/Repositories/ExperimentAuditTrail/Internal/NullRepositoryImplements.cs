/*
 * Do-nothing versions of the abnormal-session repository and the session records accessor. Each
 * call is accepted and discarded, and reads return empty results. Unlike the database-backed
 * repository, these methods never check call order or arguments.
 */
using ZennoLin.Repositories.ExperimentAuditTrail.Internal.DbAccessor;
using CTG_Entities;
using System;
using System.Collections.Generic;

namespace ZennoLin.Repositories.ExperimentAuditTrail.Internal
{
	internal class NullAbnormalClosedExperimentAuditSessionRepository : IAbnormalClosedExperimentAuditSessionRepository
	{
		/// <summary>
		/// Returning null gives the same result the database version gives when no unclosed session
		/// exists.
		/// </summary>
		public Tuple<ExperimentAuditSession, long> GetSessionContext() { return null; }
		public void AddAbnormalExperimentCloseAuditRecord(ExperimentAuditRecord record) {}
		public void StartProcessAbnormalSession() {}
		/// <summary>
		/// Each access returns a new accessor instead of a cached one.
		/// </summary>
		public IExperimentAuditSessionRecordsDataAccessor SessionDataAccessor { get { return new NullExperimentAuditSessionRecordsDataAccessor(); } }
		public void MergeAuditRecords(AuditRecordsMergePolicy policy) {}
		public void CloseProcessAbnormalSession() {}
		public void UpdateExperiment(string checksum) {}
		public void Dispose() {}
	}

	internal class NullExperimentAuditSessionRecordsDataAccessor : IExperimentAuditSessionRecordsDataAccessor
	{
		public List<ExperimentAuditRecord> GetAllRecords()
		{
			// Each call returns a new empty list, so a caller that changes it affects no one else.
			return new List<ExperimentAuditRecord>();
		}

		public void ReplaceAllRecordsTo(List<ExperimentAuditRecord> allRecords) {}
	}
}
