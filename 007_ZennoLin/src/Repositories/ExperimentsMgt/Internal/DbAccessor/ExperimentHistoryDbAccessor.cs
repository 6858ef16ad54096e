/*
 * Reads, soft-deletes, adds and updates experiment rows in a SQLite database through raw SQL on an
 * AppDbContext passed in by the caller. Each read appends an AND clause to SqlQueryTemplate, which
 * already drops soft-deleted rows and joins in creator and modifier names. Writes that carry audit
 * records run the per-experiment history-table create statement first and then one insert per
 * record. Single and batch digest updates share UpdateExperimentDigestWithoutTransaction, each
 * call inside one transaction. Hard deletion and new-experiment insertion go to separate accessors
 * built on the same context for each call.
 */
using ZennoLin.Internal.DbContxt;
using ZennoLin.Repositories.ExperimentAuditTrail;
using ZennoLin.Repositories.ExperimentAuditTrail.Internal;
using ZennoLin.Repositories.ExperimentAuditTrail.Internal.DbAccessor;
using ZennoLin.Utils;
using log4net;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using System.Security.AccessControl;
using System.Text;

namespace ZennoLin.Repositories.ExperimentsMgt.Internal.DbAccessor
{
    internal class ExperimentHistoryDbAccessor
    {
        /// <summary>
        /// Used only in the catch blocks, so a failure is logged before the rollback and the
        /// rethrow.
        /// </summary>
        private static readonly ILog _Logger = LogManager.GetLogger(typeof(ExperimentHistoryDbAccessor));

        /// <summary>
        /// Supplied by the caller and passed on to the deletion and insertion accessors that this
        /// class creates for each call.
        /// </summary>
        private readonly AppDbContext _DbContext;

        /// <summary>
        /// The aliases match ExperimentDigest property names, because SqlQuery maps result columns
        /// to properties by name. The LEFT JOINs keep experiments that have no matching User row,
        /// and their user names come back null. The text ends with a space after the IsDeleted
        /// filter, so callers can append "AND ..." directly.
        /// </summary>
        private const string SqlQueryTemplate = "SELECT [E].[Id] AS ExperimentId, " +
                                                "[E].[Name] AS Name, " +
                                                "[E].[FileName] AS FileName, " +
                                                "[E].[ConcretePathId] AS ExperimentConcretePathId, " +
                                                "[E].[VirtualDirId] AS ExperimentVirtualDirectoryId, " +
                                                "[E].[IsDeleted] AS IsDeleted, " +
                                                "[E].[TemplateId] AS ExperimentTemplateId, " +
                                                "[E].[Description] AS Description, " +
                                                "[E].[UtcTimestampCreation] AS UtcDateTimeCreated, " +
                                                "[E].[UtcTimestampLastModified] AS UtcDateTimeModified, " +
                                                "[E].[Checksum] AS Checksum, " +
                                                "[E].[RetentionPeriod] AS RetentionPeriod, " +
                                                "[E].[Validated] AS Validated, " +
                                                "[U1].[Name] AS CreatorUsername, " +
                                                "[U2].[Name] AS ModifierUsername " +
                                                "FROM [Experiment] AS [E] " +
                                                "LEFT JOIN [User] AS [U1] ON [E].[CreaterUserId] = [U1].[UserId] " +
                                                "LEFT JOIN [User] AS [U2] ON [E].[LastModifierUserId] = [U2].[UserId] " +
                                                "WHERE [IsDeleted] = 0 ";

        public ExperimentHistoryDbAccessor(AppDbContext dbContext)
        {
            _DbContext = dbContext;
        }

