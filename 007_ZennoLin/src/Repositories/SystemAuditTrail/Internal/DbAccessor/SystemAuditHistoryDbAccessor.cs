/*
 * Writes system audit records with raw SQL on a context it is handed. For each record, the target
 * table and a create statement are derived from the record's UTC timestamp, and the create SQL
 * runs in the same command ahead of the insert. AddRecords calls AddRecord once per record inside
 * one transaction, so a batch is stored whole or not at all.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using ZennoLin.Internal.DbContxt;
using ZennoLin.Internal.DbSchema.DbScripts;
using log4net;

namespace ZennoLin.Repositories.SystemAuditTrail.Internal.DbAccessor
{
    internal class SystemAuditHistoryDbAccessor
    {
        public SystemAuditHistoryDbAccessor(AppDbContext dbContext)
        {
            _DbContext = dbContext;
        }

        public void AddRecord(SystemAuditRecord record)
        {
            DateTime utcTimestamp = record.UtcTimestamp;

            // Both the table name and the create SQL depend only on the record's timestamp.
            var tableName = SystemAuditHistoryTableDefinitions.GetSystemAuditHistoryTableName(utcTimestamp);
            var buildCreateSqlStr = SystemAuditHistoryTableDefinitions.BuildSqlCreateExperimentHistoryTable(utcTimestamp);

            var sqlAndParameters = BuildSqlAndParametersForInsert(record, tableName);
            
            // Create SQL first, then the insert, sent as one command with the insert's parameters.
            var sql = buildCreateSqlStr + sqlAndParameters.Item1;

            var parameters = sqlAndParameters.Item2;

            _DbContext.Database.ExecuteSqlCommand(sql, parameters.ToArray());
        }

        public void AddRecords(IEnumerable<SystemAuditRecord> records)
        {
            // The per-record commands run on this same context, so they join the transaction. Any
            // exception, including one from a null record, is logged, rolled back and rethrown
            // unchanged. An empty sequence commits an empty transaction.
            using (var tran = _DbContext.Database.BeginTransaction())
            {
                try
                {
                    foreach (var record in records)
                    {
                        AddRecord(record);
                    }

                    tran.Commit();
                }
                catch (Exception ex)
                {
                    _Logger.Error("Failed to add records.", ex);

                    tran.Rollback();

                    throw;
                }
            }
        }

        private static Tuple<string, SQLiteParameter[]> BuildSqlAndParametersForInsert(SystemAuditRecord record, string tableName)
        {
            var sql = string.Format(@"INSERT INTO [{0}]" +
            @"([UserId], [Operation], [UtcTimestamp], [CommonData], [OldValue], [NewValue])
            VALUES(@UserId,  @Operation,  @UtcTimestamp,  @CommonData,  @OldValue,  @NewValue);", tableName);

            // Record values are bound as parameters; only the table name is formatted into the
            // SQL, inside brackets.
            var parameters = new[] {
                new SQLiteParameter("@UserId") {Value = record.UserId},
                new SQLiteParameter("@Operation"){Value = record.OperationId},
                new SQLiteParameter("@UtcTimestamp"){Value = record.UtcTimestamp},
                new SQLiteParameter("@CommonData"){Value = record.CommonData},
                new SQLiteParameter("@OldValue"){Value = record.OldValue},
                new SQLiteParameter("@NewValue"){Value = record.NewValue},
            };

            return Tuple.Create(sql, parameters);
        }

        private static readonly ILog _Logger = LogManager.GetLogger(typeof(SystemAuditHistoryDbAccessor));

        private readonly AppDbContext _DbContext;
    }
}
