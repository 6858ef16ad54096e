/*
 * Compacts one experiment session's audit records in place, following a merge policy that says
 * which operations to collapse and how. MergeAuditRecords looks up the session's history table
 * name with the flag true. It then runs up to three passes in a fixed order: keep the latest
 * record, keep the latest record with the oldest old value, and keep the parent over its children.
 * A pass is skipped when its policy entry is null or empty. Each pass opens and commits its own
 * transaction, so if a later pass fails, the earlier passes stay committed.
 */
using CommonDefinition;
using ZennoLin.Internal.DbContxt;
using ZennoLin.Internal.DbSchema;
using log4net;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Text;

namespace ZennoLin.Repositories.ExperimentAuditTrail.Internal.DbAccessor
{
  internal class ExperimentAuditSessionAuditRecordsMerger
  {
    private readonly AppDbContext _DbContext;

    public ExperimentAuditSessionAuditRecordsMerger(AppDbContext dbContext)
    {
      _DbContext = dbContext;
    }

    public void MergeAuditRecords(ExperimentAuditSession session, AuditRecordsMergePolicy policy)
    {
      // A null policy, or one that reports IsEmptyPolicy, does nothing at all.
      if (policy == null || policy.IsEmptyPolicy)
        return;

      var tempHistoryTableName = ExperimentAuditTableUtils.GetExperimentAuditHistoryTableName(session.ExperimentId, true);
      // These null and Any checks also mean the SQL builders never receive an empty id list.
      if (policy.OperationIdsNeed2KeepOnlyLatestRecord != null && policy.OperationIdsNeed2KeepOnlyLatestRecord.Any())
      {
        ProcessOperationIdsNeed2KeepOnlyLatestRecord(policy.OperationIdsNeed2KeepOnlyLatestRecord, tempHistoryTableName);
      }

      if (policy.OperationIdsNeed2KeepOnlyLatestRecordWithOldestOldValue != null && policy.OperationIdsNeed2KeepOnlyLatestRecordWithOldestOldValue.Any())
      {
        ProcessOperationIdsNeed2KeepOnlyLatestRecordWithOldestOldValue(policy.OperationIdsNeed2KeepOnlyLatestRecordWithOldestOldValue, tempHistoryTableName);
      }

      if (policy.ParentOperation2ChildrenOperationsDictForKeepParentRecordOnly != null && policy.ParentOperation2ChildrenOperationsDictForKeepParentRecordOnly.Any())
      {
        ProcessParentOperation2ChildrenOperationsDict2KeepLatestParentRecord(policy.ParentOperation2ChildrenOperationsDictForKeepParentRecordOnly, tempHistoryTableName);
      }
    }

    /// <summary>
    /// Guarantee :
    /// There's at least one operationId in operations may has multiple records,
    /// and we need only keep the latest record for the same Operation and SingleMergeId.
    /// 
    /// Procedures:
    /// (1) Delete all records which its Operation is one of operations,
    ///     and its Id is less than the latest record for the same Operation and SingleMergeId.
    /// </summary>
    private void ProcessOperationIdsNeed2KeepOnlyLatestRecordWithOldestOldValue(IReadOnlyList<int> operations, string sessionTempAuditHistoryTableName)
    {
      // The whole procedure is built as one SQL batch. For example, take rows 5 (A→B), 8 (B→C) and
      // 12 (C→A) with the same Operation and SingleMergeId. They give OldestId 5, LatestId 12,
      // OldestOldValue A and LatestNewValue A. Row 12 becomes A→A, rows 5 and 8 are deleted, and
      // row 12 is then deleted as well because the value ended where it started. If row 12 had
      // been C→D, it would remain as A→D.
      var sb = new StringBuilder();

      // Create temporary table, name TmpMergeQueryIds
      sb.AppendLine(BuildSqlCreateTmpMergeQueryIdsTable(operations, sessionTempAuditHistoryTableName, "TmpMergeQueryIds"));

      // Create temporary table, name TmpMergeIndex
      sb.AppendLine(BuildSqlCreateTmpMergeIndexTable("TmpMergeIndex", sessionTempAuditHistoryTableName, "TmpMergeQueryIds"));
      sb.AppendLine();

      // Drop temporary table TmpMergeQueryIds
      sb.AppendFormat("DROP TABLE [{0}];", "TmpMergeQueryIds");

      // Statement 1 :
      // Replace the latest Old Value with the oldest old value  
      sb.AppendLine(BuildSqlReplaceLatestOldValueWithOldestOldValue(sessionTempAuditHistoryTableName, "TmpMergeIndex"));

      // Statement 2 :
      // Then delete the old records
      sb.AppendLine(BuildSqlDeleteOldRecrods(sessionTempAuditHistoryTableName, "TmpMergeIndex"));

      // Statement 3 :
      // Delete the latest record when OldValue == NewValue
      sb.AppendLine(BuildSqlDeleteLastRecordWhenOldValueEqualNewValue(sessionTempAuditHistoryTableName, "TmpMergeIndex"));
      sb.AppendLine();

      // Drop temporary table TmpMergeIndex
      sb.AppendFormat("DROP TABLE [{0}];", "TmpMergeIndex");

      using (var transaction = _DbContext.Database.BeginTransaction())
      {
        try
        {
          // The batch is sent as a single command, and a failure in any statement rolls back the
          // statements that ran before it.
          _DbContext.Database.ExecuteSqlCommand(sb.ToString());
          transaction.Commit();
        }
        catch (Exception ex)
        {
          _Logger.Error("Failed to ProcessOperationIdsNeed2KeepOnlyLatestRecordWithOldestOldValue.", ex);
          transaction.Rollback();
          throw;
        }
      }
    }

