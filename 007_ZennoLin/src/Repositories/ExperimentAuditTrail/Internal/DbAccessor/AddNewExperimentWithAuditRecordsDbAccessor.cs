/*
 * Creates the audit history table for a new experiment, inserts the experiment's own row and then
 * each of its initial audit records, all inside one transaction on the shared context. The table
 * name, the create-table SQL and every insert are built by helper classes, and all of them use the
 * same table name, obtained with the flag false. On any failure the error is logged, the
 * transaction is rolled back and the exception is rethrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using ZennoLin.Internal.DbContxt;
using log4net;
using ZennoLin.Internal.DbSchema;
using ZennoLin.Internal.DbSchema.DbScripts;

namespace ZennoLin.Repositories.ExperimentAuditTrail.Internal.DbAccessor
{
  internal class AddNewExperimentWithAuditRecordsDbAccessor
  {
    private readonly AppDbContext _DbContext;

    public AddNewExperimentWithAuditRecordsDbAccessor(AppDbContext dbContext)
    {
      _DbContext = dbContext;
    }

    /// <summary>
    /// An empty records list leaves only the new table and the experiment row. A null list throws
    /// inside the try block, so it is logged and rolled back like any other failure.
    /// </summary>
    public void AddNewExperimentAndInsertAuditRecords(long userId,
                                                      ExperimentAuditSession experiment,
                                                      List<ExperimentAuditRecord> records)
    {
      using (var transaction = _DbContext.Database.BeginTransaction())
      {
        try
        {
          //--step 1 : 新增实验
          var historyTableName = ExperimentAuditTableUtils.GetExperimentAuditHistoryTableName(experiment.ExperimentId, false);
          var sqlCreateTable = ExperimentAuditTableDefinitions.BuildSqlCreateExperimentHistoryTable(experiment.ExperimentId, false);
          var tupleSqlParamsForExp = CommonSqlAndParamsBuilder.BuildInsertNewExperimentSqlAndParams(experiment,
                                                                                                    userId,
                                                                                                    historyTableName);

          // The create-table SQL is sent together with the experiment insert and uses the
          // parameters built for that insert, so the table and the experiment row succeed or fail
          // together.
          var strAggSqlNewExpAuditRecordsTable = sqlCreateTable + tupleSqlParamsForExp.Item1;
          _DbContext.Database.ExecuteSqlCommand(strAggSqlNewExpAuditRecordsTable, tupleSqlParamsForExp.Item2);

          //--step 2 : 插入审计记录
          foreach (var record in records)
          {
            var tupleSqlParamsForRecord = CommonSqlAndParamsBuilder.BuildInsertExperimentAuditRecordSqlAndParams(userId, 
                                                                                                                  historyTableName, 
                                                                                                                  record);
            // Each record is sent as its own parameterised command against the table created
            // above.
            _DbContext.Database.ExecuteSqlCommand(tupleSqlParamsForRecord.Item1, tupleSqlParamsForRecord.Item2);
          }

          // The commit runs only after every record insert has succeeded.
          transaction.Commit();
        }
        catch (Exception ex)
        {
          _Logger.Error("Failed to add new experiment and insert audit records.", ex);
          // The rollback runs before the rethrow, so the caller never sees a half-written
          // experiment.
          transaction.Rollback();
          throw;
        }
      }
    }

    private static readonly ILog _Logger = LogManager.GetLogger(typeof(AddNewExperimentWithAuditRecordsDbAccessor));
  }
}
