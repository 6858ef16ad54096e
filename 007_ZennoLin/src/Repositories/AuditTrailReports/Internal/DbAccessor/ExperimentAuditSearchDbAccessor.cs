/*
 * Reads the audit history of a single experiment. SearchExperimentTrailReport first looks up the
 * experiment row to get its audit table name and its creation and last-modification times, and
 * returns an empty result if there is no row. It then compares those times with the
 * data-maintenance delete cutoff to report how much of the requested range has been purged. If the
 * audit table exists, it runs SqlTemplate with an optional parameterized WHERE clause and an
 * optional ORDER BY, then decrypts the user name columns of each record.
 */
using CommonDefinition;
using ZennoLin.Internal.DbContxt;
using ZennoLin.Maintenance.Internal.SettingsImpl.DbAccessor;
using ZennoLin.Repositories.Internal;
using ZennoLin.Utils;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace ZennoLin.Repositories.AuditTrailReports.Internal.DbAccessor
{
    /// <summary>
    /// The db accessor for the experiment repository.
    /// </summary>
    internal class ExperimentAuditSearchDbAccessor
    {
        /// <summary>
        /// Operation codes 5000 and 5001; the signature-only filter matches exactly these two
        /// values.
        /// </summary>
        public static int Experiment_ElectronicSignature_Sign = 5000;
        public static int Experiment_ElectronicSignature_Unsign = Experiment_ElectronicSignature_Sign + 1;

        /// <summary>
        /// Supplied by the caller; the repository creates and uses this accessor while holding
        /// DbSyncLock.Locker.
        /// </summary>
        private readonly AppDbContext _DbContext;

        /// <summary>
        /// constructor.
        /// </summary>
        /// <param name="dbContext">The app db context.</param>
        public ExperimentAuditSearchDbAccessor(AppDbContext dbContext)
        {
            _DbContext = dbContext;
        }

        /// <summary>
        /// Row shape for QueryExperimentIndex; property names match the selected columns so
        /// SqlQuery can map them.
        /// </summary>
        internal class ExperimentPartialFields
        {
            public string AuditHistoryTable { set; get; }
            public DateTime UtcTimestampCreation { set; get; }
            public DateTime UtcTimestampLastModified { set; get; }
        }

        /// <summary>
        /// The {0} placeholder receives the audit table name read from the Experiment row,
        /// formatted into the text rather than bound as a parameter. The LEFT JOIN keeps audit rows
        /// whose UserId has no matching User row, leaving their user names null.
        /// </summary>
        private const string SqlTemplate =
              "SELECT [E].[UserId]       AS UserId, \r\n" +
              "               [E].[Operation]    AS OperationId,\r\n" +
              "               [E].[UtcTimestamp] AS UtcTimestamp,\r\n" +
              "               [E].[CommonData]   AS CommonData, \r\n" +
              "               [E].[OldValue]     AS OldValue, \r\n" +
              "               [E].[NewValue]     AS NewValue, \r\n" +
              "               [U].[Name]         AS UserName,\r\n" +
              "               [U].[DisplayName]  AS UserFullName \r\n" +
              "       FROM {0} AS [E]\r\n" +
              "       LEFT JOIN [User] AS [U] ON [E].[UserId] = [U].[UserId] ";

        /// <summary>
        /// {0} becomes ASC or DESC.
        /// </summary>
        private const string SqlOderByUtcTimestampAscTemplate =
              "\r\n ORDER BY [E].[UtcTimestamp] {0} ";

        public ExperiementAuditReportSearchResult SearchExperimentTrailReport(
            ExperimentAuditReportSearchCriteria criteria)
        {
            ExperimentPartialFields expIndex = QueryExperimentIndex(criteria.ExperimentId.ToDbIdString());
            if(expIndex == null)
            {
                // Unknown experiment: returns a new result without deletion information and
                // without querying any audit table.
                return new ExperiementAuditReportSearchResult();
            }

            // Build SQL statement
            string customerAuditTable = expIndex.AuditHistoryTable;

            // Records deletion
            var deletingTuple = CreateRecordsDeletionFileds(criteria, expIndex);
            // The deletion fields are computed before the table check, so they are reported even
            // when the audit table does not exist.
            ExperiementAuditReportSearchResult searchResult = new ExperiementAuditReportSearchResult()
            {
                RecordsDeletedUntilUtcTimestamp = deletingTuple.Item1,
                AreAllRecordsDeleted = deletingTuple.Item2
            };

            // Check existence of the target table
            if(!_DbContext.Database.ExistsTable(customerAuditTable))
            {
                return searchResult;
            }

            string sql = string.Format(SqlTemplate, customerAuditTable);

            var tuple = BuildWhereClause(criteria);
            string orderByClause = BulildOrderByClause(criteria);

            // A null tuple means no filter, so the query runs without WHERE or parameters. When
            // present, the WHERE text must come before ORDER BY.
            if(tuple != null)
            {
                sql += tuple.Item1 + orderByClause + ";";
                searchResult.Records = _DbContext.Database.SqlQuery<AuditRecord>(sql, tuple.Item2).ToList();
            }
            else
            {
                sql += orderByClause + ";";
                searchResult.Records = _DbContext.Database.SqlQuery<AuditRecord>(sql).ToList();
            }

            // Decrypt some fields.
            var plainTextHelper = new CryptoStringHelper();
            // Names are read from the User table in their stored form and converted to plain text
            // here. The LIKE conditions in the WHERE clause match the stored column values.
            foreach(var record in searchResult.Records)
            {
                record.UserName = plainTextHelper.DecryptString(record.UserName);
                record.UserFullName = plainTextHelper.DecryptString(record.UserFullName);
            }
            
            return searchResult;
        }

        /// <summary>
        /// Looks up the experiment by id string and returns the first matching row, or null when
        /// none match.
        /// </summary>
        private ExperimentPartialFields QueryExperimentIndex(string experimentId)
        {
            string sql =
              $"SELECT [AuditHistoryTable], [UtcTimestampCreation], [UtcTimestampLastModified] " +
              "FROM [Experiment] WHERE [Id] = @ExperimentId;";

            var recordIndices = _DbContext.Database.SqlQuery<ExperimentPartialFields>(
                sql, new SQLiteParameter("@ExperimentId") { Value = experimentId }).ToList();
            if(recordIndices.FirstOrDefault() == null)
            {
                return null;
            }

            return recordIndices.First();
        }

        /// <summary>
        /// Returns (RecordsDeletedUntilUtcTimestamp, AreAllRecordsDeleted) by comparing the last
        /// delete cutoff with the experiment's lifetime and with the search range. A missing search
        /// start or end is treated as DateTime.MinValue or MaxValue. With no cutoff, or a search
        /// that misses the lifetime, the result is (null, false).
        /// </summary>
        private Tuple<DateTime?, bool> CreateRecordsDeletionFileds(
                ExperimentAuditReportSearchCriteria  criteria,
                ExperimentPartialFields experimentIndex)
        {
            bool allRecordsDeletedDetermined = false;
            DateTime? recordsDeletedUntilUtc = null;

            var dbAccessor = new DataMaintenanceSettingsDbAccessor(_DbContext);
            
            // Find out all time range with all records.
            DateTime? utcDeleteUntil = dbAccessor.GetLastDeleteUp2UtcTime();

            // True when the cutoff falls inside the lifetime: at or after creation and before the
            // last modification.
            bool deletedHappenedBeforeCreation =
                    utcDeleteUntil.HasValue &&
                    (utcDeleteUntil >= experimentIndex.UtcTimestampCreation
                     && utcDeleteUntil < experimentIndex.UtcTimestampLastModified);

            // A cutoff at or after the last modification means every record of this experiment is
            // older than the cutoff.
            bool deletedHappenedAfterLastModification =
                        utcDeleteUntil.HasValue &&
                        utcDeleteUntil >= experimentIndex.UtcTimestampLastModified;

            // Find out all time range from creation time to last modification time.
            DateTime utcStart = criteria.UtcStartTime ?? DateTime.MinValue;
            DateTime utcEnd = criteria.UtcEndTime ?? DateTime.MaxValue;
            // The search overlaps the lifetime when it ends at or after creation and starts at or
            // before the last modification.
            bool searchHassOverlapWithOurRecords =
                    (utcEnd >= experimentIndex.UtcTimestampCreation &&
                        utcStart <= experimentIndex.UtcTimestampLastModified);

            if(deletedHappenedAfterLastModification)
            {
                // All records have been deleted.
                if(searchHassOverlapWithOurRecords)
                {
                    allRecordsDeletedDetermined = true;
                    recordsDeletedUntilUtc = utcDeleteUntil;
                }
            }
            else if(deletedHappenedBeforeCreation)
            {
                if(searchHassOverlapWithOurRecords)
                {
                    // Example: lifetime 10:00 to 12:00, cutoff 11:00. Searching 10:00 to 10:45
                    // gives (11:00, true). Searching 10:30 to 11:30 gives (11:00, false).
                    // Searching 11:15 to 11:30 starts after the cutoff and gives (null, false).
                    if(utcEnd <= utcDeleteUntil.Value)
                    {
                        allRecordsDeletedDetermined = true;
                        recordsDeletedUntilUtc = utcDeleteUntil;
                    }
                    else
                    {
                        // Due to this inner overlapping, only parts of all records deleted.
                        allRecordsDeletedDetermined = false;
                        recordsDeletedUntilUtc =
                            (utcStart <= utcDeleteUntil.Value) ? utcDeleteUntil : (DateTime?)null;
                    }
                }
            }

            return Tuple.Create(recordsDeletedUntilUtc, allRecordsDeletedDetermined);
        }

        /// <summary>
        /// Build a where clause with SQL parameters.
        /// </summary>
        /// <param name="criteria">The experiment search criteria.</param>
        /// <returns>null if no condition available.</returns>
        private static Tuple<string, SQLiteParameter[]> BuildWhereClause(ExperimentAuditReportSearchCriteria criteria)
        {
            // Returns null when no filter is set. OnlyQuerySignatureRecords counts only when true,
            // and blank LIKE strings count as unset.
            if(!criteria.UserId.HasValue &&
                !criteria.UtcStartTime.HasValue && !criteria.UtcEndTime.HasValue &&
                !criteria.OperationId.HasValue &&
                criteria.OnlyQuerySignatureRecords != true &&
                !(!string.IsNullOrWhiteSpace(criteria.LikeUserName)) &&
                !(!string.IsNullOrWhiteSpace(criteria.LikeUserFullName)) &&
                !(!string.IsNullOrWhiteSpace(criteria.LikeUserNameOrFullName))
                )
            {
                return null;
            }

            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            sql.Append("\r\n WHERE ");
            // Tracks whether a condition has already been written, so each later condition gets an
            // AND prefix and the first gets an empty one.
            bool hasWhere = false;

            if(criteria.UserId.HasValue)
            {
                sql.Append("[E].[UserId] = @UserId ");
                hasWhere = true;

                paramList.Add(new SQLiteParameter("@UserId") { Value = criteria.UserId.Value });
            }

            if(criteria.UtcStartTime.HasValue)
            {
                sql.AppendFormat("{0} [E].[UtcTimestamp] >= @StartTime ",
                                 hasWhere ? "AND" : "");
                hasWhere = true;

                paramList.Add(new SQLiteParameter("@StartTime") { Value = criteria.UtcStartTime.Value });
            }

            if(criteria.UtcEndTime.HasValue)
            {
                sql.AppendFormat("{0} [E].[UtcTimestamp] <= @EndTime ",
                                 hasWhere ? "AND" : "");
                hasWhere = true;

                paramList.Add(new SQLiteParameter("@EndTime") { Value = criteria.UtcEndTime.Value });
            }

            if(criteria.OperationId.HasValue)
            {
                sql.AppendFormat("{0} [E].[Operation] = @OperationId ",
                                 hasWhere ? "AND" : "");
                hasWhere = true;

                paramList.Add(new SQLiteParameter("@OperationId") { Value = criteria.OperationId.Value });
            }

            // A value of false adds nothing here, so it behaves like null.
            if(criteria.OnlyQuerySignatureRecords.HasValue)
            {
                if(criteria.OnlyQuerySignatureRecords.Value)
                {
                    sql.AppendFormat("{0} ([E].[Operation] = @OperationSignId OR [E].[Operation] = @OperationUnsignId)",
                                    hasWhere ? "AND" : "");
                    hasWhere = true;
                    paramList.Add(
                        new SQLiteParameter("@OperationSignId") {Value = Experiment_ElectronicSignature_Sign});
                    paramList.Add(
                        new SQLiteParameter("@OperationUnsignId") { Value = Experiment_ElectronicSignature_Unsign });
                }
            }

            if(!string.IsNullOrWhiteSpace(criteria.LikeUserName))
            {
                // The text passes through SqlEscapeHelper.EscapeParamValueForLikeSql and is
                // written between % wildcards rather than bound as a parameter. COLLATE NOCASE
                // makes the match ignore case.
                sql.AppendFormat("{0} [U].[Name] LIKE '%{1}%' COLLATE NOCASE ",
                                 hasWhere ? "AND" : "",
                                SqlEscapeHelper.EscapeParamValueForLikeSql(criteria.LikeUserName));
                hasWhere = true;
            }

            if(!string.IsNullOrWhiteSpace(criteria.LikeUserFullName))
            {
                sql.AppendFormat("{0} [U].[DisplayName] LIKE '%{1}%' COLLATE NOCASE ",
                                 hasWhere ? "AND" : "",
                                SqlEscapeHelper.EscapeParamValueForLikeSql(criteria.LikeUserFullName));
                hasWhere = true;
            }

            if(!string.IsNullOrWhiteSpace(criteria.LikeUserNameOrFullName))
            {
                // Both LIKE terms reuse the same {1} value, grouped in parentheses so the OR does
                // not mix with earlier AND conditions. As the last condition, it does not update
                // hasWhere.
                sql.AppendFormat("{0} ([U].[Name] LIKE '%{1}%' COLLATE NOCASE OR [U].[DisplayName] LIKE '%{1}%' COLLATE NOCASE) ",
                                 hasWhere ? "AND" : "",
                                SqlEscapeHelper.EscapeParamValueForLikeSql(criteria.LikeUserNameOrFullName));
            }

            return Tuple.Create(sql.ToString(), paramList.ToArray());
        }

        private static string BulildOrderByClause(ExperimentAuditReportSearchCriteria criteria)
        {
            // Null leaves out ORDER BY, so rows come in whatever order SQLite returns; true sorts
            // oldest first.
            if(criteria.UtcTimestampOrderByAsc.HasValue)
            {
                return string.Format(SqlOderByUtcTimestampAscTemplate, 
                                    criteria.UtcTimestampOrderByAsc.Value ? "ASC" : "DESC");
            }

            return string.Empty;
        }
    }
}
