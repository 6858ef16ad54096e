/*
 * Carries one audit trail entry: the user, the operation and the UTC time, plus common data and
 * old and new values. Its merge ids and a save flag are used when records are merged and
 * persisted.
 */
using CTG_Entities;
using System;

namespace ZennoLin.Repositories.ExperimentAuditTrail
{
	public class ExperimentAuditRecord
	{
		internal ExperimentAuditRecord()
		{
			//For EF map
		}

		/// <summary>
		/// The timestamp comes from the UTC clock when the record is built. The two merge ids stay
		/// at 0 until a caller sets them.
		/// </summary>
		public ExperimentAuditRecord(long userId, int operationId)
		{
			UtcTimestamp = DateTime.UtcNow;
			UserId = userId;
			OperationId = operationId;
		}

		public long UserId { get; internal set; }

		public DateTime UtcTimestamp { get; set; }

		public int OperationId { get; internal set; }

		public int SingleMergeId { get; set; }

		public int MultipleMergeId { get; set; }

		public string CommonData { get; set; }

		public string OldValue { get; set; }

		public string NewValue { get; set; }

		/// <summary>
		/// The abnormal-close repository sets this to true before it adds a record.
		/// </summary>
		public bool Is2SaveAfterAdded { get; set; }

		public override string ToString()
		{
			return $"Audit Record SingleMergeId: {SingleMergeId} , MultipleMergeId: {MultipleMergeId}, UserId: {UserId}, Time stamp(UTC): {UtcTimestamp}, Common Data: {CommonData}, Old Value: {OldValue}, New Value: {NewValue},Is2SaveAfterAdded: {Is2SaveAfterAdded}";
		}
	}
}