        /// <summary>
        /// Without recursion, only experiments placed directly in the directory are returned. With
        /// recursion, experiments in the directory and in every directory below it are returned.
        /// </summary>
        public List<ExperimentDigest> GetExperimentsInVirtualDirectory(long virtualDirecotryId, bool recursiveSubDirectories= false) 
        {
            List<ExperimentDigest> results = null;
            if (recursiveSubDirectories)
            {
                // The list always starts with virtualDirecotryId itself, so the IN list is never
                // empty.
                List<long> lstIdOfTheTargetAndDescendantSubDirs = GetIdsOfVirtualDirAndItsDescendantSubDirs(virtualDirecotryId);
                // Invariant culture keeps the numbers as plain digits and minus signs whatever the
                // current culture is, e.g. ids 5, 6 and 8 become "5,6,8".
                string strIds = string.Join(",", lstIdOfTheTargetAndDescendantSubDirs.Select(item => item.ToString(CultureInfo.InvariantCulture)));

                // The ids are database longs written straight into the statement, e.g. "AND
                // [E].[VirtualDirId] IN (5,6,8);".
                string appnedSqlTmplate = $"AND [E].[VirtualDirId] IN ({strIds});";
                results = _DbContext.Database.SqlQuery<ExperimentDigest>(SqlQueryTemplate + appnedSqlTmplate).ToList();
            }
            else
            {
                string appnedSqlTmplate = "AND [E].[VirtualDirId] = @VDirId;";
                var sqlParameters = new object[] { new SQLiteParameter("@VDirId") { Value = virtualDirecotryId } };
                results = _DbContext.Database.SqlQuery<ExperimentDigest>(SqlQueryTemplate + appnedSqlTmplate, sqlParameters).ToList();
            }
          
            return results;
        }

        public List<ExperimentDigest> GetExperimentsInConcretePath(long concretePathId)
        {
            // Matches only experiments kept directly under the concrete path with no virtual
            // directory. An experiment with both ids set is left out here.
            string appnedSqlTmplate = "AND [E].[ConcretePathId] = @CDirId" + " AND [E].[VirtualDirId] is null;";
            var sqlParameters = new object[] { new SQLiteParameter("@CDirId") { Value = concretePathId } };
            var results = _DbContext.Database.SqlQuery<ExperimentDigest>( SqlQueryTemplate + appnedSqlTmplate, sqlParameters).ToList();
            return results;
        }

        public List<ExperimentDigest> GetAllExperiments()
        {
            // The template alone returns every experiment whose IsDeleted is 0.
            var results = _DbContext.Database.SqlQuery<ExperimentDigest>(SqlQueryTemplate).ToList();
            return results;
        }

        /// <summary>
        /// A soft delete: the row stays, but the template queries and ExistsExperiment stop
        /// returning it.
        /// </summary>
        internal void UpdateExperimentIsDeleted(Guid experimentId)
        {
            string sqlStatement = "UPDATE [Experiment] SET [IsDeleted] = 1 WHERE [Id] = @Id;";
            // Ids are stored as the text from ToDbIdString, so every lookup by Id formats the Guid
            // the same way.
            var sqlParameters = new object[] { new SQLiteParameter("@Id") { Value = experimentId.ToDbIdString() } };
            _DbContext.Database.ExecuteSqlCommand(sqlStatement, sqlParameters);
        }
        public void DeleteExperiment(Guid experimentId, List<ExperimentAuditRecord> deletionAuditRecords)
        {
            // A new deletion accessor is made for each call, on the same context as this instance.
            var dbDeletionAccessor = new ExperimentDeletionDbAccessor(_DbContext);
            dbDeletionAccessor.DeleteExperiment(experimentId, deletionAuditRecords);
        }

        public void DeleteExperiments(Dictionary<Guid, List<ExperimentAuditRecord>> dictExperimentId2DeletionAuditRecords)
        {
            var dbDeletionAccessor = new ExperimentDeletionDbAccessor(_DbContext);
            // Dictionary keys are unique, so each experiment appears at most once in the batch.
            dbDeletionAccessor.DeleteExperiments(dictExperimentId2DeletionAuditRecords);
        }

