/*
 * Builds SQL text and matching SQLiteParameter arrays for the audit trail's writes and temp-table
 * reads, returned as a Tuple whose Item1 is the SQL and Item2 the parameters. There are three
 * cases: an upsert of the Experiment row, an insert into a named audit history table, and an
 * insert into the session's temp history table. A SELECT reads rows back from that temp table. The
 * temp table name always comes from ExperimentAuditTableUtils.GetExperimentAuditHistoryTableName
 * with true as the second argument, so the insert and the read agree on one table per experiment
 * id.
 */
using ZennoLin.Utils;
using System;
using System.Data.SQLite;

namespace ZennoLin.Repositories.ExperimentAuditTrail.Internal.DbAccessor
{
    internal static class CommonSqlAndParamsBuilder
    {
        /// <summary>
        /// SQLite's INSERT OR REPLACE deletes any row that clashes on a unique key and inserts a
        /// new one. An existing experiment with the same Id therefore ends up with CreaterUserId
        /// set to userId, UtcTimestampCreation set to now and IsDeleted set to false, not just its
        /// changed columns.
        /// </summary>
        public static Tuple<string, object[]> BuildInsertNewExperimentSqlAndParams(ExperimentAuditSession experiment, long userId,
            string expeirmentAuditHistoryTableName)
        {
            var sql = "INSERT OR REPLACE INTO [Experiment]([Id],[Name],[FileName],[Description],[ConcretePathId],[VirtualDirId],[TemplateId],[AuditHistoryTable],[Checksum],[IsDeleted],[CreaterUserId],[LastModifierUserId],[UtcTimestampCreation],[UtcTimestampLastModified], [RetentionPeriod], [Validated]) VALUES(@Id, @Name, @FileName, @Description, @ConcretePathId, @VirtualDirId, @TemplateId, @AuditHistoryTable, @Checksum, @IsDeleted, @CreaterUserId, @LastModifierUserId, @UtcTimestampCreation, @UtcTimestampLastModified, @RetentionPeriod, @Validated);";

            // The time is read once, so the creation and last-modified timestamps of a new row are
            // exactly equal.
            var utcTimestampNow = DateTime.UtcNow;

            // The id goes through ToDbIdString, while all other session values are passed
            // unchanged. The same userId fills both the creator and the last-modifier columns.
            var parameters = new object[]
            {
                new SQLiteParameter("@Id"){ Value = experiment.ExperimentId.ToDbIdString() },
                new SQLiteParameter("@Name"){ Value = experiment.ExperimentName },
                new SQLiteParameter("@FileName"){ Value = experiment.ExperimentFileName },
                new SQLiteParameter("@Description"){ Value = experiment.ExperimentDescription },
                new SQLiteParameter("@ConcretePathId"){ Value = experiment.ExperimentConcretePathId },
                new SQLiteParameter("@VirtualDirId"){ Value = experiment.ExpeirmentVirtualDirId },
                new SQLiteParameter("@TemplateId"){ Value = experiment.ExperimentTemplateId },
                new SQLiteParameter("@AuditHistoryTable"){ Value = expeirmentAuditHistoryTableName },
                new SQLiteParameter("@Checksum"){ Value = experiment.ExperimentChecksum },
                new SQLiteParameter("@IsDeleted"){ Value = false },
                new SQLiteParameter("@CreaterUserId"){ Value = userId },
                new SQLiteParameter("@LastModifierUserId"){ Value = userId },
                new SQLiteParameter("@UtcTimestampCreation"){ Value = utcTimestampNow },
                new SQLiteParameter("@UtcTimestampLastModified"){ Value = utcTimestampNow },
                new SQLiteParameter("@RetentionPeriod"){ Value = experiment.RetentionPeriod },
                new SQLiteParameter("@Validated"){ Value = experiment.Validated },
            };

            return Tuple.Create(sql, parameters);
        }

