using System;
using System.Collections.Generic;

using log4net;

using ZennoLin.Internal.Utils;
using ZennoLin.Repositories.Internal;

using ZennoLin.Repositories.UserMgt.Internal.DbAccessor;


namespace ZennoLin.Repositories.UserMgt.Internal
{
    /// <summary>
    /// The purpose of this class is to provide the accessing methods for the
    /// data entity for user management audit.
    /// </summary>
    /// <since>17.0.0.0</since>
    internal class UserManagementAuditHistoryRepository : RepositoryBase, IUserManagementAuditHistoryRepository
    {
        /// <summary>
        /// Use for logging.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(typeof(UserManagementAuditHistoryRepository));

        private readonly UserManagementAuditHistoryDbAccessor _DbAccessor;

        /// <summary>
        /// Initializes a new instance of UserManagementAuditHistoryRepository class.
        /// </summary>
        /// <since>17.0.0.0</since>
        public UserManagementAuditHistoryRepository() : this(false)
        {
        }

        /// <summary>
        /// Initializes a new instance of UserManagementAuditHistoryRepository class.
        /// </summary>
        /// <param name="useTestDb">when true, the database at TEST location is used; Otherwise, the database at release location is used.</param>
        /// <since>17.0.0.0</since>
        public UserManagementAuditHistoryRepository(bool useTestDb) : base(useTestDb)
        {
            _DbAccessor = new UserManagementAuditHistoryDbAccessor(this.DbContext);
        }

        /// <summary>
        /// Add a record into the database.
        /// </summary>
        /// <param name="record">The record to be added.</param>
        /// <exception cref="ArgumentNullException">Thrown when parameter <paramref name="record" /> is set to null.</exception>
        /// <exception cref="DatabaseAccessException">When exception occurs, it always has a corresponding 
        /// inner exception which can be used to determine the exact cause. Please refer to 
        /// the below list for information about possible causes of the inner exceptions.</exception>
        /// <since>17.0.0.0</since>
        public void AddRecord(UserManagementAuditRecord record)
        {
            if (record == null) { throw new ArgumentNullException("record"); }

            try
            {
                lock (DbSyncLock.Locker)
                {
                    _DbAccessor.AddRecord(record);
                }
            }
            catch (Exception ex)
            {
                Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }

        /// <summary>
        /// Add multiple records into the database in one transaction.
        /// </summary>
        /// <param name="records">Records to be added.</param>
        /// <exception cref="ArgumentNullException">Thrown when parameter <paramref name="records"/> is set to null.</exception>
        /// <exception cref="DatabaseAccessException">When exception occurs, it always has a corresponding 
        /// inner exception which can be used to determine the exact cause. Please refer to 
        /// the below list for information about possible causes of the inner exceptions.</exception>
        /// <since>17.0.0.0</since>
        public void AddRecords(IEnumerable<UserManagementAuditRecord> records)
        {
            if (records == null) { throw new ArgumentNullException("records"); }

            try
            {
                lock (DbSyncLock.Locker)
                {
                    _DbAccessor.AddRecords(records);
                }
            }
            catch (Exception ex)
            {
                Logger.FatalFormat("IsDbException: {0}, ex: {1}", SQLiteExceptionUtils.IsDbException(ex), ex);
                throw SQLiteExceptionUtils.ToDatabaseAccessException(ex);
            }
        }
    }
}