        public ExperimentDigest AddNewExperiment(ExperimentParameter parameter, List<ExperimentAuditRecord> auditRecords) 
        {
            // First() throws InvalidOperationException on an empty list, so at least one audit
            // record is required. Its user id is used for the whole insert.
            var userId = auditRecords.First().UserId;
            var auditSession = parameter.ToExperimentAuditSession();

            var dbAccessor = new AddNewExperimentWithAuditRecordsDbAccessor(_DbContext);
            // The insert happens before the lookup below, which only finds the row once it has
            // been written.
            dbAccessor.AddNewExperimentAndInsertAuditRecords(userId, auditSession, auditRecords);

            // Lookup the new Experiment digest via experiment id.
            var sqlStatement = SqlQueryTemplate + " AND [Id] = @Id; ";
            // FirstOrDefault returns null if no undeleted row with this id exists after the
            // insert.
            var sqlParameters = new object[] { new SQLiteParameter("@Id") { Value = parameter.ExperimentId.ToDbIdString() } };

            // Attention: Do not forget the field of ExperimentID mapping to [Id] in table [Experiment]
            return _DbContext.Database.SqlQuery<ExperimentDigest>(sqlStatement, sqlParameters).FirstOrDefault();
        }

        public void InsertAuditRecordsFor(Guid experimentId, List<ExperimentAuditRecord> auditRecords)
        {
            // The table creation and all inserts commit together or not at all.
            using (var transaction = _DbContext.Database.BeginTransaction())
            {
                try
                {
                    // The first record's user id is used for every record in the list. Because
                    // this is inside the try, an empty list is logged, rolled back and rethrown.
                    var userId = auditRecords.First().UserId;
                    var auditHistoryTableName = ExperimentAuditTableUtils.GetExperimentAuditHistoryTableName(experimentId, false);

                    // Runs on every call, before the inserts that write into the history table.
                    var sqlCreateTableStatement = ZennoLin.Internal.DbSchema.DbScripts.ExperimentAuditTableDefinitions.BuildSqlCreateExperimentHistoryTable(experimentId, false);
                    _DbContext.Database.ExecuteSqlCommand(sqlCreateTableStatement);

                    foreach (var oneAuditRecord in auditRecords)
                    {
                        var (sqlInsertStatement, sqlParameters) = CommonSqlAndParamsBuilder.BuildInsertExperimentAuditRecordSqlAndParams(userId,
                                                                                                                         auditHistoryTableName,
                                                                                                                         oneAuditRecord);
                        _DbContext.Database.ExecuteSqlCommand(sqlInsertStatement, sqlParameters);
                    }

                    // Commit is reached only after every insert has succeeded.
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    _Logger.Error("Failed to insert audit records for experiment.", ex);
                    transaction.Rollback();
                    // A bare throw rethrows the original exception with its stack trace, after the
                    // rollback.
                    throw;
                }
            }
        }

        /// <summary>
        /// 1) Update the target experiment record in table Experiment.
        /// 2) Insert new audit records into the related audit history table.
        /// </summary>
        public void UpdateExperimentDigest(Guid experimentId, UpdateExperimentDigestParameters updateParams, List<ExperimentAuditRecord> auditRecords )
        {
            using (var transaction = _DbContext.Database.BeginTransaction())
            {
                try
                {
                    // The row update and the audit inserts share this one transaction.
                    UpdateExperimentDigestWithoutTransaction(experimentId, updateParams, auditRecords);
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    _Logger.Error("Failed to update experiment digest.", ex);
                    transaction.Rollback();
                    throw;
                }
            }
        }