    /// <summary>
    /// For each (Operation, SingleMergeId) pair among the given operations that has more than one
    /// row, this records the smallest and largest Id. Pairs with a single row are left out and stay
    /// untouched. For example, operations [3, 7] become the IN list "3,7".
    /// </summary>
    private static string BuildSqlCreateTmpMergeQueryIdsTable(IReadOnlyList<int> operations, 
                                                              string sessionTempAuditHistoryTableName, 
                                                              string tmpMergeQueryIdsTableName)
    {
      var tmpOperations = operations.Select(e => e.ToString(System.Globalization.CultureInfo.InvariantCulture));
      var strOperations = string.Join(",", tmpOperations);

      var sql = string.Format(
          @"CREATE TEMPORARY TABLE [{0}] AS
            WITH CteLatestIdAndOldValue(OldestId, LatestId, Operation, SingleMergeId) AS  
            ( 
              SELECT MIN([Id]) AS OldestId, MAX([Id]) AS LatestId, [Operation], [SingleMergeId]
              FROM [{1}]   
              WHERE [Operation] IN ({2})  
              GROUP BY [Operation], [SingleMergeId]
              HAVING COUNT(*) > 1  
            )
            SELECT * FROM CteLatestIdAndOldValue;
         ",
         tmpMergeQueryIdsTableName,
         sessionTempAuditHistoryTableName,
          strOperations);

      return sql;
    }

    /// <summary>
    /// Adds to each group the OldValue of its oldest row and the NewValue of its latest row, both
    /// read by Id through correlated subqueries on the history table.
    /// </summary>
    private static string BuildSqlCreateTmpMergeIndexTable(string tmpTableMergeIndexName,
                                                           string sessionTempAuditHistoryTableName,
                                                           string tmpTableIdsName)
    {
      var sql = string.Format(
          @"CREATE TEMPORARY TABLE [{0}] AS 
            WITH CteMergeIndex(OldestId, LatestId, Operation, SingleMergeId, OldestOldValue, LatestNewValue) AS
            (
              SELECT [Q].[OldestId], [Q].[LatestId], [Q].[Operation], [Q].[SingleMergeId], 
                     (SELECT [OldValue] AS OldestOldValue 
                      FROM [{1}] AS [E1] WHERE [E1].[Id] = [Q].[OldestId]
                     ), 
                     (SELECT [NewValue] AS LatestNewValue
                      FROM [{1}] AS [E2] 
                      WHERE [E2].[Id] = [Q].[LatestId]
                     )
              FROM [{2}] AS [Q]
            )
          SELECT * FROM CteMergeIndex;
          ",
          tmpTableMergeIndexName,
          sessionTempAuditHistoryTableName,
          tmpTableIdsName);

      return sql;
    }

    /// <summary>
    /// Rewrites each group's latest row by copying every column from itself except OldValue, which
    /// takes the group's oldest old value.
    /// </summary>
    private static string BuildSqlReplaceLatestOldValueWithOldestOldValue(string sessionTempAuditHistoryTableName, string tmpTableMergeIndexName)
    {
      var sql = string.Format(
          @"REPLACE INTO [{0}]([Id], [UserId], [Operation], [MultipleMergeId], [SingleMergeId], [UtcTimestamp], [CommonData], [OldValue], [NewValue], [Saved])  
          SELECT [E].[Id], [E].[UserId], [E].[Operation], [E].[MultipleMergeId], [E].[SingleMergeId], [E].[UtcTimestamp], [E].[CommonData], [Tmp].[OldestOldValue], [E].[NewValue] , [E].[Saved] 
          FROM {1} AS [Tmp]
            LEFT JOIN [{0}] AS [E]
            ON [Tmp].[LatestId] = [E].[Id]
          ;",
          sessionTempAuditHistoryTableName, tmpTableMergeIndexName);

      return sql;
    }

