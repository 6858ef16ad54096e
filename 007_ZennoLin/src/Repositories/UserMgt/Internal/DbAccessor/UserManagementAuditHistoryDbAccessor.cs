/*
 * Writes user management audit records into the fixed UserManagementAuditHistory table with
 * parameterized inserts. CommonData, OldValue and NewValue pass through
 * CryptoStringHelper.EncryptString before binding, while UserId, OperationId and UtcTimestamp are
 * stored as given. AddRecords wraps one insert per record in a single transaction, so a batch is
 * stored whole or not at all.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using CommonDefinition;
using ZennoLin.Internal.DbContxt;
using log4net;

namespace ZennoLin.Repositories.UserMgt.Internal.DbAccessor
{
    internal class UserManagementAuditHistoryDbAccessor
    {
        public UserManagementAuditHistoryDbAccessor(AppDbContext dbContext)
        {
            _DbContext = dbContext;
        }

        public void AddRecord(UserManagementAuditRecord record)
        {
            var sqlAndParameters = BuildSqlAndParametersForInsert(record);

            var sql = sqlAndParameters.Item1;
            
            var parameters = sqlAndParameters.Item2;

            _DbContext.Database.ExecuteSqlCommand(sql, parameters);
        }

        public void AddRecords(IEnumerable<UserManagementAuditRecord> records)
        {
            // The inserts share this context and therefore this transaction. On any error it logs,
            // rolls back and rethrows, and an empty sequence just commits.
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

        private static Tuple<string, SQLiteParameter[]> BuildSqlAndParametersForInsert(UserManagementAuditRecord record)
        {
            // Only the constant table name is formatted into the SQL; the values are bound as
            // parameters below.
            var sql = string.Format(@"INSERT INTO [{0}]" +
            @"([UserId], [Operation], [UtcTimestamp], [CommonData], [OldValue], [NewValue])
            VALUES(@UserId,  @Operation,  @UtcTimestamp,  @CommonData,  @OldValue,  @NewValue);", "UserManagementAuditHistory");

            // A new helper is made for each record and disposed on return. The encrypted values
            // are all computed inside the using, before disposal.
            using (var pwdEncryptor = new CryptoStringHelper(null))
            {
                var parameters = new[] {
                new SQLiteParameter("@UserId") {Value = record.UserId},
                new SQLiteParameter("@Operation"){Value = record.OperationId},
                new SQLiteParameter("@UtcTimestamp"){Value = record.UtcTimestamp},
                new SQLiteParameter("@CommonData"){Value = pwdEncryptor.EncryptString(record.CommonData)},
                new SQLiteParameter("@OldValue"){Value = pwdEncryptor.EncryptString(record.OldValue)},
                new SQLiteParameter("@NewValue"){Value = pwdEncryptor.EncryptString(record.NewValue)},
                };

                return Tuple.Create(sql, parameters);
            }
        }

        private static readonly ILog _Logger = LogManager.GetLogger(typeof(UserManagementAuditHistoryDbAccessor));

        private readonly AppDbContext _DbContext;
    }
}
