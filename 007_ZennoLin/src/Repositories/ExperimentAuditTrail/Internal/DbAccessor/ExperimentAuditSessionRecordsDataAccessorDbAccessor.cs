/*
 * Reads and overwrites the audit records of one experiment session in that session's history
 * table, whose name comes from the flag true, the same name the merger edits. GetAllRecords runs a
 * helper-built query and maps each row to an ExperimentAuditRecord. ReplaceAllRecordsTo empties
 * the table and inserts the supplied records, all in one transaction that is rolled back and
 * rethrown on any error.
 */
using ZennoLin.Internal.DbContxt;
using ZennoLin.Internal.DbSchema;
using log4net;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SQLite;
using System.Linq;

namespace ZennoLin.Repositories.ExperimentAuditTrail.Internal.DbAccessor
{
  internal class ExperimentAuditSessionRecordsDataAccessorDbAccessor
  {
    private readonly AppDbContext _DbContext;
    readonly ExperimentAuditSession _ExperimentSession;

    public ExperimentAuditSessionRecordsDataAccessorDbAccessor(AppDbContext dbContext,
                                                               ExperimentAuditSession experimentSession)
    {
      _DbContext = dbContext;
      _ExperimentSession = experimentSession;
    }

    public List<ExperimentAuditRecord> GetAllRecords()
    {
      string strTempTableQueryRecords = CommonSqlAndParamsBuilder.BuildSql4QueryExperimentAuditRecordFromTmpTable(_ExperimentSession);

      // ToList runs the query at once and returns the rows in whatever order the helper's SQL
      // produces.
      var queriedRecords = _DbContext.Database.SqlQuery<ExperimentAuditRecord>(strTempTableQueryRecords).ToList();
      return queriedRecords;
    }

    public void ReplaceAllRecordsTo(List<ExperimentAuditRecord> allRecords)
    {
      var tempHistoryTableName = GetTempExperimentAuditHistoryTableName(_ExperimentSession);

      using (var transaction = _DbContext.Database.BeginTransaction())
      {
        try
        {
          //--step 1 : Delete all records in temporary table
          var sqlAppDbContext = _DbContext.Database.Connection as SQLiteConnection;
          // The delete and the inserts are run as SQLiteCommand objects directly on the context's
          // underlying connection, not through ExecuteSqlCommand.
          var deleteCmd = new SQLiteCommand(sqlAppDbContext);
          // Every existing row is cleared first, so a null or empty list leaves the table empty.
          deleteCmd.CommandText = string.Format("DELETE FROM {0};", tempHistoryTableName);
          deleteCmd.ExecuteNonQuery();

          //--step 2 : insert records to temporary table
          if (allRecords != null && allRecords.Any())
          {
            foreach (var rec in allRecords)
            {
              // This sets the flag on the caller's own record objects, so the caller's list
              // changes too, and the insert builder sees the flag already set.
              rec.Is2SaveAfterAdded = true;
              var tupleSqlParams = CommonSqlAndParamsBuilder.BuildInsertExperimentSessionAuditRecordSqlAndParams(rec, _ExperimentSession);

              var insertRecCmd = new SQLiteCommand(sqlAppDbContext);
              insertRecCmd.CommandText = tupleSqlParams.Item1;
              insertRecCmd.Parameters.AddRange(tupleSqlParams.Item2);
              insertRecCmd.ExecuteNonQuery();
            }
          }

          // The commit is reached only after the delete and every insert have succeeded.
          transaction.Commit();
        }
        catch (Exception ex)
        {
          _Logger.Error("Failed to ReplaceAllRecordsTo.", ex);
          // The rollback runs before the rethrow so a failed replace does not leave the table
          // half-filled.
          transaction.Rollback();
          throw;
        }
      }
    }

    private static string GetTempExperimentAuditHistoryTableName(ExperimentAuditSession session)
    {
      return ExperimentAuditTableUtils.GetExperimentAuditHistoryTableName(session.ExperimentId, true);
    }

    private static readonly ILog _Logger = LogManager.GetLogger(typeof(ExperimentAuditSessionRecordsDataAccessorDbAccessor));
  }
}
