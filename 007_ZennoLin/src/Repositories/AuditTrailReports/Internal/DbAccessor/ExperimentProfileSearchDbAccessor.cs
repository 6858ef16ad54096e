/*
 * Lists experiment profiles: each Experiment row joined with the User rows of its creator and last
 * modifier. SearchExperimentProfileReport sends null criteria, or criteria with IsSearchAll true,
 * to the unfiltered query. Otherwise it appends a WHERE clause built from the set fields, each
 * bound as a SQLite parameter, to the same SELECT text. Both paths wrap the mapped rows in a new
 * ExperimentProfileReportSearchResult.
 */
using ZennoLin.Internal.DbContxt;
using ZennoLin.Utils;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace ZennoLin.Repositories.AuditTrailReports.Internal.DbAccessor
{
    internal class ExperimentProfileSearchDbAccessor
    {
        private readonly AppDbContext _DbContext;

        public ExperimentProfileSearchDbAccessor(AppDbContext dbContext)
        {
            _DbContext = dbContext;
        }

        public ExperimentProfileReportSearchResult SearchExperimentProfileReport(
            ExperimentProfileReportSearchCriteria criteria)
        {
            // The filtered path runs only when IsSearchAll is false, meaning an id is set or a
            // time range is present and not IsAnyTime.
            if(criteria == null || criteria.IsSearchAll)
            {
                return SearchExperimentProfileReportAll();
            }

            // Search experiment profiles with condition criteria.
            return SearchExperimentProfileReportWithCondition(criteria);
        }

        /// <summary>
        /// Two LEFT JOINs to User, aliased U and U2, fill the creator and last-modifier names. An
        /// experiment whose user ids match no User row still appears, with null names. Rows flagged
        /// IsDeleted are included too, with the flag returned as a column.
        /// </summary>
        private const string SqlSearchAllTemplate =
              "SELECT [E].[ID] AS ExperimentId, \r\n"+
              "               [E].[Name] AS ExperimentName,\r\n"+
              "               [E].[Description] AS ExperimentDescription, \r\n"+
              "               [E].[CreaterUserId] AS CreatorUserId, \r\n"+
              "               [E].[LastModifierUserId] AS LastModifierUserId, \r\n"+
              "               [E].[UtcTimestampCreation] AS UtcCreationTime,\r\n"+
              "               [E].[UtcTimestampLastModified] AS UtcLastModificationTime, \r\n"+
              "               [E].[ConcretePathId] AS ExperimentConcretePathId, \r\n"+
              "               [E].[VirtualDirId] AS ExperimentVirtualDirId,\r\n"+
              "               [E].[IsDeleted] AS IsDeleted,\r\n"+
              "               [U].[Name] AS CreatorUserName, \r\n"+
              "               [U].[DisplayName] AS CreatorUserFullName, \r\n"+
              "               [U2].[Name] AS LastModifierUserName, \r\n" +
              "               [U2].[DisplayName] AS LastModifierFullName \r\n" +
              "      FROM [Experiment] AS [E] \r\n"+
              "      LEFT JOIN [User] AS [U] ON [E].[CreaterUserId] = [U].[UserId]\r\n" +
              "      LEFT JOIN [User] AS [U2] ON [E].[LastModifierUserId] = [U2].[UserId] ";

        private ExperimentProfileReportSearchResult SearchExperimentProfileReportAll()
        {
            // Has no WHERE and no ORDER BY, so every Experiment row is returned in the order
            // SQLite produces.
            var profiles = _DbContext.Database.SqlQuery<ExperimentProfile>(SqlSearchAllTemplate).ToList();
            return new ExperimentProfileReportSearchResult()
            {
                ExperimentProfiles = profiles
            };
        }

        private ExperimentProfileReportSearchResult SearchExperimentProfileReportWithCondition(
                ExperimentProfileReportSearchCriteria criteria)
        {
            var tuple = BuildWhereClauseAndParams(criteria);
            // The WHERE text goes directly after the final LEFT JOIN, which ends with a space.
            string sql = SqlSearchAllTemplate + tuple.Item1;
            List<ExperimentProfile> profiles =
                _DbContext.Database.SqlQuery<ExperimentProfile>(sql, tuple.Item2.ToArray()).ToList();
             
            return new ExperimentProfileReportSearchResult()
            {
                ExperimentProfiles = profiles
            };
        }

        /// <summary>
        /// Build a where clause with SQL parameters.
        /// </summary>
        /// <param name="criteria">The experiment search criteria.</param>
        private static Tuple<string, List<SQLiteParameter>> BuildWhereClauseAndParams(
                ExperimentProfileReportSearchCriteria criteria)
        {
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            // Opens the clause unconditionally; each later condition is prefixed with AND once
            // hasWhere is true.
            sql.AppendFormat($"\r\n WHERE \r\n ");
            bool hasWhere = false;

            if(criteria.ExperimentId.HasValue)
            {
                sql.AppendLine(" [E].[ID] = @ExpId ");
                // Converted with ToDbIdString, the same conversion the audit search applies to the
                // experiment id lookup.
                paramList.Add(new SQLiteParameter("@ExpId") { Value = criteria.ExperimentId.Value.ToDbIdString() });
                hasWhere = true;
            }

            if(criteria.CreatorUserId.HasValue)
            {
                // The column keeps the table's spelling CreaterUserId, and the parameter name
                // follows it.
                sql.AppendFormat($" {(hasWhere?"AND":"")} [E].[CreaterUserId] = @CreaterUserId \r\n");
                paramList.Add(new SQLiteParameter("@CreaterUserId") { Value = criteria.CreatorUserId.Value });
                hasWhere = true;
            }

            if(criteria.LastModifierUserId.HasValue)
            {
                sql.AppendFormat($" {(hasWhere ? "AND" : "")} [E].[LastModifierUserId] = @ModifierUserId \r\n");
                paramList.Add(new SQLiteParameter("@ModifierUserId") { Value = criteria.LastModifierUserId.Value });
                hasWhere = true;
            }

            // A range flagged IsAnyTime adds nothing. Otherwise Start and End each add their bound
            // independently, so Start set with End null yields only UtcTimestampCreation >=
            // @CreateStartTime.
            if(criteria.CreationTimeRange.HasValue)
            {
                if(!criteria.CreationTimeRange.Value.IsAnyTime)
                {
                    if(criteria.CreationTimeRange.Value.Start.HasValue)
                    {
                        sql.AppendFormat($" {(hasWhere ? "AND" : "")} [E].[UtcTimestampCreation] >= @CreateStartTime \r\n");
                        paramList.Add(new SQLiteParameter("@CreateStartTime") 
                                                { Value = criteria.CreationTimeRange.Value.Start.Value });
                        hasWhere = true; 
                    }
                    if(criteria.CreationTimeRange.Value.End.HasValue)
                    {
                        sql.AppendFormat($" {(hasWhere ? "AND" : "")} [E].[UtcTimestampCreation] <= @CreateEndTime \r\n");
                        paramList.Add(new SQLiteParameter("@CreateEndTime")
                            { Value = criteria.CreationTimeRange.Value.End.Value });
                        hasWhere = true;
                    }
                }
            }

            if(criteria.ModificationTimeRange.HasValue)
            {
                if(!criteria.ModificationTimeRange.Value.IsAnyTime)
                {
                    if(criteria.ModificationTimeRange.Value.Start.HasValue)
                    {
                        sql.AppendFormat($" {(hasWhere ? "AND" : "")} [E].[UtcTimestampLastModified] >= @ModifiedStartTime \r\n");
                        paramList.Add(new SQLiteParameter("@ModifiedStartTime")
                            { Value = criteria.ModificationTimeRange.Value.Start.Value });
                        hasWhere = true;
                    }
                    if(criteria.ModificationTimeRange.Value.End.HasValue)
                    {
                        // Last possible condition, so hasWhere is not updated afterwards.
                        sql.AppendFormat($" {(hasWhere ? "AND" : "")} [E].[UtcTimestampLastModified] <= @ModifiedEndTime ");
                        paramList.Add(new SQLiteParameter("@ModifiedEndTime")
                                        { Value = criteria.ModificationTimeRange.Value.End.Value });
                    }
                }
            }
            // Ends the statement, so nothing can be appended after this clause.
            sql.Append(";");
            return Tuple.Create(sql.ToString(), paramList);
        }
    }
}
