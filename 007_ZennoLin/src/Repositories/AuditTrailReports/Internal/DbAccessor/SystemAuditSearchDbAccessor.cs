using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Text;
using System.Collections.Concurrent;
using System.Diagnostics.Contracts;

using CommonDefinition;

using ZennoLin.Internal.DbContxt;
using CTG_Entities;
using ZennoLin.Internal.DbSchema.DbScripts;
using ZennoLin.Maintenance.Internal.SettingsImpl.DbAccessor;

namespace ZennoLin.Repositories.AuditTrailReports.Internal.DbAccessor
{
    /// <summary>
    /// Search System Operation trail records against specified criteria
    /// </summary>
    internal class SystemAuditSearchDbAccessor
    {
        #region Constructor

        public SystemAuditSearchDbAccessor(AppDbContext dbContext)
        {
            _DbContext = dbContext;
        }

        #endregion // Constructor

        #region Fields

        private readonly AppDbContext _DbContext;

        #endregion // Fields
        
        #region SqlStatementsScriptsTemplates
        
        // SQL query template -- The System Audit Trail Report Main Query Loop Statement
        private const string SqlQueryTemplate_2Args =
            "SELECT [E{0}].[UserId]       AS UserId, \r\n" +
            "               [E{0}].[Operation]    AS OperationId,\r\n" +
            "               [E{0}].[UtcTimestamp] AS UtcTimestamp,\r\n" +
            "               [E{0}].[CommonData]   AS CommonData, \r\n" +
            "               [E{0}].[OldValue]     AS OldValue, \r\n" +
            "               [E{0}].[NewValue]     AS NewValue, \r\n" +
            "               [U{0}].[Name]         AS UserName,\r\n" +
            "               [U{0}].[DisplayName]  AS UserFullName \r\n" +
            "       FROM {1} AS [E{0}]\r\n" +
            "       LEFT JOIN [User] AS [U{0}] ON [E{0}].[UserId] = [U{0}].[UserId] ";

        // SQL template to Create temp view in the database connection
        private const string SqlCreateViewTemplate_1Arg =
            "CREATE TEMP VIEW IF NOT EXISTS {0}(UserId, OperationId, UtcTimestamp, CommonData, OldValue, NewValue, UserName, UserFullName)\r\n" +
            "        AS ";

        private const string SqlSelectFromViewTemplate_1Arg =
            "\r\n        SELECT [V].[UserId]         AS UserId, \r\n" +
            "               [V].[OperationId]    AS OperationId,\r\n" +
            "               [V].[UtcTimestamp]   AS UtcTimestamp,\r\n" +
            "               [V].[CommonData]     AS CommonData, \r\n" +
            "               [V].[OldValue]       AS OldValue, \r\n" +
            "               [V].[NewValue]       AS NewValue, \r\n" +
            "               [V].[UserName]       AS UserName,\r\n" +
            "               [V].[UserFullName]   AS UserFullName \r\n" +
            "       FROM {0} AS [V] ";
        
        #endregion  // SqlStatementsScriptsTemplates
        
        #region SystemAuditReportDataSearch