        /// <summary>
        /// The row's UserId comes from the userId argument, not from record.UserId. This insert
        /// writes neither the merge id columns nor the Saved column.
        /// </summary>
        public static Tuple<string, object[]> BuildInsertExperimentAuditRecordSqlAndParams(long userId,
            string expeirmentAuditHistoryTableName, ExperimentAuditRecord record)
        {
            // The table name is formatted into the SQL text because SQLite cannot bind table
            // identifiers as parameters. Only the values are bound.
            var sql = string.Format("INSERT INTO [{0}]([UserId],[Operation],[UtcTimestamp],[CommonData],[OldValue],[NewValue]) VALUES(@UserId, @Operation, @UtcTimestamp, @CommonData, @OldValue, @NewValue)", expeirmentAuditHistoryTableName);

            var parameters = new object[]
            {
                new SQLiteParameter("@UserId"){ Value = userId },
                new SQLiteParameter("@Operation"){ Value = record.OperationId },
                new SQLiteParameter("@UtcTimestamp"){ Value = record.UtcTimestamp },
                new SQLiteParameter("@CommonData"){ Value = record.CommonData },
                new SQLiteParameter("@OldValue"){ Value = record.OldValue },
                new SQLiteParameter("@NewValue"){ Value = record.NewValue },
            };

            return Tuple.Create(sql, parameters);
        }

        /// <summary>
        /// Unlike the insert above, the user id is taken from the record itself. The record's merge
        /// ids and save flag are written as well.
        /// </summary>
        public static Tuple<string, object[]> BuildInsertExperimentSessionAuditRecordSqlAndParams(
            ExperimentAuditRecord record, ExperimentAuditSession session)
        {
            var tmpExperimentAuditHistoryTable = ExperimentAuditTableUtils.GetExperimentAuditHistoryTableName(session.ExperimentId, true);

            var sql = string.Format(
                "INSERT INTO [{0}]([UserId], [Operation], [UtcTimestamp], [SingleMergeId], [MultipleMergeId], [CommonData], [OldValue], [NewValue], [Saved]) VALUES(@UserId,  @Operation,  @UtcTimestamp,  @SingleMergeId,  @MultipleMergeId,  @CommonData,  @OldValue,  @NewValue,  @Saved);",
                tmpExperimentAuditHistoryTable);

            // Is2SaveAfterAdded fills the Saved column. The SELECT below aliases Saved back to
            // Is2SaveAfterAdded, so values round-trip under the same property name.
            var parameters = new object[]
            {
                new SQLiteParameter("@UserId"){ Value = record.UserId },
                new SQLiteParameter("@Operation"){ Value = record.OperationId },
                new SQLiteParameter("@UtcTimestamp"){ Value = record.UtcTimestamp },
                new SQLiteParameter("@SingleMergeId"){ Value = record.SingleMergeId },
                new SQLiteParameter("@MultipleMergeId"){ Value = record.MultipleMergeId },
                new SQLiteParameter("@CommonData"){ Value = record.CommonData },
                new SQLiteParameter("@OldValue"){ Value = record.OldValue },
                new SQLiteParameter("@NewValue"){ Value = record.NewValue },
                new SQLiteParameter("@Saved"){ Value = record.Is2SaveAfterAdded },
            };

            return Tuple.Create(sql, parameters);
        }

        public static string BuildSql4QueryExperimentAuditRecordFromTmpTable(ExperimentAuditSession session)
        {
            var tmpExperimentAuditHistoryTable = ExperimentAuditTableUtils.GetExperimentAuditHistoryTableName(session.ExperimentId, true);

            // Each column is aliased to an ExperimentAuditRecord property name, such as Operation
            // to OperationId, so a raw query can map rows onto that type by name.
            return string.Format("SELECT [UserId] AS UserId, [Operation] AS OperationId, [UtcTimestamp] AS UtcTimestamp, [SingleMergeId] AS SingleMergeId, [MultipleMergeId] AS MultipleMergeId, [CommonData] AS CommonData, [OldValue] AS OldValue, [NewValue] AS NewValue, [Saved] AS Is2SaveAfterAdded FROM {0};", tmpExperimentAuditHistoryTable);
        }
    }
}
