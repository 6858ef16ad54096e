/*
 * Write path for system audit records. It checks its arguments, takes the shared DbSyncLock and
 * delegates to a SystemAuditHistoryDbAccessor built on the context this repository owns through
 * RepositoryBase. Any failure from the accessor is logged as fatal, noting whether
 * SQLiteExceptionUtils sees it as a database exception, and is rethrown as whatever
 * ToDatabaseAccessException returns.
 */
using System;
using System.Collections.Generic;
using ZennoLin.Internal.DbSchema.DbScripts;
using ZennoLin.Internal.Utils;
using ZennoLin.Repositories.Internal;
using ZennoLin.Repositories.SystemAuditTrail.Internal.DbAccessor;
using log4net;

namespace ZennoLin.Repositories.SystemAuditTrail.Internal
{
    /// <summary>
    /// Repository for system audit trail.
    /// </summary>
    internal class SystemAuditHistoryRepository : RepositoryBase, ISystemAuditHistoryRepository
    {
        public SystemAuditHistoryRepository()
            : this(useTestDb: false)
        {

        }

        /// <summary>
        /// useTestDb picks the test database context in RepositoryBase. The accessor is created in
        /// the body, after base construction, so it receives that context.
        /// </summary>
        public SystemAuditHistoryRepository(bool useTestDb)
            : base(useTestDb) 
        {
            _DbAccessor = new SystemAuditHistoryDbAccessor(DbContext);
        }

        /// <summary>
        /// Add a single record to back storage.
        /// </summary>
        /// <param name="record"></param>
        public void AddRecord(SystemAuditRecord record)
        {
            // The null check sits outside the try, so a null record surfaces as
            // ArgumentNullException and is not converted.
            ThrowArgumentExcecptionIfNull(record, "record");

            try
            {
                // The lock covers only the database call, not the logging in the catch.
                lock (DbSyncLock.Locker)
                {
                    _DbAccessor.AddRecord(record);
                }
            }
            catch (Exception ex)
            {
                // Internally, if there is DB related exception, will throw System.Data.SQLite.SQLiteException.
                
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);

                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        /// <summary>
        /// Add collection of records to back storage.
        /// </summary>
        /// <param name="records"></param>
        public void AddRecords(IEnumerable<SystemAuditRecord> records)
        {
            // Only the collection is checked. A null element fails inside the accessor's
            // transaction, which rolls back, and then reaches the catch below.
            ThrowArgumentExcecptionIfNull(records, "records");

            try
            {
                lock (DbSyncLock.Locker)
                {
                    _DbAccessor.AddRecords(records);
                }
            }
            catch (Exception ex)
            {
                // Internally, if there is DB related exception, will throw System.Data.SQLite.SQLiteException.
                
                _Logger.FatalFormat("IsDbException: {0}, ex: {1}", 
                    SQLiteExceptionUtils.IsDbException(ex), ex);

                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        private static void ThrowArgumentExcecptionIfNull(object obj, string argName)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(argName);
            }
        }

        private readonly SystemAuditHistoryDbAccessor _DbAccessor;

        private static readonly ILog _Logger = LogManager.GetLogger(typeof(SystemAuditHistoryRepository));
    }
}
