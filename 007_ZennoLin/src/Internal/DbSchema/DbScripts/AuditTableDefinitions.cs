/*
 * Produces table names and CREATE TABLE statements for audit history: one table per experiment, in
 * a temporary or a permanent form, and one table per year of system records. All of them share the
 * Id, UserId, Operation, UtcTimestamp, CommonData, OldValue and NewValue columns; only the
 * temporary experiment table adds merge ids and a Saved flag. Every statement uses IF NOT EXISTS,
 * so running it against an existing table changes nothing.
 */
using System;
using ZennoLin.Repositories.ExperimentAuditTrail.Internal;

namespace ZennoLin.Internal.DbSchema.DbScripts
{
    /// <summary>
    /// One audit history table per experiment; the temporary one of an open session also keeps
    /// the merge ids and whether the row was saved.
    /// </summary>
    internal static class ExperimentAuditTableDefinitions
    {
        public static string BuildSqlCreateExperimentHistoryTable(Guid experimentId, bool isTemp)
        {
            // The Guid and string overloads differ only in which table-name helper overload they
            // call.
            return BuildSqlCreateExperimentHistoryTable(ExperimentAuditTableUtils.GetExperimentAuditHistoryTableName(experimentId, isTemp), isTemp, true);
        }

        public static string BuildSqlCreateExperimentHistoryTable(string experimentId, bool isTemp)
        {
            return BuildSqlCreateExperimentHistoryTable(ExperimentAuditTableUtils.GetExperimentAuditHistoryTableName(experimentId, isTemp), isTemp, true);
        }

        private static string BuildSqlCreateExperimentHistoryTable(string tableName, bool isTemp, bool unused)
        {
            // The temporary form puts [SingleMergeId] TEXT, [MultipleMergeId] TEXT before
            // [CommonData] and appends [Saved] BOOLEAN after [NewValue]; the permanent form fills
            // both slots with empty strings.
            return string.Format("CREATE TABLE IF NOT EXISTS [{0}] ([Id] INTEGER PRIMARY KEY AUTOINCREMENT, [UserId] INTEGER NOT NULL, " +
                "[Operation] INTEGER NOT NULL, [UtcTimestamp] DATETIME NOT NULL, {1}[CommonData] TEXT, [OldValue] TEXT, [NewValue] TEXT{2});",
                tableName, isTemp ? "[SingleMergeId] TEXT, [MultipleMergeId] TEXT, " : "", isTemp ? ", [Saved] BOOLEAN" : "");
        }
    }

    /// <summary>
    /// System audit records go to one table per year.
    /// </summary>
    internal static class SystemAuditHistoryTableDefinitions
    {
        private const string TableNamePrefix = "SystemAuditHistory_";

        public static string GetSystemAuditHistoryTableName(DateTime utcTimestamp)
        {
            return GetSystemAuditHistoryTableName(utcTimestamp.Year);
        }

        public static string GetSystemAuditHistoryTableName(int year)
        {
            // The "0000" format zero-pads to four digits, e.g. year 12 gives
            // SystemAuditHistory_0012.
            return TableNamePrefix + year.ToString("0000");
        }

        public static string BuildSqlCreateExperimentHistoryTable(DateTime utcTimestamp)
        {
            // The table is chosen by the timestamp's year, so records from different years go to
            // different tables.
            return string.Format("CREATE TABLE IF NOT EXISTS [{0}] ([Id] INTEGER PRIMARY KEY AUTOINCREMENT, [UserId] INTEGER NOT NULL, " +
                "[Operation] INTEGER NOT NULL, [UtcTimestamp] DATETIME NOT NULL, [CommonData] TEXT, [OldValue] TEXT, [NewValue] TEXT);",
                GetSystemAuditHistoryTableName(utcTimestamp));
        }

        public static string GetSqlSelectAllSystemAuditHistoryTables()
        {
            // Finds every yearly table by its name prefix.
            return "SELECT [name] FROM [sqlite_master] WHERE [type] = 'table' AND [name] LIKE '" + TableNamePrefix + "%';";
        }
    }
}
