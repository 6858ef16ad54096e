/*
 * Builds the per-experiment audit history table names from an experiment id, using a separate
 * prefix for the temporary table.
 */
using ZennoLin.Utils;
using System;

namespace ZennoLin.Repositories.ExperimentAuditTrail.Internal
{
	internal static class ExperimentAuditTableUtils
	{
		private const string ExperimentAuditHistoryTableNameTeamplate = "Eah_{0}";
		private const string TempExperimentAuditHistoryTableNameTeamplate = "Tmp_Eah_{0}";

		public static string GetExperimentAuditHistoryTableName(Guid experimentId, bool isTemp)
		{
			// The Guid overload converts with ToDbIdString and delegates, so both overloads
			// produce the same name for the same experiment.
			return GetExperimentAuditHistoryTableName((experimentId.ToDbIdString()), isTemp);
		}
		public static string GetExperimentAuditHistoryTableName(string experimentId, bool isTemp)
		{
			// The id is inserted unchanged: an id string "X" gives "Eah_X", or "Tmp_Eah_X" when
			// isTemp is true.
			if (!isTemp)
			{
				return string.Format(ExperimentAuditHistoryTableNameTeamplate, experimentId);
			}
			else
			{
				return string.Format(TempExperimentAuditHistoryTableNameTeamplate, experimentId);
			}
		}
	}
}