        /// <summary>
        /// Searches the yearly system audit tables that overlap the period. The deletion fields are
        /// set even when no table exists and nothing is queried.
        /// </summary>
        public SystemAuditReportSearchResult SearchSystemTrailReport(SystemAuditReportSearchCriteria criteria)
        {
            // query what system history tables matches the search time period
            var (tempViewName, systemAuditTablesInRange) = GetTempViewNameAndFindSystemHistoryTables(criteria);

            // query if the records are all deleted in the time period
            var (recordsDeletedUntillUtcTimestamp, areAllRecordsDeleted) = CreateRecordsDeletionFileds(criteria);
            
            // Build the result (even we may get no record from the system audit trail history table due to records deleted)
            var result = new SystemAuditReportSearchResult {
                RecordsDeletedUntillUtcTimestamp = recordsDeletedUntillUtcTimestamp,
                AreAllRecordsDeleted = areAllRecordsDeleted
            };

            // Without any system audit history table in range, just return the result
            if (!systemAuditTablesInRange.Any())
            {
                // Records is not assigned on this path; only the deletion fields are filled.
                return result;
            }
            
            // The WHERE clause and SqlParameters for filtering
            var (whereClause, sqlParameters) = BuildWhereClauseAndParams(criteria);
            
            // Build the sql statement
            var createTempViewSql = BuildSqlCreateTempViewIfNotExistsInTheConnection(tempViewName, systemAuditTablesInRange);
            // The WHERE clause refers to the alias [V], so it must follow this SELECT and not the
            // view definition.
            var selectFromViewSql = string.Format(SqlSelectFromViewTemplate_1Arg, tempViewName);
            selectFromViewSql += whereClause + ";";
            
            // Execute sql, get data and decrypt
            var sql = createTempViewSql + selectFromViewSql;
            // The CREATE VIEW and the SELECT go as one batch. The parameters belong only to the
            // WHERE clause of the SELECT. IF NOT EXISTS lets an identically named view from an
            // earlier call on the same connection be reused.
            var resultRows = _DbContext.Database.SqlQuery<AuditRecord>(sql, sqlParameters).ToList();

            using (var cryptHelper = new CryptoStringHelper(null))
            {
                foreach (var aRecord in resultRows)
                {
                    aRecord.OldValue    = aRecord.OldValue;
                    aRecord.NewValue    = aRecord.NewValue;
                    aRecord.CommonData  = aRecord.CommonData;
                    // User names come from the User table through the LEFT JOIN and are decrypted
                    // here.
                    aRecord.UserName    = cryptHelper.DecryptString(aRecord.UserName);
                    aRecord.UserFullName= cryptHelper.DecryptString(aRecord.UserFullName);
                }
                result.Records      = resultRows;
            }
            
            return result;
        }
        
        #endregion  //SystemAuditReportDataSearch

        #region private methods
        
        /// <summary>
        /// Whether the records of the searched time range are all deleted
        /// </summary>
        /// <param name="criteria">The search criteria</param>
        /// <returns>the timestamp until which records are deleted, and the flag indicate all records are deleted or not.</returns>
        private Tuple<DateTime?, bool> CreateRecordsDeletionFileds(SystemAuditReportSearchCriteria criteria)
        {
            // A deletion timestamp at or after the end means all records are gone. One inside
            // [start, end) means only part is gone. One before the start, or none, gives (null,
            // false). Example: period Jan 1 to Feb 1. Deleted up to Jan 15 gives partial; deleted
            // up to Feb 1 gives all.
            var areAllRecordsDeleted = false;
            DateTime? recordsDeletedUntillUtcTimestamp = null;
            var dbAccessor = new DataMaintenanceSettingsDbAccessor(_DbContext);
            var lastDeleteUp2UtcTime = dbAccessor.GetLastDeleteUp2UtcTime();

            var areAllDataDeleted =
                lastDeleteUp2UtcTime.HasValue &&
                lastDeleteUp2UtcTime.Value >= criteria.UtcStartTime &&
                lastDeleteUp2UtcTime.Value <  criteria.UtcEndTime;

            // Checked before the partial case so that an end-equal timestamp counts as all
            // deleted.
            if (lastDeleteUp2UtcTime.HasValue && lastDeleteUp2UtcTime.Value >= criteria.UtcEndTime)
            {
                // all records is deleted, no need to query from the database
                areAllRecordsDeleted = true;
                recordsDeletedUntillUtcTimestamp = lastDeleteUp2UtcTime;
            }
            else if (areAllDataDeleted)
            {
                // partial records are deleted, we need to query the remaining records.
                areAllRecordsDeleted = false;
                recordsDeletedUntillUtcTimestamp = lastDeleteUp2UtcTime;
            }
            
            return Tuple.Create(recordsDeletedUntillUtcTimestamp, areAllRecordsDeleted);
        }
        
