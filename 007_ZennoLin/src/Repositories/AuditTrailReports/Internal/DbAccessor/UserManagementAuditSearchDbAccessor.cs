/*
 * Searches the user management audit history with one SQL statement. The statement selects from
 * the UserManagementAuditHistory table, left-joined to User so that rows without a matching user
 * are kept. It filters on the criteria's time range and, when given, the user id and operation id,
 * and sorts by timestamp ascending. Each returned row then has its user name, full name, common
 * data, old value and new value decrypted before it is added to the result. Filter values are
 * bound as SQLite parameters, and only the constant table name and alias are formatted into the
 * SQL text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;

using System.Text;
using CommonDefinition;

using ZennoLin.Internal.DbContxt;

namespace ZennoLin.Repositories.AuditTrailReports.Internal.DbAccessor
{
    /// <summary>
    /// Search User Management Operation trail records against specified criteria
    /// </summary>
    internal class UserManagementAuditSearchDbAccessor
    {
        #region Constructor
        public UserManagementAuditSearchDbAccessor(AppDbContext dbContext)
        {
            _DbContext = dbContext;
        }
        #endregion // Constructor

        #region ConstantsAndFields

        private readonly AppDbContext _DbContext;

        /// <summary>
        /// This alias is formatted into the SELECT, WHERE and ORDER BY text. All three must use the
        /// same value, or the statement refers to an undefined table.
        /// </summary>
        private const string UserMgtAuditHistoryTableAlias = "UH";

        private const string UserMgtAuditHistoryTableName = "UserManagementAuditHistory";
        
        // The query template to search all records.
        private const string SqlSearchAllTemplate2Args = 
            "SELECT    [{0}].[UserId]       AS UserId,\r\n" +
            "                        [{0}].[Operation]    AS OperationId,\r\n" +
            "                        [{0}].[UtcTimestamp] AS UtcTimestamp,\r\n" +
            "                        [{0}].[CommonData]   AS CommonData, \r\n" +
            "                        [{0}].[OldValue]     AS OldValue, \r\n" +
            "                        [{0}].[NewValue]     AS NewValue, \r\n" +
            "                        [US].[Name]         AS UserName,\r\n" +
            "                        [US].[DisplayName]  AS UserFullName \r\n" +
            "                FROM {1} AS [{0}]\r\n" +
            "                LEFT JOIN [User] AS [US] ON [{0}].[UserId] = [US].[UserId] ";

        /// <summary>
        /// The placeholder takes the table alias, giving for example ORDER BY [UH].[UtcTimestamp]
        /// ASC.
        /// </summary>
        private const string SqlOderByUtcTimestampAsc1Arg =
            "\r\n ORDER BY [{0}].[UtcTimestamp] ASC ";
        #endregion  // ConstantsAndFields
        
        #region DataSearchMethods
        
        public UserManagementAuditReportSearchResult SearchUserManagementTrailReport(UserManagementAuditReportSearchCriteria criteria)
        {
            // 1: Only search from the User Management Audit History Table
            var sql = string.Format(SqlSearchAllTemplate2Args, UserMgtAuditHistoryTableAlias, UserMgtAuditHistoryTableName);

            // 2: Build WHERE clause
            var (whereClause, sqlParameters) = BuildWhereClauseAndParams(criteria);

            // 3: Build the ORDER BY clause
            var orderBy = string.Format(SqlOderByUtcTimestampAsc1Arg, UserMgtAuditHistoryTableAlias);
            // The WHERE clause must come before ORDER BY, so this concatenation order is required;
            // the statement is closed with a semicolon.
            sql += whereClause + orderBy + ";";

            // 4: Execute sql, get data and decrypt
            var resultRows = _DbContext.Database.SqlQuery<AuditRecord>(sql, sqlParameters).ToList();
            var result = new UserManagementAuditReportSearchResult();

            using (var cryptHelper = new CryptoStringHelper(null))
            {
                foreach (var aRecord in resultRows)
                {
                    aRecord.UserName    = cryptHelper.DecryptString(aRecord.UserName);
                    aRecord.UserFullName= cryptHelper.DecryptString(aRecord.UserFullName);
                    // All five text columns of a row pass through the same helper before the row
                    // is added.
                    aRecord.CommonData  = cryptHelper.DecryptString(aRecord.CommonData);
                    aRecord.OldValue    = cryptHelper.DecryptString(aRecord.OldValue);
                    aRecord.NewValue    = cryptHelper.DecryptString(aRecord.NewValue);
                    result.Records.Add(aRecord);
                }
            }

            return result;
        }
        
        #endregion  //DataSearchMethods

        #region private methods
        private static Tuple<string, SQLiteParameter[]> BuildWhereClauseAndParams(UserManagementAuditReportSearchCriteria criteria)
        {
            var whereClause = new StringBuilder();

            whereClause.Append("\r\n WHERE ");
            // Both bounds are inclusive. For example, with an end time of 23:59:59, a record
            // stamped exactly 23:59:59 is returned.
            whereClause.AppendFormat(" [{0}].[UtcTimestamp] >= @StartTime AND [{0}].[UtcTimestamp] <= @EndTime ", UserMgtAuditHistoryTableAlias);

            var parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@StartTime") { Value = criteria.UtcStartTime });
            parameters.Add(new SQLiteParameter("@EndTime") { Value = criteria.UtcEndTime });

            // Each optional filter adds one AND condition together with its parameter. If only
            // UserId is set, the statement carries three parameters; if neither filter is set,
            // only the time range applies.
            if (criteria.UserId.HasValue)
            {
                whereClause.AppendFormat(" AND [{0}].[UserId] = @UserId ", UserMgtAuditHistoryTableAlias);
                parameters.Add(new SQLiteParameter("@UserId") { Value = criteria.UserId.Value });
            }

            if (criteria.OperationId.HasValue)
            {
                // The table column is Operation, while the parameter is named after the
                // OperationId alias used in the SELECT list.
                whereClause.AppendFormat(" AND [{0}].[Operation] = @OperationId ", UserMgtAuditHistoryTableAlias);
                parameters.Add(new SQLiteParameter("@OperationId") { Value = criteria.OperationId.Value });
            }

            return Tuple.Create(whereClause.ToString(), parameters.ToArray());
        }
        #endregion  // private methods
    }
}
