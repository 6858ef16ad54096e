/*
 * Deletes audit rows up to a cutoff time from every system audit-history table and from the
 * per-experiment audit tables, then drops experiment tables left empty. All of this work runs in
 * one transaction on the given context, so either every deletion and drop commits or none does.
 * Progress goes to the status receiver in order: started, any error, then completed with a success
 * flag.
 */
using ZennoLin.Internal.DbContxt;
using ZennoLin.Internal.Utils;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SQLite;
using System.Linq;
using iDbSchema = ZennoLin.Internal.DbSchema;

namespace ZennoLin.Maintenance.Internal.MaintenanceImpl
{
    // Ref: https://stackoverflow.com/questions/24817077/how-to-identify-effected-rows-affected-by-cascade
    // https://www.sqlite.org/foreignkeys.html
    // https://system.data.sqlite.org/index.html/doc/trunk/www/faq.wiki#q18
    internal class DbCleanExecutor
    {
        private static readonly log4net.ILog _Logger = log4net.LogManager.GetLogger(typeof(DbCleanExecutor));


        private readonly AppDbContext _DbContext;
        public DbCleanExecutor(AppDbContext dbContext)
        {
            _DbContext = dbContext;
        }

        /// <summary>
        /// Returns true only after commit. A failure inside the transaction is rolled back,
        /// reported through ErrorOccurred as the converted exception, and answered with false
        /// instead of being rethrown.
        /// </summary>
        public bool DeleteOldSystemAndExperimentAuditRecords(DateTime deleteUp2EndTimeUtc, IDbDeleteOldAuditRecordsStatusReceiver statusCallback)
        {
            bool opCompleteSuccessfully = false;
            try
            {
                statusCallback.DeleteStarted();

                // https://stackoverflow.com/questions/39533514/execute-multiple-scalar-commands-in-a-single-transaction
                using (DbContextTransaction transaction = this._DbContext.Database.BeginTransaction())
                {
                    try
                    {
                        DeleteOldSystemAuditRecords(deleteUp2EndTimeUtc, this._DbContext.Database);
                        DeleteOldExperimentAuditRecords(deleteUp2EndTimeUtc, this._DbContext.Database);

                        transaction.Commit();

                        opCompleteSuccessfully = true;
                        return (true);
                    }
                    catch (Exception ex)
                    {
                        // rollback whenever exception occurs.
                        transaction.Rollback();
                        _Logger.FatalFormat("Exception occurred during the backup. Exception: {0}.", ex);
                        statusCallback.ErrorOccurred(SQLiteExceptionUtils.ToDatabaseAccessException(ex));
                    }
                }
            }
            finally
            {
                // Runs on every exit path. That includes an exception from DeleteStarted or
                // BeginTransaction, which still propagates after this call.
                statusCallback.DeleteCompleted(opCompleteSuccessfully);
            }

            return (false);
        }

        /// <summary>
        /// Table names are placed inside [ ] in the SQL, so a ] in a name is doubled to keep it
        /// quoted; null stays null.
        /// </summary>
        private static string EscapeTableName(string tableName)
        {
            return tableName?.Replace("]", "]]");
        }

        private static void DeleteOldSystemAuditRecords(DateTime deleteUp2EndTimUtc, Database db)
        {
            // The list of system audit tables comes from a query built by the schema scripts, and
            // each table it returns is cleaned.
            string sqlCmdSelectAll = iDbSchema.DbScripts.SystemAuditHistoryTableDefinitions.GetSqlSelectAllSystemAuditHistoryTables();

            List<string> tableNames = db.SqlQuery<string>(sqlCmdSelectAll).ToList();

            // SQLite DELETE USING Releative Sql Pattern: (tableName)
            const string tableReleativeSqlPattern = @"DELETE FROM [{0}] WHERE [UtcTimestamp] <= @Timestamp;";

            foreach (string tableName in tableNames)
            {
                // Table names cannot be SQL parameters, so only the name is formatted into the
                // text while the cutoff stays a parameter.
                string delSql = string.Format(tableReleativeSqlPattern, EscapeTableName(tableName));
                db.ExecuteSqlCommand(delSql, new SQLiteParameter("@Timestamp") { Value = deleteUp2EndTimUtc });
            }

        }

        private static void DeleteOldExperimentAuditRecords(DateTime deleteUp2EndTimUtc, Database db)
        {
            // Only experiments created at or before the cutoff are visited. Their audit table
            // names are read from the Experiment rows.
            string experimentAuditTableSelectSql =
                $@"SELECT [AuditHistoryTable] FROM [Experiment] WHERE @DelEndTime >= [UtcTimestampCreation];";
            List<string> experimentAuditTableNames = db.SqlQuery<string>(experimentAuditTableSelectSql,
                new SQLiteParameter("@DelEndTime") { Value = deleteUp2EndTimUtc }).ToList();

            // SQLite DELETE USING Releative Sql Pattern: (tableName)
            const string tableReleativeSqlPattern = @"DELETE FROM [{0}] WHERE [UtcTimestamp] <= @DelEndTime;";

            List<string> experimentAuditEmptyTableNames = new List<string>();

            foreach (string tableName in experimentAuditTableNames)
            {
                // Make sure the experiment audit history table exists.
                var queryTableSql = "SELECT Count(*) FROM [sqlite_master] WHERE [type]='table' AND [name]=@tableName;";
                var tableQueryParameter = new SQLiteParameter("@tableName") { Value = tableName };
                // A table named in Experiment may not exist. Its existence is checked in
                // sqlite_master first, and a missing table is skipped instead of failing the whole
                // transaction.
                int tableCount = db.SqlQuery<int>(queryTableSql, tableQueryParameter).First();

                if (tableCount == 0)
                {
                    continue;
                }

                // Apply the deletion.
                string delSql = string.Format(tableReleativeSqlPattern, EscapeTableName(tableName));
                db.ExecuteSqlCommand(delSql, new SQLiteParameter("@DelEndTime") { Value = deleteUp2EndTimUtc });

                // Check the table whether is empty now.
                int rowCount = db.SqlQuery<int>(@"SELECT count(*) FROM [" + EscapeTableName(tableName) + "]").First();
                if (rowCount == 0)
                {
                    experimentAuditEmptyTableNames.Add(tableName);
                }
            }

            // IF EXISTS keeps a name that appears twice in the list, such as two experiments
            // sharing one table, from failing on its second drop.
            const string tableDropSqlPattern = @"DROP TABLE IF EXISTS [{0}]";
            foreach (string tableName in experimentAuditEmptyTableNames)
            {
                string dropSql = string.Format(tableDropSqlPattern, EscapeTableName(tableName));
                db.ExecuteSqlCommand(dropSql);
            }
        }
    }
}
