/*
 * Runs an experiment's audit session through raw SQLite SQL on the EF context. Creating a session
 * inserts an ActiveExperimentAuditSession row and creates a per-experiment temp history table, and
 * records are then added to that table. Saving flags rows in the temp table as saved, and closing
 * copies the temp rows into the permanent history table, drops the temp table and deletes the
 * session row. Checksum, lock and retention changes are each batched with creation of the
 * permanent history table and an insert-or-update of the [Experiment] row, then sent as one
 * ExecuteSqlCommand. The in-memory HasSavedRecords flag on ExperimentAuditSession, set here, later
 * decides whether close transfers history. Methods that read the active session row expect the row
 * written by CreateExperimentAuditSession to exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZennoLin.Internal.DbContxt;
using ZennoLin.Internal.DbSchema.DbScripts;
using ZennoLin.Internal.DbSchema.Entities;
using ZennoLin.Utils;
using CTG_Entities;
using log4net;

namespace ZennoLin.Repositories.ExperimentAuditTrail.Internal.DbAccessor
{
    internal class ExperimentAuditSessionDbAccessor
    {
        /// <summary>
        /// Used only on the failure path of AddAuditRecords.
        /// </summary>
        private static readonly ILog _Logger = LogManager.GetLogger(typeof(ExperimentAuditSessionDbAccessor));

        /// <summary>
        /// Every query and command in this class runs on this context's Database, so transactions
        /// begun here cover the other calls made in between.
        /// </summary>
        private readonly AppDbContext _DbContext;

        public ExperimentAuditSessionDbAccessor(AppDbContext dbContext)
        {
            _DbContext = dbContext;
        }

        /// <summary>
        /// True when the active-session table holds at least one row for any experiment; an empty
        /// table counts 0.
        /// </summary>
        public bool IsThereAnyUnclosedExperimentAuditSession()
        {
            return _DbContext.Database.SqlQuery<int>("SELECT COUNT(*) FROM [ActiveExperimentAuditSession];").FirstOrDefault() > 0;
        }

        /// <summary>
        /// Matches on the cached session's DbEntity.Id, so DbEntity must be set before calling.
        /// </summary>
        public bool ExistsCachedSession(ExperimentAuditSession cachedSession)
        {
            return _DbContext.Database.SqlQuery<int>("SELECT COUNT(*) FROM [ActiveExperimentAuditSession] WHERE [Id] = @ExperimentId;",
                                                     new[] { new System.Data.SQLite.SQLiteParameter("@ExperimentId") { Value = cachedSession.DbEntity.Id } }).FirstOrDefault() > 0;
        }

        public void CreateExperimentAuditSession(User user, ExperimentAuditSession session, bool fromSaveAsNewExperiment = false)
        {
            // For "Save As" new experiment
            // we don't create new experiment audit session db record here,
            // because the session will be closed in client
            // and then call db accessor method 'AddAuditRecords' to transfer the history
            // For session close, we always need to delete the temp experiment audit entry, so
            // don't create it here and it'll save a sql batch call
            if (fromSaveAsNewExperiment == false)
            {
                // The session-row insert and the temp-table creation go out as one batch, so both
                // are sent together in a single command.
                var sqlAndParams = BuildSqlAndParamsForCreateExperimentAuditSession(user, session);
                _DbContext.Database.ExecuteSqlCommand(sqlAndParams.Item1.ToString(), sqlAndParams.Item2);
            }
        }

        /// <summary>
        /// Puts the INSERT into ActiveExperimentAuditSession first, then the CREATE for the temp
        /// history table (second argument true). It returns a StringBuilder so callers can append
        /// more SQL before running it. The parameter array belongs only to the insert.
        /// </summary>
        private Tuple<System.Text.StringBuilder, System.Data.SQLite.SQLiteParameter[]> BuildSqlAndParamsForCreateExperimentAuditSession(User user, ExperimentAuditSession session)
        {
            var sqlAndParams = BuildInsertActiveExperimentAuditSessionRecordSqlAndParams(session, user);
            var sqlCreateTable = ExperimentAuditTableDefinitions.BuildSqlCreateExperimentHistoryTable(session.ExperimentId, true);

            var sqlAll = new System.Text.StringBuilder(sqlAndParams.Item1);
            sqlAll.AppendLine(sqlCreateTable);

            return Tuple.Create(sqlAll, sqlAndParams.Item2);
        }

        /// <summary>
        /// Inserts one record through CommonSqlAndParamsBuilder. When the record's
        /// Is2SaveAfterAdded is true, the in-memory session is also marked as holding saved records
        /// so that closing transfers the history.
        /// </summary>
        public void AddAuditRecord(ExperimentAuditRecord record, ExperimentAuditSession session)
        {
            var sqlAndParams = CommonSqlAndParamsBuilder.BuildInsertExperimentSessionAuditRecordSqlAndParams(record, session);
            _DbContext.Database.ExecuteSqlCommand(sqlAndParams.Item1, sqlAndParams.Item2);

            if (record.Is2SaveAfterAdded)
            {
                UpdateHasSavedRecordsForRecordsTransferWhenClosingExperimentButItIsNotSaved(session);
            }
        }

        /// <summary>
        /// Runs each AddAuditRecord inside one transaction. If any insert throws, the error is
        /// logged, the inserts already made in this loop are rolled back, and the same exception is
        /// rethrown. An empty sequence commits with nothing inserted.
        /// </summary>
        public void AddAuditRecords(IEnumerable<ExperimentAuditRecord> records, ExperimentAuditSession session)
        {
            using (var tx = _DbContext.Database.BeginTransaction())
            {
                try
                {
                    foreach (var record in records)
                    {
                        AddAuditRecord(record, session);
                    }

                    tx.Commit();
                }
                catch (Exception e)
                {
                    _Logger.Error("Failed to AddAuditRecords", e);

                    tx.Rollback();

                    throw;
                }
            }
        }

        public void SaveAuditRecords(ExperimentAuditSession session, User user)
        {
            // Table names are formatted into the SQL text because SQL identifiers cannot be bound
            // as parameters.
            var tableName = GetTempExperimentAuditHistoryTableName(session);
            // Flags every unsaved row in the temp table as saved; rows are kept, not moved, until
            // the session is closed.
            var sqlBatch = string.Format("UPDATE [{0}] SET [Saved] = 1 WHERE [Saved] = 0;", tableName);
            _DbContext.Database.ExecuteSqlCommand(sqlBatch);
            UpdateHasSavedRecordsForRecordsTransferWhenClosingExperimentButItIsNotSaved(session);
        }

        public void UpdateExperiment(ExperimentAuditSession session, string experimentChecksum)
        {
            // To avoid double sql batch calls
            // this is inevitable now
            ActiveExperimentAuditSession activeSessionEntity = GetActiveExperimentAuditSession(session.DbEntity.Id);
            activeSessionEntity.Checksum = experimentChecksum;
            activeSessionEntity.UtcTimestampLastModified = DateTime.UtcNow;
            // For a new experiment whose stored IsSaved is still false, this yields an INSERT OR
            // REPLACE of the full [Experiment] row. The UPDATE below then sets IsSaved = 1, so the
            // next UpdateExperiment reads IsSaved true and takes the UPDATE branch.
            var sqlAndParamsIndexUpdate = BuildSqlAndParamForUpdateExperimentIndex(activeSessionEntity);
            var sqlAndParamsActiveSession = new[] {
                new System.Data.SQLite.SQLiteParameter("@Checksum") {Value = activeSessionEntity.Checksum},
                new System.Data.SQLite.SQLiteParameter("@UtcTimestampLastModified") {Value = activeSessionEntity.UtcTimestampLastModified},
                new System.Data.SQLite.SQLiteParameter("@Id") {Value = activeSessionEntity.Id}
            };

            // we need to make atomic db update
            var sqlBatch = sqlAndParamsIndexUpdate.Item1 +
                "UPDATE [ActiveExperimentAuditSession] SET [UtcTimestampLastModified] = @UtcTimestampLastModified, [Checksum] = @Checksum, [IsSaved] = 1 WHERE [Id] = @Id;";
            // The index parameters (@A_ or @B_ prefixed) come first, followed by the unprefixed
            // session parameters; the distinct names let both statements share one command.
            var allParams = new List<object>(sqlAndParamsIndexUpdate.Item2);
            allParams.AddRange(sqlAndParamsActiveSession);
            _DbContext.Database.ExecuteSqlCommand(sqlBatch, allParams.ToArray());

            // Runs after the command succeeds, so a failed batch leaves the in-memory flag
            // untouched.
            UpdateHasSavedRecordsForRecordsTransferWhenClosingExperimentButItIsNotSaved(session);
        }

        /// <summary>
        /// Same read, modify and batch pattern as UpdateExperiment, but it sets only Validated. It
        /// neither changes IsSaved nor touches HasSavedRecords.
        /// </summary>
        public void LockExperiment(ExperimentAuditSession session)
        {
            // To avoid double sql batch calls
            // this is inevitable now
            ActiveExperimentAuditSession activeSessionEntity = GetActiveExperimentAuditSession(session.DbEntity.Id);
            // Set on the fetched entity before building the index SQL, so the [Experiment] row
            // carries Validated = true as well.
            activeSessionEntity.Validated = true;
            var sqlAndParamsIndexUpdate = BuildSqlAndParamForUpdateExperimentIndex(activeSessionEntity);

            var sqlAndParams = new[] {
                  new System.Data.SQLite.SQLiteParameter("@Validated") {Value = activeSessionEntity.Validated},
                  new System.Data.SQLite.SQLiteParameter("@Id") {Value = activeSessionEntity.Id}
            };

            // we need to make atomic db update
            var sqlBatch = sqlAndParamsIndexUpdate.Item1 +
                "UPDATE [ActiveExperimentAuditSession] SET [Validated] = @Validated WHERE [Id] = @Id;";
            var allParams = new List<object>(sqlAndParamsIndexUpdate.Item2);
            allParams.AddRange(sqlAndParams);
            _DbContext.Database.ExecuteSqlCommand(sqlBatch, allParams.ToArray());
        }

        /// <summary>
        /// Same pattern for the retention period: the value goes both into the index row built from
        /// the entity and into the session row.
        /// </summary>
        public void UpdateRetentionPeriod(ExperimentAuditSession session, int retentionPeriod)
        {
            ActiveExperimentAuditSession activeSessionEntity = GetActiveExperimentAuditSession(session.DbEntity.Id);
            activeSessionEntity.RetentionPeriod = retentionPeriod;
            var sqlAndParamsIndexUpdate = BuildSqlAndParamForUpdateExperimentIndex(activeSessionEntity);

            var sqlAndParams = new[] {
                  new System.Data.SQLite.SQLiteParameter("@RetentionPeriod") {Value = activeSessionEntity.RetentionPeriod},
                  new System.Data.SQLite.SQLiteParameter("@Id") {Value = activeSessionEntity.Id}
            };

            // we need to make atomic db update
            var sqlBatch = sqlAndParamsIndexUpdate.Item1 +
                "UPDATE [ActiveExperimentAuditSession] SET [RetentionPeriod] = @RetentionPeriod WHERE [Id] = @Id;";
            var allParams = new List<object>(sqlAndParamsIndexUpdate.Item2);
            allParams.AddRange(sqlAndParams);
            _DbContext.Database.ExecuteSqlCommand(sqlBatch, allParams.ToArray());
        }

        /// <summary>
        /// In one batch, creates the new session's row and temp table, then moves the old session's
        /// unsaved rows into the new temp table. Saved rows stay in the old temp table, and the old
        /// session row itself is not removed here.
        /// </summary>
        public void RemoveUnsavedAuditRecordsAndCacheForNewSession(ExperimentAuditSession oldSession, ExperimentAuditSession newSession, User user)
        {
            var sqlAndParamsCreateNewSession = BuildSqlAndParamsForCreateExperimentAuditSession(user, newSession);

            var sqlBatch = sqlAndParamsCreateNewSession.Item1;
            var allParams = new List<System.Data.SQLite.SQLiteParameter>(sqlAndParamsCreateNewSession.Item2);

            var oldTempTableName = GetTempExperimentAuditHistoryTableName(oldSession);
            var newTempTableName = GetTempExperimentAuditHistoryTableName(newSession);

            // {0} is the old temp table and {1} the new one. The new table is created earlier in
            // the same batch, and the INSERT runs before the DELETE so rows are copied before they
            // are removed. SELECT * relies on both temp tables sharing the column layout given by
            // the same temp-table definition.
            sqlBatch.AppendFormat("INSERT INTO [{1}] SELECT * FROM [{0}] AS [O] WHERE [O].[Saved] = 0; DELETE FROM [{0}] WHERE [Saved] = 0;",
                                  oldTempTableName, newTempTableName);

            _DbContext.Database.ExecuteSqlCommand(sqlBatch.ToString(), allParams.ToArray());
        }

        /// <summary>
        /// Only unsaved rows are deleted; saved rows remain for transfer at close.
        /// </summary>
        public void ClearUnsavedAuditHistory(ExperimentAuditSession session)
        {
            var tableName = GetTempExperimentAuditHistoryTableName(session);
            var sqlBatch = string.Format("DELETE FROM [{0}] WHERE [Saved] = 0;", tableName);
            _DbContext.Database.ExecuteSqlCommand(sqlBatch);
        }

        /// <summary>
        /// Builds a fresh merger per call on the same context and hands the whole merge to it.
        /// </summary>
        public void MergeAuditRecords(ExperimentAuditSession session, AuditRecordsMergePolicy policy)
        {
            var merger = new ExperimentAuditSessionAuditRecordsMerger(_DbContext);
            merger.MergeAuditRecords(session, policy);
        }

        /// <summary>
        /// If the session flag or the stored IsSaved is true, the batch first creates the permanent
        /// table if needed and copies temp rows into it. It then drops the temp table and deletes
        /// the session row. Example: with HasSavedRecords false and IsSaved false, no copy is added
        /// and the temp rows are discarded with the drop.
        /// </summary>
        public void CloseExperimentAuditHistory(ExperimentAuditSession session)
        {
            var tableName = GetTempExperimentAuditHistoryTableName(session);
            // Signaling that this session is closed by deleting the record from the dummy table
            ActiveExperimentAuditSession activeSessionEntity = GetActiveExperimentAuditSession(session.DbEntity.Id);
            var sqlBatch = new System.Text.StringBuilder();
            if (session.HasSavedRecords || activeSessionEntity.IsSaved)
            {
                // The transfer SQL has no Saved filter, so it copies every temp row present at
                // close, saved or not.
                var sqlTransferHistoryRecords = BuildSqlTranfserHisotryFromTempToActualAuditHistoryTable(activeSessionEntity);
                sqlBatch.Append(sqlTransferHistoryRecords);
            }

            sqlBatch.Append(
                string.Format("DROP TABLE IF EXISTS [{0}];DELETE FROM [{1}] WHERE [Id] = '{2}';", tableName, "ActiveExperimentAuditSession", session.ExperimentId.ToDbIdString())
            );
            _DbContext.Database.ExecuteSqlCommand(sqlBatch.ToString());
        }

        /// <summary>
        /// Build 2 logic: create experiment "HIS" table, and insert or update [Experiment] index entry
        /// </summary>
        /// <param name="activeSession"></param>
        /// <returns></returns>
        private Tuple<string, System.Data.SQLite.SQLiteParameter[]> BuildSqlAndParamForUpdateExperimentIndex(ActiveExperimentAuditSession activeSession)
        {
            // The permanent table is named from activeSession.Id with the temp flag false; the
            // same name is stored in [Experiment].[AuditHistoryTable] on insert.
            var experimentAuditHistoryTableName = GetExperimentAuditHistoryTableName(activeSession);
            var sqlIndexUpdate = new System.Text.StringBuilder();
            var param = new List<System.Data.SQLite.SQLiteParameter>();
            // 1. create audit history table for existing experiment
            sqlIndexUpdate.AppendLine(BuildSqlCreateExperimentAuditHistoryTable(activeSession.Id));

            // 2. insert or replace active audit session entry to Experiment entry
            var tupleSqlAndParamsExperimentIndex = BuildSqlInsertOrUpdateExperimentAuditHisotryIndexRecord(experimentAuditHistoryTableName, activeSession);
            sqlIndexUpdate.AppendLine(tupleSqlAndParamsExperimentIndex.Item1);
            param.AddRange(tupleSqlAndParamsExperimentIndex.Item2);
            return Tuple.Create(sqlIndexUpdate.ToString(), param.ToArray());
        }


        /// <summary>
        /// Returns null when no [Experiment] row exists for the id; otherwise wraps the stored row
        /// in a new session object.
        /// </summary>
        public ExperimentAuditSession GetExperimentSession(Guid experimentId)
        {
            Experiment experimentEntity = _DbContext.Database.SqlQuery<Experiment>("SELECT * FROM [Experiment] WHERE [Id] = @Id;",
                new[] {
                    new System.Data.SQLite.SQLiteParameter("@Id") { Value = experimentId.ToDbIdString() }
                }).FirstOrDefault();
            if (experimentEntity != null)
            {
                return new ExperimentAuditSession(experimentEntity, false);
            }

            return null;
        }

        /// <summary>
        /// Replaces session.DbEntity with the freshly read row, which is null when the [Experiment]
        /// row is absent.
        /// </summary>
        public void UpdateExperimentSession(ExperimentAuditSession session)
        {
            Experiment experimentEntity = _DbContext.Database.SqlQuery<Experiment>("SELECT * FROM [Experiment] WHERE [Id] = @Id;",
                new[] {
                    new System.Data.SQLite.SQLiteParameter("@Id") { Value = session.ExperimentId.ToDbIdString() }
                }).FirstOrDefault();
            session.DbEntity = experimentEntity;
        }

        /// <summary>
        /// True when the temp table holds at least one row with Saved = 0.
        /// </summary>
        public bool ExistsUnsavedAuditRecords(ExperimentAuditSession session)
        {
            var tempExperimentAuditHistoryTableName = GetTempExperimentAuditHistoryTableName(session);
            var sqlQuery = string.Format("SELECT COUNT(*) FROM {0} WHERE [Saved] = 0;", tempExperimentAuditHistoryTableName);
            return _DbContext.Database.SqlQuery<int>(sqlQuery).FirstOrDefault() > 0;
        }

        /// <summary>
        /// The session overload names the table from ExperimentId, while the active-session
        /// overloads use the row Id. The boolean picks the temp (true) or permanent (false) table.
        /// </summary>
        private static string GetTempExperimentAuditHistoryTableName(ExperimentAuditSession session)
        {
            return ExperimentAuditTableUtils.GetExperimentAuditHistoryTableName(session.ExperimentId, true);
        }

        private static string GetTempExperimentAuditHistoryTableName(ActiveExperimentAuditSession session)
        {
            return ExperimentAuditTableUtils.GetExperimentAuditHistoryTableName(session.Id, true);
        }

        private static string GetExperimentAuditHistoryTableName(ActiveExperimentAuditSession session)
        {
            return ExperimentAuditTableUtils.GetExperimentAuditHistoryTableName(session.Id, false);
        }

        /// <summary>
        /// Creation and modification times share one UtcNow, creator and modifier are both the
        /// given user, and IsSaved always starts false. The _B suffix keeps these parameter names
        /// apart from others batched in the same command.
        /// </summary>
        internal static Tuple<string, System.Data.SQLite.SQLiteParameter[]> BuildInsertActiveExperimentAuditSessionRecordSqlAndParams(ExperimentAuditSession session, User user)
        {
            var tempTableName = GetTempExperimentAuditHistoryTableName(session);
            var nowUtc = DateTime.UtcNow;
            var paramValues = new[] {
                    new System.Data.SQLite.SQLiteParameter("@Id_B") {Value = session.DbEntity.Id},
                    new System.Data.SQLite.SQLiteParameter("@Name_B") {Value = session.DbEntity.Name},
                    new System.Data.SQLite.SQLiteParameter("@FileName_B") {Value = session.DbEntity.FileName},
                    new System.Data.SQLite.SQLiteParameter("@Description_B") {Value = session.DbEntity.Description},
                    new System.Data.SQLite.SQLiteParameter("@ConcretePathId_B") {Value = session.DbEntity.ConcretePathId},
                    new System.Data.SQLite.SQLiteParameter("@VirtualDirId_B") {Value = session.DbEntity.VirtualDirId},
                    new System.Data.SQLite.SQLiteParameter("@TemplateId_B") {Value = session.DbEntity.TemplateId},
                    new System.Data.SQLite.SQLiteParameter("@Checksum_B") {Value = session.DbEntity.Checksum},
                    new System.Data.SQLite.SQLiteParameter("@CreaterUserId_B") {Value = user.UserId},
                    new System.Data.SQLite.SQLiteParameter("@LastModifierUserId_B") {Value = user.UserId},
                    new System.Data.SQLite.SQLiteParameter("@UtcTimestampCreation_B") {Value = nowUtc},
                    new System.Data.SQLite.SQLiteParameter("@UtcTimestampLastModified_B") {Value = nowUtc},
                    new System.Data.SQLite.SQLiteParameter("@TempAuditHistoryTable_B") {Value = tempTableName},
                    new System.Data.SQLite.SQLiteParameter("@IsNew_B") {Value = session.IsNew},
                    new System.Data.SQLite.SQLiteParameter("@IsSaved_B") {Value = false},
                    new System.Data.SQLite.SQLiteParameter("@RetentionPeriod_B") {Value = session.RetentionPeriod},
                    new System.Data.SQLite.SQLiteParameter("@Validated_B") {Value = session.Validated}
                };
            return Tuple.Create(
                @"INSERT INTO [ActiveExperimentAuditSession](
[Id], 
[Name], 
[FileName], 
[Description], 
[ConcretePathId], 
[VirtualDirId], 
[TemplateId], 
[Checksum],
[CreaterUserId], 
[LastModifierUserId], 
[UtcTimestampCreation], 
[UtcTimestampLastModified], 
[TempAuditHistoryTable], 
[IsNew],
[IsSaved],
[RetentionPeriod],
[Validated]
)
VALUES(
@Id_B,
@Name_B,
@FileName_B,
@Description_B,
@ConcretePathId_B,
@VirtualDirId_B,
@TemplateId_B,
@Checksum_B,
@CreaterUserId_B,
@LastModifierUserId_B,
@UtcTimestampCreation_B,
@UtcTimestampLastModified_B,
@TempAuditHistoryTable_B,
@IsNew_B,
@IsSaved_B,
@RetentionPeriod_B,
@Validated_B
);", paramValues);
        }

        /// <summary>
        /// Wraps the shared definition builder with the temp flag false, giving the permanent
        /// history table.
        /// </summary>
        private static string BuildSqlCreateExperimentAuditHistoryTable(string experimentId)
        {
            return ExperimentAuditTableDefinitions.BuildSqlCreateExperimentHistoryTable(experimentId, false);
        }

        /// <summary>
        /// The permanent-table CREATE is prepended so that the INSERT can run on the first
        /// transfer. Only the six named data columns are copied, so the temp table's Saved column
        /// is not carried over.
        /// </summary>
        private static string BuildSqlTranfserHisotryFromTempToActualAuditHistoryTable(ActiveExperimentAuditSession activeSession)
        {
            var experimentAuditHistoryTableName = GetExperimentAuditHistoryTableName(activeSession);
            var tempExperimentAuditHistoryTableName = GetTempExperimentAuditHistoryTableName(activeSession);
            var sqlCreateExperimentHistoryTable = ExperimentAuditTableDefinitions.BuildSqlCreateExperimentHistoryTable(activeSession.Id, false);
            return sqlCreateExperimentHistoryTable + string.Format(
                @"INSERT INTO [{0}]
([UserId], [Operation], [UtcTimestamp], [CommonData], 
 [OldValue], 
 [NewValue])
            SELECT [UserId], [Operation], [UtcTimestamp], [CommonData], 
 [OldValue], 
 [NewValue] FROM [{1}];", experimentAuditHistoryTableName, tempExperimentAuditHistoryTableName);
        }

        /// <summary>
        /// EF 6.0 doesn't support *Insert or replace into* operation
        /// We need to find the entry and then decide what to do
        /// </summary>
        /// <param name="experimentAuditHistoryTableName"></param>
        /// <param name="activeSession"></param>
        /// <returns></returns>
        private static Tuple<string, System.Data.SQLite.SQLiteParameter[]> BuildSqlInsertOrUpdateExperimentAuditHisotryIndexRecord(string experimentAuditHistoryTableName, ActiveExperimentAuditSession activeSession)
        {
            var sql = string.Empty;
            System.Data.SQLite.SQLiteParameter[] paramArray;
            // The full INSERT OR REPLACE is used only for a new experiment not yet saved, e.g.
            // IsNew true and IsSaved false. Every other case, including an existing experiment's
            // first save, updates five columns on the existing row: modifier, modification time,
            // checksum, retention period and Validated.
            if (activeSession.IsNew && activeSession.IsSaved == false)
            {
                var paramValues = new[] {
                   new System.Data.SQLite.SQLiteParameter("@A_Id") {Value=activeSession.Id},
                   new System.Data.SQLite.SQLiteParameter("@A_Name"){Value = activeSession.Name},
                   new System.Data.SQLite.SQLiteParameter("@A_FileName"){Value = activeSession.FileName},
                   new System.Data.SQLite.SQLiteParameter("@A_Description") {Value = activeSession.Description},
                   new System.Data.SQLite.SQLiteParameter("@A_ConcretePathId") {Value = activeSession.ConcretePathId},
                   new System.Data.SQLite.SQLiteParameter("@A_VirtualDirId") {Value = activeSession.VirtualDirId},
                   new System.Data.SQLite.SQLiteParameter("@A_TemplateId") {Value = activeSession.TemplateId},
                   new System.Data.SQLite.SQLiteParameter("@A_AuditHistoryTable") {Value = experimentAuditHistoryTableName},
                   new System.Data.SQLite.SQLiteParameter("@A_Checksum") {Value = activeSession.Checksum},
                   new System.Data.SQLite.SQLiteParameter("@A_IsDeleted") {Value = false},
                   new System.Data.SQLite.SQLiteParameter("@A_CreaterUserId") {Value = activeSession.CreaterUserId},
                   new System.Data.SQLite.SQLiteParameter("@A_LastModifierUserId") {Value = activeSession.LastModifierUserId},
                   new System.Data.SQLite.SQLiteParameter("@A_UtcTimestampCreation") {Value = activeSession.UtcTimestampCreation},
                   new System.Data.SQLite.SQLiteParameter("@A_UtcTimestampLastModified") {Value = activeSession.UtcTimestampLastModified},
                   new System.Data.SQLite.SQLiteParameter("@A_RetentionPeriod") {Value = activeSession.RetentionPeriod},
                   new System.Data.SQLite.SQLiteParameter("@A_Validated") {Value = activeSession.Validated}
                };
                sql = @"INSERT OR REPLACE INTO [Experiment]([Id], 
  [Name], 
  [FileName], 
  [Description], 
  [ConcretePathId], 
  [VirtualDirId], 
  [TemplateId], 
  [AuditHistoryTable], 
  [Checksum], 
  [IsDeleted], 
  [CreaterUserId], 
  [LastModifierUserId], 
  [UtcTimestampCreation],
  [UtcTimestampLastModified],
  [RetentionPeriod],
  [Validated])
VALUES(@A_Id,
@A_Name,
@A_FileName,
@A_Description,
@A_ConcretePathId,
@A_VirtualDirId,
@A_TemplateId,
@A_AuditHistoryTable,
@A_Checksum,
@A_IsDeleted,
@A_CreaterUserId,
@A_LastModifierUserId,
@A_UtcTimestampCreation,
@A_UtcTimestampLastModified,
@A_RetentionPeriod,
@A_Validated);";
                paramArray = paramValues;
            }
            else
            {
                var paramValues = new[] {
                    new System.Data.SQLite.SQLiteParameter("@B_LastModifierUserId") {Value = activeSession.LastModifierUserId},
                    new System.Data.SQLite.SQLiteParameter("@B_UtcTimestampLastModified") {Value = activeSession.UtcTimestampLastModified},
                    new System.Data.SQLite.SQLiteParameter("@B_Checksum") {Value = activeSession.Checksum},
                    new System.Data.SQLite.SQLiteParameter("@B_Validated") {Value = activeSession.Validated},
                    new System.Data.SQLite.SQLiteParameter("@B_RetentionPeriod") {Value = activeSession.RetentionPeriod},
                    new System.Data.SQLite.SQLiteParameter("@B_Id") {Value = activeSession.Id}
                };
                sql = @"UPDATE [Experiment] SET [LastModifierUserId] = @B_LastModifierUserId, [UtcTimestampLastModified] = @B_UtcTimestampLastModified, [Checksum] = @B_Checksum, [RetentionPeriod] = @B_RetentionPeriod, [Validated] = @B_Validated WHERE [Id] = @B_Id;";
                paramArray = paramValues;
            }
            return Tuple.Create(sql, paramArray);
        }

        /// <summary>
        /// Returns null when no active-session row matches the id, since FirstOrDefault yields the
        /// default.
        /// </summary>
        private ActiveExperimentAuditSession GetActiveExperimentAuditSession(string exeperimentId)
        {
            var sqlQuery = string.Format(@"SELECT * FROM [{0}] WHERE [Id] = @Id", "ActiveExperimentAuditSession");
            return _DbContext.Database.SqlQuery<ActiveExperimentAuditSession>(sqlQuery,
                           new[] { new System.Data.SQLite.SQLiteParameter("@Id") { Value = exeperimentId } }).FirstOrDefault();
        }

        /// <summary>
        /// As for this closed or unclosed edit session, 
        /// each saved audit record entry will always 
        /// be first transfered to the DB table "[{experiment_id}_HIS]"
        /// through "Save audit entries" button
        /// thus will synchrously tag it as Saved = true in "[{experiment_id}_TEMP_HIS]" 
        /// So we can be sure that every "Saved = true" entry in 
        /// "[{experiment_id}_TEMP_HIS]" will be present in "[{experiment_id}_HIS]"
        /// 
        /// EXCEPT FOR THIS CASE in our running scenario!
        /// And we cannot just assume that if user actually clicked "Save audit entries" buttton,
        /// becasue that might not be the case:
        ///     for Example:
        ///     User opens the expriment
        ///     then Add n (n>0) audit records, then hit ctrl+S to save experiment, then close app.
        ///     this will cause the saved audit enties not present in "[{experiment_id}_HIS]" or
        ///     "[{experiment_id}_TEMP_HIS]", In this case user closes app without pressing
        ///     visible "Save audit entries" button in the DB
        /// 
        /// </summary>
        /// <param name="session"></param>
        private void UpdateHasSavedRecordsForRecordsTransferWhenClosingExperimentButItIsNotSaved(ExperimentAuditSession session)
        {
            // this is the case when the experiment is closed but it is not saved yet, for example:

            // User opens the expriment
            // then Add n (n>0) audit records, then hit ctrl+S to save experiment, then close app
            // this will cause the saved audit enties not present in "[{experiment_id}_HIS]" or
            // "[{experiment_id}_TEMP_HIS]", In this case user closes app without pressing visible "Save audit entries" button in the DB
            if (session.HasSavedRecords == false)
            {
                session.HasSavedRecords = true;
            }
        }
    }
}
