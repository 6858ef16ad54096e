/*
 * Soft-deletes experiments and records each deletion, batching every statement for one experiment
 * into a single SQL command. That command marks the Experiment row deleted, creates the
 * experiment's audit history table from ExperimentAuditTableDefinitions and fills it with the
 * given audit records. It then removes the experiment's signature records. DeleteExperiments runs
 * one such command per dictionary entry inside a single transaction, so either every listed
 * experiment is processed or none is.
 */
using ZennoLin.Internal.DbContxt;
using ZennoLin.Internal.DbSchema.DbScripts;
using ZennoLin.Repositories.ExperimentAuditTrail;
using ZennoLin.Repositories.ExperimentAuditTrail.Internal;
using ZennoLin.Utils;
using log4net;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace ZennoLin.Repositories.ExperimentsMgt.Internal.DbAccessor;

class ExperimentDeletionDbAccessor
{
    private static readonly ILog _Logger = LogManager.GetLogger(typeof(ExperimentDeletionDbAccessor));
    private readonly AppDbContext _DbContext;

    public ExperimentDeletionDbAccessor(AppDbContext dbContext)
    {
        _DbContext = dbContext;
    }

    public void DeleteExperiment(Guid experimentId, List<ExperimentAuditRecord> deletionAuditRecords)
    {
        var sqlBuilder = new StringBuilder();
        var sqlParams = new List<object>();

        // The acting user comes from the first audit record only. An empty list makes First throw
        // InvalidOperationException before any SQL runs, and every audit row below is written with
        // this same user id.
        long userId = deletionAuditRecords.First().UserId;

        // Statements run in the order they are appended: the soft-delete update first, then audit
        // table creation and inserts, then signature deletion.
        var (updateSql, updateParams) = BuildSqlAndParamsForUpdateExperimentDeletion(userId, experimentId);
        sqlBuilder.AppendLine(updateSql);
        sqlParams.AddRange(updateParams);

        var (auditSql, auditParams) = BuildSqlAndParamsForInsertionDeletionAuditRecords(userId, experimentId, deletionAuditRecords);
        sqlBuilder.AppendLine(auditSql);
        sqlParams.AddRange(auditParams);

        var (signatureSql, signatureParams) = BuildSqlAndParamsForDeleteSignatureRecords(experimentId);
        sqlBuilder.AppendLine(signatureSql);
        sqlParams.AddRange(signatureParams);

        _DbContext.Database.ExecuteSqlCommand(sqlBuilder.ToString(), sqlParams.ToArray());
    }

    public void DeleteExperiments(Dictionary<Guid, List<ExperimentAuditRecord>> dictExperimentId2DeletionAuditRecords)
    {
        // The transaction spans all dictionary entries. On any failure it is logged, rolled back
        // and rethrown with its original stack, so no experiment in the batch is left with only
        // some of its statements applied.
        using var dbContextTransaction = _DbContext.Database.BeginTransaction();

        try
        {
            foreach (var item in dictExperimentId2DeletionAuditRecords)
            {
                DeleteExperiment(item.Key, item.Value);
            }
            dbContextTransaction.Commit();
        }
        catch (Exception exception)
        {
            _Logger.Error($"Failed to delete experiments.", exception);
            dbContextTransaction.Rollback();

            throw;
        }
    }

    private static Tuple<string, object[]> BuildSqlAndParamsForDeleteSignatureRecords(Guid experimentId)
    {
        var cmdParams = new[]
        {
            new SQLiteParameter("@ExperimentId") {Value = experimentId},
        };
        var sqlUpdate =
            "DELETE FROM [ExperimentSignatureRecord] WHERE [ExperimentId] = @ExperimentId;";

        return new Tuple<string, object[]>(sqlUpdate, cmdParams);
    }

    /// <summary>
    /// The experiment row is kept. IsDeleted is set to 1 together with the last modifier and a UTC
    /// timestamp taken when the SQL is built, and the id is matched in its ToDbIdString form.
    /// </summary>
    private static Tuple<string, object[]> BuildSqlAndParamsForUpdateExperimentDeletion(long userId, Guid experimentId)
    {
        var cmdParams = new[]
        {
            new SQLiteParameter("@UserId") {Value = userId},
            new SQLiteParameter("@Timestamp") {Value = DateTime.UtcNow},
            new SQLiteParameter("@Id") {Value = experimentId.ToDbIdString()}
        };
        var sqlUpdate = "UPDATE [Experiment] " +
                        "SET [LastModifierUserId] = @UserId, [UtcTimestampLastModified] = @Timestamp, [IsDeleted] = 1 " +
                        "WHERE [Id] = @Id;";
        
        return new Tuple<string, object[]>(sqlUpdate, cmdParams);
    }

    private static Tuple<string, object[]> BuildSqlAndParamsForInsertionDeletionAuditRecords(long userId,
        Guid experimentId, List<ExperimentAuditRecord> auditRecords)
    {
        var sqlParams = new List<object>();

        var builder2 = new StringBuilder();
        var experimentTableName =
            ExperimentAuditTableUtils.GetExperimentAuditHistoryTableName(experimentId, false);
        var sqlAuditTable =
            ExperimentAuditTableDefinitions.BuildSqlCreateExperimentHistoryTable(experimentId,false);
        builder2.AppendLine(sqlAuditTable);


        for (int i = 0; i < auditRecords.Count; i++)
        {
            builder2.AppendFormat(
                "INSERT INTO [{1}] " +
                "([UserId],    [Operation],    [UtcTimestamp],    [CommonData],    [OldValue],    [NewValue]) " +
                "VALUES(@UserId_{0}, @Operation_{0}, @UtcTimestamp_{0}, @CommonData_{0}, @OldValue_{0}, @NewValue_{0});",
                i, experimentTableName);


            var cmdParams = new[]
            {
                new SQLiteParameter($"@UserId_{i}") {Value = userId},
                new SQLiteParameter($"@Operation_{i}") {Value = auditRecords[i].OperationId},
                new SQLiteParameter($"@UtcTimestamp_{i}") {Value = auditRecords[i].UtcTimestamp},
                new SQLiteParameter($"@CommonData_{i}") {Value = auditRecords[i].CommonData},
                new SQLiteParameter($"@OldValue_{i}") {Value = auditRecords[i].OldValue},
                new SQLiteParameter($"@NewValue_{i}") {Value = auditRecords[i].NewValue},
            };
            sqlParams.AddRange(cmdParams);
        }


        return new Tuple<string, object[]>(builder2.ToString(), sqlParams.ToArray());
    }
}
