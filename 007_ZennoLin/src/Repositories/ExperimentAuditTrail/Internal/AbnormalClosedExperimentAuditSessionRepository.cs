/*
 * Drives recovery of an experiment audit session that was left unclosed, in a fixed order of
 * calls. GetSessionContext finds and remembers the first unclosed session.
 * StartProcessAbnormalSession clears its unsaved records. Callers may then add records, read or
 * replace them through SessionDataAccessor, merge them and update the checksum.
 * CloseProcessAbnormalSession closes the session and resets all state. Every database call runs
 * under DbSyncLock.Locker. Every failure is logged as fatal and then thrown as a converted
 * exception instead of the original.
 */
using ZennoLin.Internal.DbSchema.Entities;
using ZennoLin.Repositories.ExperimentAuditTrail.Internal.DbAccessor;
using ZennoLin.Repositories.Internal;
using log4net;
using System;

namespace ZennoLin.Repositories.ExperimentAuditTrail.Internal
{
	internal class AbnormalClosedExperimentAuditSessionRepository : Repositories.Internal.RepositoryBase, IAbnormalClosedExperimentAuditSessionRepository
	{
		private static readonly log4net.ILog _Logger = LogManager.GetLogger(typeof(AbnormalClosedExperimentAuditSessionRepository));

		private readonly AbnormalClosedExperimentAuditHistoryDbAccessor _DbAccessor;
		/// <summary>
		/// This field is set by GetSessionContext and may be null when no unclosed session exists.
		/// </summary>
		private ActiveExperimentAuditSession _CurrentAbnormalClosedSession;
		private bool _IsSessionStarted;
		private IExperimentAuditSessionRecordsDataAccessor _SessionAuditRecordsAccesor;
		/// <summary>
		/// This flag is set even when no session is found, so StartProcessAbnormalSession can tell
		/// "not looked yet" from "nothing found".
		/// </summary>
		private bool _IsAbnormalSessionChecked;

		/// <summary>
		/// The default constructor passes false, so the base class uses the normal database rather
		/// than the test one.
		/// </summary>
		public AbnormalClosedExperimentAuditSessionRepository() : this(false) { }

		public AbnormalClosedExperimentAuditSessionRepository(bool useTestDb) : base(useTestDb)
		{
			_DbAccessor = new AbnormalClosedExperimentAuditHistoryDbAccessor(DbContext);
			_IsSessionStarted = false;
		}

		/// <summary>
		/// The method returns null when there is no unclosed session. Otherwise it returns the
		/// session paired with its last modifier user id.
		/// </summary>
		public Tuple<ExperimentAuditSession, long> GetSessionContext()
		{
			try
			{
				lock (DbSyncLock.Locker)
				{
					_CurrentAbnormalClosedSession = _DbAccessor.GetFirstUnclosedSession();
					_IsAbnormalSessionChecked = true;
					return Convert2SessionContext(_CurrentAbnormalClosedSession);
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

		public void StartProcessAbnormalSession()
		{
			// The start checks run in order: GetSessionContext must have run, and it must have
			// found a session.
			if (!_IsAbnormalSessionChecked)
			{
				throw new InvalidOperationException("The abnormal session is not check yet. Please ensure the GetSessionContext is invoked first.");
			}

			if (_CurrentAbnormalClosedSession == null)
			{
				throw new InvalidOperationException("There is no abnormal closed session.");
			}

			try
			{
				lock (DbSyncLock.Locker)
				{
					// Unsaved records are cleared before the started flag is set. If clearing
					// throws, the session stays not started and every later step is refused.
					_DbAccessor.ClearAllUnsavedAuditRecordsOf(_CurrentAbnormalClosedSession);
					_IsSessionStarted = true;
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

		public void AddAbnormalExperimentCloseAuditRecord(ExperimentAuditRecord record)
		{
			ThrowExceptionIfSessionNotStartedYet();

			if (record == null)
			{
				throw new ArgumentNullException(nameof(record));
			}

			try
			{
				// The flag is set on the caller's object before the lock is taken, so it stays set
				// even if the database call fails.
				record.Is2SaveAfterAdded = true;
				lock (DbSyncLock.Locker)
				{
					_DbAccessor.AddAuditRecord(_CurrentAbnormalClosedSession, record);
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

		public IExperimentAuditSessionRecordsDataAccessor SessionDataAccessor
		{
			get
			{
				ThrowExceptionIfSessionNotStartedYet();

				// The accessor is created once per started session and cached.
				// CloseProcessAbnormalSession drops it, so the next session gets a new accessor
				// bound to its own session.
				if (_SessionAuditRecordsAccesor == null)
				{
					_SessionAuditRecordsAccesor = new ExperimentAuditSessionRecordsDataAccessor(DbContext, _CurrentAbnormalClosedSession.ToExperimentAuditSession());
				}

				return _SessionAuditRecordsAccesor;
			}
		}

		public void MergeAuditRecords(AuditRecordsMergePolicy policy)
		{
			// An empty policy returns before the started check, so a no-op merge never throws,
			// even with no session started.
			if (policy == null || policy.IsEmptyPolicy)
			{
				return;
			}

			ThrowExceptionIfSessionNotStartedYet();

			try
			{
				lock (DbSyncLock.Locker)
				{
					_DbAccessor.MergeAuditRecords(_CurrentAbnormalClosedSession, policy);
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

		public void UpdateExperiment(string checksum)
		{
			// The checksum is checked before the session state, so a bad argument is reported even
			// when no session has started.
			if (string.IsNullOrEmpty(checksum))
			{
				throw new ArgumentNullException(nameof(checksum));
			}

			ThrowExceptionIfSessionNotStartedYet();

			try
			{
				lock (DbSyncLock.Locker)
				{
					_DbAccessor.UpdateExperiment(_CurrentAbnormalClosedSession, checksum);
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

		public void CloseProcessAbnormalSession()
		{
			ThrowExceptionIfSessionNotStartedYet();
			try
			{
				lock (DbSyncLock.Locker)
				{
					_DbAccessor.CloseProcessAbnormalSession(_CurrentAbnormalClosedSession);
				}
				// The state is reset only after the database close succeeds. If the close throws,
				// the session stays started and a later call tries the close again.
				_IsSessionStarted = false;
				_CurrentAbnormalClosedSession = null;
				_SessionAuditRecordsAccesor = null;
				_IsAbnormalSessionChecked = false;
			}
			catch (Exception ex)
			{
				_Logger.FatalFormat("IsDbException: {0}, ex: {1}"
					, ZennoLin.Internal.Utils.SQLiteExceptionUtils.IsDbException(ex)
					, ex);
				throw ZennoLin.Internal.Utils.SQLiteExceptionUtils.ToDatabaseAccessException(ex);
			}
		}

		private void ThrowExceptionIfSessionNotStartedYet()
		{
			if (!_IsSessionStarted)
			{
				throw new ExperimentAuditSessionNotStartedYetException();
			}
		}

		/// <summary>
		/// A null input gives a null context, which is how GetSessionContext reports that no
		/// unclosed session exists.
		/// </summary>
		private static Tuple<ExperimentAuditSession, long> Convert2SessionContext(ActiveExperimentAuditSession activeSession)
		{
			if (activeSession == null)
			{
				return null;
			}

			var session = activeSession.ToExperimentAuditSession();
			var user = activeSession.LastModifierUserId;
			return Tuple.Create<ExperimentAuditSession, long>(session, user);
		}
	}
}