    /// <summary>
    /// Deletes rows whose Id lies from OldestId up to, but not including, LatestId. The join on
    /// Operation and SingleMergeId stops the range from reaching rows of other groups that fall
    /// between those Ids.
    /// </summary>
    private static string BuildSqlDeleteOldRecrods(string sessionTempAuditHistoryTableName, string tmpTableMergeIndexName)
    {
      return string.Format(
          @"DELETE FROM [{0}] 
          WHERE Id IN ( 
                        SELECT [E].[Id]
                        FROM [{0}] AS [E] 
                         INNER JOIN [{1}] AS [Tmp] 
                         ON [E].[Operation] = [Tmp].[Operation] AND [E].[SingleMergeId] = [Tmp].[SingleMergeId] 
                        WHERE [E].[Id] >= [Tmp].[OldestId] AND [E].[Id] < [Tmp].[LatestId] 
                      )
          ;", 
          sessionTempAuditHistoryTableName, tmpTableMergeIndexName);
    }

    /// <summary>
    /// Deletes a group's latest row only when the group's oldest old value equals its latest new
    /// value, meaning the changes cancelled out.
    /// </summary>
    private static string BuildSqlDeleteLastRecordWhenOldValueEqualNewValue(string sessionTempAuditHistoryTableName, string tmpTableMergeIndexName)
    {
      return string.Format(
          @"DELETE FROM [{0}] 
                WHERE Id IN ( 
                              SELECT [E].[Id]
                              FROM [{0}] AS [E] 
                               INNER JOIN [{1}] AS [Tmp] 
                               ON     [E].[Operation] = [Tmp].[Operation] 
                                  AND [E].[SingleMergeId] = [Tmp].[SingleMergeId] 
                                  AND [E].[Id] = [Tmp].[LatestId] 
                              WHERE [Tmp].[OldestOldValue] = [Tmp].[LatestNewValue]
                            )
                ;", sessionTempAuditHistoryTableName, tmpTableMergeIndexName);
    }

    /// <summary>
    /// Guarantee :
    /// There's at least one operationId in operations may has multiple records,
    /// and we need only keep the latest record for the same Operation and SingleMergeId.
    /// 
    /// Procedures:
    /// (1) Delete all records which its Operation is one of operations,
    ///     and its Id is less than the latest record for the same Operation and SingleMergeId.
    /// </summary>
    private void ProcessOperationIdsNeed2KeepOnlyLatestRecord(IReadOnlyList<int> operations, string sessionTempAuditHistoryTableName)
    {
      // Unlike the oldest-old-value pass, the row that survives keeps its own OldValue. For
      // example, rows 4, 9 and 15 in one (Operation, SingleMergeId) group leave only row 15, while
      // a group with a single row is excluded by HAVING COUNT(*) > 1.
      var tmpOperations = operations.Select(e => e.ToString(System.Globalization.CultureInfo.InvariantCulture));
      var strOperations = string.Join(",", tmpOperations);
      using (var transaction = _DbContext.Database.BeginTransaction())
      {
        try
        {
          // The CTE and the DELETE form one statement, so the latest Ids are fixed before any row
          // is removed.
          string sql = string.Format(
          @"WITH CteKeepRecord (LatestId, SingleMergeId, Operation) AS
          (
	          SELECT MAX(Id) AS LatestId, SingleMergeId, Operation
	          FROM [{0}]
	          WHERE Operation IN ({1})
	          GROUP BY Operation, SingleMergeId
	          HAVING COUNT(*) > 1
          )

          DELETE FROM [{0}]
          WHERE Id IN (
            	          SELECT [E].[Id]
            	          FROM [{0}] AS [E]
            	          INNER JOIN CteKeepRecord AS [C]
            	            ON [E].[SingleMergeId] = [C].[SingleMergeId] AND [E].[Operation] = [C].[Operation]   
            	          WHERE [E].[Id] < [C].[LatestId]
                       )
          ;",
        sessionTempAuditHistoryTableName, strOperations);

          _DbContext.Database.ExecuteSqlCommand(sql);
          transaction.Commit();
        }
        catch (Exception ex)
        {
          _Logger.Error("Failed to ProcessOperationIdsNeed2KeepOnlyLatestRecord.", ex);
          transaction.Rollback();
          throw;
        }
      }
    }

    /// <summary>
    /// Guarantee :
    /// There's a parent operationId in parent2SubOperations,
    /// and this parent operation may has multiple records.
    /// We only need to keep the latest parent record, and 
    /// delete child records by following these conditions:
    /// (1) Its Operation is one of Parent2SubOperations.Value
    /// (2) Its MultipleMergeId is the same with parent record
    /// (3) Its Id is less than the latest parent record
    /// 
    /// Sample SQL:
    /// DELETE FROM [TT_ExperimentAudit_12345] 
    /// WHERE [MultipleMergeId] = 123 
    ///       AND [Id] < 100
    ///       AND [Operation] IN (1,2,3,4)
    /// </summary>
    private void ProcessParentOperation2ChildrenOperationsDict2KeepLatestParentRecord(IReadOnlyDictionary<int, IReadOnlyList<int>> parent2SubOperations,
                                                                                      string sessionTempAuditHistoryTableName)
    {
      // Every parent in the dictionary is handled in one transaction, so a failure on any parent
      // undoes the deletions already made for the earlier ones.
      using (var transaction = _DbContext.Database.BeginTransaction())
      {
        try
        {
          foreach (var item in parent2SubOperations)
          {
            var tmpParentOperation = item.Key.ToString(System.Globalization.CultureInfo.InvariantCulture);
            var strParentOperation = tmpParentOperation;
            var strChildrenOperations = string.Join(",", item.Value.Select(e => e.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            // Parent 5 with children [1, 2] gives "5,1,2" for finding groups, but the deletes use
            // only "1,2". Parent rows are therefore not deleted by this pass unless the parent id
            // also appears in its own child list.
            var strChildrenAndParentOperations = string.Join(",", new string[] { strParentOperation, strChildrenOperations });

            //--step 1 : select parent record id and multipleMergeId
            var strQueryParentRecordIds = string.Format(
                @"SELECT [Parent].[ParentId] AS ParentId, [Grp].[MultipleMergeId] AS MultipleMergeId
          FROM (
                 SELECT [MultipleMergeId]
                 FROM [{0}]
                 WHERE [Operation] IN ({2})
                 GROUP BY [MultipleMergeId] 
                 HAVING COUNT(*) > 1
                ) AS [Grp]
                INNER JOIN 
                (
                  SELECT Id AS ParentId, [MultipleMergeId]
                  FROM [{0}]
                  WHERE [Operation] = {1} 
                ) AS [Parent]
                  ON [Grp].[MultipleMergeId] = [Parent].[MultipleMergeId]
          ;",
                 sessionTempAuditHistoryTableName, strParentOperation, strChildrenAndParentOperations);

            //--step 2 : delete records
            var queryRecords = _DbContext.Database.SqlQuery<ParentAndChildrenGrp>(strQueryParentRecordIds).ToList();
            // Each parent row triggers its own delete. With parent rows 40 and 100 in
            // MultipleMergeId 123, child rows below 40 and then below 100 are removed, so the net
            // effect matches the latest parent, and child rows newer than it remain.
            foreach (var gr in queryRecords)
            {
              var strDeleteRecords = string.Format(
                  @"DELETE FROM [{0}] 
          WHERE [MultipleMergeId] = {1} 
                AND [Id] < {2}
                AND [Operation] IN ({3})
         ;", sessionTempAuditHistoryTableName, gr.MultipleMergeId, gr.ParentId, strChildrenOperations);

              _DbContext.Database.ExecuteSqlCommand(strDeleteRecords);
            }
          }

          transaction.Commit();
        }
        catch (Exception ex)
        {
          _Logger.Error("Failed to ProcessParentOperation2ChildrenOperationsDict2KeepLatestParentRecord.", ex);
          transaction.Rollback();
          throw;
        }
      }
    }

    private static readonly ILog _Logger = LogManager.GetLogger(typeof(ExperimentAuditSessionAuditRecordsMerger));

    /// <summary>
    /// Receives the rows of the step-1 query; SqlQuery matches the ParentId and MultipleMergeId
    /// column aliases to these properties by name.
    /// </summary>
    internal class ParentAndChildrenGrp
    {
      public long ParentId { get; set; }
      public int MultipleMergeId { get; set; }
    }
  }
}