        /// <summary>
        /// Get a temp view name built from the years of the existing system history tables, example: 2021
        /// </summary>
        /// <param name="criteria">The search criteria</param>
        /// <returns>the temp view name and the existing system history tables</returns>
        private Tuple<string, List<string>> GetTempViewNameAndFindSystemHistoryTables(SystemAuditReportSearchCriteria criteria)
        {
            var sysAuditTables = new List<string>();
            // 1: the prefix of the temp view name
            var keyForTempView = "TempView_SystemAuditHis_";
            
            // 2: get the system history tables for the year ranges
            for (var aYear = criteria.UtcStartTime.Year; aYear <= criteria.UtcEndTime.Year; aYear++)
            {
                var aTableName = SystemAuditHistoryTableDefinitions.GetSystemAuditHistoryTableName(aYear);
                if (_DbContext.Database.ExistsTable(aTableName))
                {
                    sysAuditTables.Add(aTableName);
                    // "0000" keeps each year four digits, so the concatenated years do not run
                    // together.
                    keyForTempView += aYear.ToString("0000");
                }
            }

            return Tuple.Create(keyForTempView, sysAuditTables);
        }
        
        /// <summary>
        /// Build the SQL statement for creating temp view in the database connection if it has not yet been created.
        /// </summary>
        /// <param name="tempViewName">The temp view name, made up of the system audit history table name</param>
        /// <param name="systemAuditTables">The system audit history tables for inclusion</param>
        /// <returns>the sql string</returns>
        private static string BuildSqlCreateTempViewIfNotExistsInTheConnection(string tempViewName, List<string> systemAuditTables)
        {
            // Callers must pass a non-empty list; SearchSystemTrailReport returns early when no
            // table is found.
            Contract.Assert(!string.IsNullOrWhiteSpace(tempViewName));
            Contract.Assert(systemAuditTables != null && systemAuditTables.Any());
            
            var sqlStatement = new StringBuilder();
            sqlStatement.AppendFormat(SqlCreateViewTemplate_1Arg, tempViewName);

            for (var i = 0; i < systemAuditTables.Count; i++)
            {
                // The loop index makes the aliases unique per branch (E0/U0, E1/U1, ...).
                var sqlQueryLoopString = string.Format(SqlQueryTemplate_2Args, i, systemAuditTables[i]);
                // Only later branches get UNION ALL, which keeps duplicate rows instead of
                // removing them.
                sqlStatement.AppendFormat("\r\n {0} {1}", i>0 ? "UNION ALL" : "", sqlQueryLoopString);
            }
            sqlStatement.Append(";");
            return sqlStatement.ToString();
        }
        
        /// <summary>
        /// Both time bounds are inclusive here, while the deletion check treats the end as
        /// exclusive.
        /// </summary>
        private static Tuple<string, SQLiteParameter[]> BuildWhereClauseAndParams(SystemAuditReportSearchCriteria criteria)
        {
            var whereClause = new StringBuilder();
            var parameters = new List<SQLiteParameter>();
            
            whereClause.Append("\r\n WHERE ");
            whereClause.AppendFormat(" [V].[UtcTimestamp] >= @StartTime AND [V].[UtcTimestamp] <= @EndTime ");
            parameters.Add(new SQLiteParameter("@StartTime") { Value = criteria.UtcStartTime });
            parameters.Add(new SQLiteParameter("@EndTime") { Value = criteria.UtcEndTime });
            
            // A filter whose value is null adds no condition, so it matches every row.
            if (criteria.UserId.HasValue)
            {
                whereClause.AppendFormat(" AND [V].[UserId] = @UserId ");
                parameters.Add(new SQLiteParameter("@UserId") {Value = criteria.UserId.Value});
            }

            if (criteria.OperationId.HasValue)
            {
                whereClause.AppendFormat(" AND [V].[OperationId] = @OperationId ");
                parameters.Add(new SQLiteParameter("@OperationId") {Value = criteria.OperationId.Value});
            }

            return Tuple.Create(whereClause.ToString(), parameters.ToArray());
        }
        
        #endregion  // private methods

    }
}