        public void UpdateExperimentDigests(Dictionary<Guid, Tuple<UpdateExperimentDigestParameters, List<ExperimentAuditRecord>>> updatesParams)
        {
            // One transaction covers the whole batch, so a failure on any experiment also undoes
            // the updates already made for earlier ones.
            using (var transaction = _DbContext.Database.BeginTransaction())
            {
                try
                {
                    foreach (var oneUpdate in updatesParams)
                    {
                        UpdateExperimentDigestWithoutTransaction(oneUpdate.Key, oneUpdate.Value.Item1, oneUpdate.Value.Item2);
                    }
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    _Logger.Error("Failed to update experiment digests.", ex);
                    transaction.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// The caller must own the open transaction. On its own, this method commits nothing and
        /// rolls nothing back.
        /// </summary>
        private void UpdateExperimentDigestWithoutTransaction(Guid experimentId, UpdateExperimentDigestParameters updateParams, List<ExperimentAuditRecord> auditRecords)
        {
            // 1) Build SQL statement of updating table Experiment
            var (sqlUpdateExperimentStatement, sqlUpdateParameters) = BuildUpdateExperimentSqlAndParams(experimentId, updateParams);
            // The Experiment row is updated even when no audit records follow.
            _DbContext.Database.ExecuteSqlCommand(sqlUpdateExperimentStatement, sqlUpdateParameters);

            // 2) Insert records into audit history table
            if (auditRecords == null || !auditRecords.Any())
            {
                // A null or empty list only skips the audit step. Unlike InsertAuditRecordsFor, it
                // raises no error.
                return;
            }

            // As in InsertAuditRecordsFor, all records are written under the first record's user
            // id.
            var userId = auditRecords.First().UserId;
            var auditHistoryTableName = ExperimentAuditTableUtils.GetExperimentAuditHistoryTableName(experimentId, false);
            var sqlCreateTableStatement = ZennoLin.Internal.DbSchema.DbScripts.ExperimentAuditTableDefinitions.BuildSqlCreateExperimentHistoryTable(experimentId, false);
            _DbContext.Database.ExecuteSqlCommand(sqlCreateTableStatement);

            foreach (var oneAuditRecord in auditRecords)
            {
                var (sqlInsertStatement, sqlParameters) = CommonSqlAndParamsBuilder.BuildInsertExperimentAuditRecordSqlAndParams(userId,
                                                                                                                 auditHistoryTableName,
                                                                                                                 oneAuditRecord);
                _DbContext.Database.ExecuteSqlCommand(sqlInsertStatement, sqlParameters);
            }
        }

        private Tuple<string, object[]> BuildUpdateExperimentSqlAndParams(Guid experimentId, UpdateExperimentDigestParameters updateParams)
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append("UPDATE [Experiment] SET ");

            var sqlParams = new List<object>();

            // Becomes true once a column has been written, so every later column is prefixed with
            // a comma.
            bool bIsPendingForUpdate = false;
            if (updateParams.Is2UpdateName)
            {
                sqlBuilder.Append($"[Name] = @Name");
                sqlParams.Add(new SQLiteParameter("@Name") { Value = updateParams.Name });
                bIsPendingForUpdate = true;
            }

            if (updateParams.Is2UpdateExperimentConcretePathId)
            {
                sqlBuilder.Append($"{(bIsPendingForUpdate ? "," : String.Empty)}[ConcretePathId] = @ConcretePathId");
                sqlParams.Add(new SQLiteParameter("@ConcretePathId") { Value = updateParams.ExperimentConcretePathId });
                bIsPendingForUpdate = true;
            }

            if (updateParams.Is2UpdateExperimentVirtualDirectoryId)
            {
                sqlBuilder.Append($"{(bIsPendingForUpdate ? "," : String.Empty)}[VirtualDirId] = @VirtualDirId");
                sqlParams.Add(new SQLiteParameter("@VirtualDirId") { Value = updateParams.ExperimentVirtualDirectoryId });
                bIsPendingForUpdate = true;
            }

            if (updateParams.Is2UpdateChecksum)
            {
                sqlBuilder.Append($"{(bIsPendingForUpdate ? "," : String.Empty)}[Checksum] = @Checksum");
                sqlParams.Add(new SQLiteParameter("@Checksum") { Value = updateParams.Checksum });
                bIsPendingForUpdate = true;
            }

            if (updateParams.Is2UpdateRetentionPeriod)
            {
                sqlBuilder.Append($"{(bIsPendingForUpdate ? "," : String.Empty)}[RetentionPeriod] = @RetentionPeriod");
                sqlParams.Add(new SQLiteParameter("@RetentionPeriod") { Value = updateParams.RetentionPeriod });
                bIsPendingForUpdate = true;
            }

            if (updateParams.Is2UpdateValidated)
            {
                sqlBuilder.Append($"{(bIsPendingForUpdate ? "," : String.Empty)}[Validated] = @Validated");
                sqlParams.Add(new SQLiteParameter("@Validated") { Value = updateParams.Validated });
                bIsPendingForUpdate = true;
            }

            if (updateParams.Is2UpdateLastModifierUserId)
            {
                sqlBuilder.Append($"{(bIsPendingForUpdate ? "," : String.Empty)}[LastModifierUserId] = @LastModifierUserId");
                sqlParams.Add(new SQLiteParameter("@LastModifierUserId") { Value = updateParams.LastModifierUserId });
                bIsPendingForUpdate = true;
            }

            if (updateParams.Is2UpdateUtcDateTimeModified)
            {
                sqlBuilder.Append($"{(bIsPendingForUpdate ? "," : String.Empty)}[UtcTimestampLastModified] = @UtcTimestampLastModified");
                // This is the last column, so no flag update is needed after it.
                sqlParams.Add(new SQLiteParameter("@UtcTimestampLastModified") { Value = updateParams.UtcDateTimeModified });
            }

            sqlBuilder.Append(" WHERE [Id] = @Id;");
            // The Id parameter is always added last, after any column parameters.
            sqlParams.Add(new SQLiteParameter("@Id") { Value = experimentId.ToDbIdString() });
            return Tuple.Create(sqlBuilder.ToString(), sqlParams.ToArray());
        }

        /// <summary>
        /// A soft-deleted experiment counts as not existing.
        /// </summary>
        public bool ExistsExperiment(Guid experimentId) 
        {
            string sqlStatement = "SELECT COUNT(*) FROM [Experiment] WHERE [Id] = @Id AND [IsDeleted] = 0;";
            var sqlParameters = new object[] { new SQLiteParameter("@Id") { Value = experimentId.ToDbIdString() } };
            var count = _DbContext.Database.SqlQuery<int>(sqlStatement, sqlParameters).FirstOrDefault();
            return count > 0;
        }

        public bool ExistsAllExperiments(List<Guid> experimentsIds) 
        {
            int expectedCount = experimentsIds.Count;
            // Each id is formatted by ToDbIdString and wrapped in single quotes, e.g. two ids give
            // "'a','b'" inside the IN list.
            var valuesAsString = string.Join(",", experimentsIds.Select(item => $"'{item.ToDbIdString()}'"));
            string sqlStatement = $"SELECT COUNT(*) FROM [Experiment] WHERE [Id] IN ({valuesAsString}) AND [IsDeleted] = 0;";
            var count = _DbContext.Database.SqlQuery<int>(sqlStatement).FirstOrDefault();
            // The IN list matches each row at most once, so a Guid that appears twice in the list
            // raises expectedCount but not the count. For example, three distinct ids with two
            // undeleted rows gives 2 >= 3, which is false.
            return count >= expectedCount;
        }

        /// <summary>
        /// Walks the ParentDirId tree one level at a time, issuing one query per directory. For
        /// example, root 5 with children 6 and 7, where 7 has child 8, returns [5, 6, 7, 8].
        /// </summary>
        private List<long> GetIdsOfVirtualDirAndItsDescendantSubDirs(long virtialDirId)
        {
            // lstBelowLayers holds the directories of the current level still to expand.
            // lstAllLayers collects every id found so far.
            var lstBelowLayers = new List<long>() { virtialDirId };
            var lstAllLayers = new List<long>() { virtialDirId };
            do
            {
                var lstCurLayer = new List<long>();
                foreach (var item in lstBelowLayers)
                {
                    var sqlQuerySubDirectories = "SELECT [Id] FROM [ExperimentVirtualDir] WHERE [ParentDirId] = @ParentDirId;";
                    var lstSubDirs = _DbContext.Database.SqlQuery<long>( sqlQuerySubDirectories,
                        new object[] { new SQLiteParameter("@ParentDirId") { Value = item } }).ToList();
                    if (lstSubDirs.Any())
                    {
                        lstAllLayers.AddRange(lstSubDirs);
                        lstCurLayer.AddRange(lstSubDirs);
                    }
                }

                // The next pass expands only the children just found. The loop ends on the first
                // level that has no children.
                lstBelowLayers = lstCurLayer;

            } while (lstBelowLayers.Any());

            return lstAllLayers;
        }
    }
}
