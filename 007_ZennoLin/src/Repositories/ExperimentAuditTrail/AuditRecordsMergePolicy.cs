/*
 * Holds three sets of operation ids that tell a merge which audit records to collapse. It also
 * reports whether any set would have an effect, so callers can skip merging altogether. It is
 * passed unchanged to the database accessors that carry out the merge.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZennoLin.Repositories.ExperimentAuditTrail
{
	public class AuditRecordsMergePolicy
	{
		/// <summary>
		/// The constructor stores the given references as they are. It neither copies them nor
		/// checks for null, so an empty or null argument simply adds nothing to the policy.
		/// </summary>
		public AuditRecordsMergePolicy(IReadOnlyList<int> operationIdsNeed2KeepOnlyLatestRecord,
			IReadOnlyList<int> operationIdsNeed2KeepOnlyLatestRecordWithOldestOldValue,
			IReadOnlyDictionary<int, IReadOnlyList<int>> parentOperation2ChildrenOperationsDictForKeepParentRecordOnly)
		{
			OperationIdsNeed2KeepOnlyLatestRecord = operationIdsNeed2KeepOnlyLatestRecord;
			OperationIdsNeed2KeepOnlyLatestRecordWithOldestOldValue = operationIdsNeed2KeepOnlyLatestRecordWithOldestOldValue;
			ParentOperation2ChildrenOperationsDictForKeepParentRecordOnly = parentOperation2ChildrenOperationsDictForKeepParentRecordOnly;
		}

		public IReadOnlyList<int> OperationIdsNeed2KeepOnlyLatestRecord { get; internal set; }

		public IReadOnlyList<int> OperationIdsNeed2KeepOnlyLatestRecordWithOldestOldValue { get; internal set; }

		public IReadOnlyDictionary<int, IReadOnlyList<int>> ParentOperation2ChildrenOperationsDictForKeepParentRecordOnly { get; internal set; }

		internal bool IsEmptyPolicy
		{
			get
			{
				// The policy counts as empty when all three sets are null or empty. The dictionary
				// counts only if at least one of its value lists is non-null and non-empty. For
				// example, {5: []} with two empty lists is still an empty policy. The repositories
				// return early on such a policy.
				return !(
					(OperationIdsNeed2KeepOnlyLatestRecord != null && OperationIdsNeed2KeepOnlyLatestRecord.Any()) ||
					(OperationIdsNeed2KeepOnlyLatestRecordWithOldestOldValue != null && OperationIdsNeed2KeepOnlyLatestRecordWithOldestOldValue.Any()) ||
					(ParentOperation2ChildrenOperationsDictForKeepParentRecordOnly != null && ParentOperation2ChildrenOperationsDictForKeepParentRecordOnly.Any() && ParentOperation2ChildrenOperationsDictForKeepParentRecordOnly.Values.Any(elem => elem != null && elem.Any()))
					);
			}
		}
	}
}
