/*
 * Gives read and replace access to the audit records of one session. Each call forwards to a
 * database accessor bound to that session at construction. The call runs under the shared
 * DbSyncLock.Locker, and any failure is logged as fatal and then thrown as a converted exception.
 */
using System.Collections.Generic;
using ZennoLin.Internal.DbContxt;
using log4net;
using ZennoLin.Repositories.ExperimentAuditTrail.Internal.DbAccessor;
using ZennoLin.Repositories.Internal;
using System;

namespace ZennoLin.Repositories.ExperimentAuditTrail.Internal
{
	internal class ExperimentAuditSessionRecordsDataAccessor : IExperimentAuditSessionRecordsDataAccessor
	{
		private static readonly log4net.ILog _Logger = LogManager.GetLogger(typeof(ExperimentAuditSessionRecordsDataAccessor));

		private readonly ExperimentAuditSessionRecordsDataAccessorDbAccessor _DbAccessor;

		/// <summary>
		/// The session is fixed for the life of this object; none of the arguments is checked here.
		/// </summary>
		public ExperimentAuditSessionRecordsDataAccessor(AppDbContext dbContext, ExperimentAuditSession experimentSession)
		{
			_DbAccessor = new ExperimentAuditSessionRecordsDataAccessorDbAccessor(dbContext, experimentSession);
		}

		public List<ExperimentAuditRecord> GetAllRecords()
		{
			try
			{
				lock (DbSyncLock.Locker)
				{
					// The list is fetched while the lock is held, so no other code using the same
					// locker can touch the database during the read.
					return _DbAccessor.GetAllRecords();
				}
			}
			catch (Exception ex)
			{
				_Logger.FatalFormat("IsDbException: {0}, ex: {1}"
					, ZennoLin.Internal.Utils.SQLiteExceptionUtils.IsDbException(ex)
					, ex);
				throw ZennoLin.Internal.Utils.SQLiteExceptionUtils.ToDatabaseAccessException(ex);
			}
		}

		public void ReplaceAllRecordsTo(List<ExperimentAuditRecord> allRecords)
		{
			// Only null is rejected. An empty list is passed on to the accessor like any other.
			if (allRecords == null)
			{
				throw new ArgumentNullException(nameof(allRecords));
			}

			try
			{
				lock (DbSyncLock.Locker)
				{
					_DbAccessor.ReplaceAllRecordsTo(allRecords);
				}
			}
			catch (Exception ex)
			{
				_Logger.FatalFormat("IsDbException: {0}, ex: {1}"
					, ZennoLin.Internal.Utils.SQLiteExceptionUtils.IsDbException(ex)
					, ex);
				throw ZennoLin.Internal.Utils.SQLiteExceptionUtils.ToDatabaseAccessException(ex);
			}
		}
	}
}
