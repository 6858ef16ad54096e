/*
 * A process-wide access point for the experiment audit session repository. One instance is created
 * lazily and forwards every call to a delegate: a database-backed repository when UseDb is true,
 * or a null repository when it is false. Arguments are checked here before forwarding. Closing a
 * session or changing UseDb destroys the instance, so the next Instance access builds a new one
 * with a new delegate. Test hooks allow an injected DbContext to be reused.
 */
using log4net;
using System;
using System.Collections.Generic;
using CTG_Entities;
using ZennoLin.Internal.DbContxt;

namespace ZennoLin.Repositories.ExperimentAuditTrail.Internal
{
	internal class ExperimentAuditSessionRepositorySingleton : IExperimentAuditSessionRepository
	{
		private static readonly log4net.ILog _Logger = LogManager.GetLogger(typeof(ExperimentAuditSessionRepositorySingleton));

		private static ExperimentAuditSessionRepositorySingleton _SingletonInstance;
		private static bool _UseDb;
		private IExperimentAuditSessionRepository _Delegate;

		private ExperimentAuditSessionRepositorySingleton()
		{
			// UseDb is read only when the instance is built. Later changes take effect only
			// because the setter destroys the current instance.
			if (UseDb)
			{
				_Delegate = new ExperimentAuditSessionRepository(UseTestDbForTest);
			}
			else
			{
				_Delegate = new NullExperimentAuditSessionRepository();
			}
			_Logger.DebugFormat("UseDb: {0}, _Delegate type: {1}, _Delegate HashCode as id: {2}", UseDb, _Delegate.GetType(), _Delegate.GetHashCode());
		}

		public static bool UseDb
		{
			get { return _UseDb; }
			set
			{
				// Setting the same value keeps the current instance. A different value destroys it
				// first, which disposes its database repository unless test mode is on, so the
				// next Instance matches the new value.
				if (_UseDb == value)
				{
					return;
				}

				if (_SingletonInstance != null)
				{
					_SingletonInstance.DestroySingleton();
				}
				_UseDb = value;
			}
		}
		internal static bool UseTestDbForTest { get; set;}

		/// <summary>
		/// This works only while the delegate is the database-backed repository; otherwise the cast
		/// throws.
		/// </summary>
		internal AppDbContext DbContext { get { return ((ExperimentAuditSessionRepository)_Delegate).DbContext; } }

		internal static ExperimentAuditSessionRepositorySingleton GetInstanceForTestWithReuseDbContext(AppDbContext reuseDbContext)
		{
			// A reused DbContext is taken only when both UseDb and UseTestDbForTest are on. If an
			// instance already exists, reuseDbContext is ignored and the existing instance is
			// returned.
			if (_UseDb && UseTestDbForTest)
			{
				if (_SingletonInstance == null)
				{
					_SingletonInstance = new ExperimentAuditSessionRepositorySingleton(reuseDbContext);
					_Logger.DebugFormat("Instance initialized. HashCode as id: {0}", _SingletonInstance.GetHashCode());
				}
				return _SingletonInstance;
			}
			else
			{
				return (ExperimentAuditSessionRepositorySingleton)(Instance);
			}
		}

		private ExperimentAuditSessionRepositorySingleton(AppDbContext reuseDbContext)
		{
			// When no context is given, a new one is created through TestDbContext.CreateInstance.
			_Delegate = new ExperimentAuditSessionRepository(reuseDbContext ?? TestDbContext.CreateInstance(true, true));
		}

		public static IExperimentAuditSessionRepository Instance
		{
			get
			{
				// The instance is created on first access and again after each DestroySingleton.
				InitializeSingleton();

				return _SingletonInstance;
			}
		}

		public void StartExperimentAuditSession(User user, ExperimentAuditSession session, bool fromCachedForNewSession = false)
		{
			if (user == null)
			{
				throw new ArgumentNullException(nameof(user));
			}
			if (session == null)
			{
				throw new ArgumentNullException(nameof(session));
			}

			_Delegate.StartExperimentAuditSession(user, session, fromCachedForNewSession);
		}

		public void AddAuditRecord(ExperimentAuditRecord record)
		{
			if (record == null)
			{
				throw new ArgumentNullException(nameof(record));
			}

			_Delegate.AddAuditRecord(record);
		}

		public void AddAuditRecords(IEnumerable<ExperimentAuditRecord> records)
		{
			if (records == null)
			{
				throw new ArgumentNullException(nameof(records));
			}

			_Delegate.AddAuditRecords(records);
		}

		public void SaveAuditRecords()
		{
			_Delegate.SaveAuditRecords();
		}

		public void UpdateExperimentSession(ExperimentAuditSession session)
		{
			_Delegate.UpdateExperimentSession(session);
		}

		public void UpdateExperiment(string experimentChecksum)
		{
			if (string.IsNullOrWhiteSpace(experimentChecksum))
			{
				throw new ArgumentNullException(nameof(experimentChecksum));
			}

			_Delegate.UpdateExperiment(experimentChecksum);
		}

		public void RemoveUnsavedAuditRecordsAndCacheForNewSession(ExperimentAuditSession newSession)
		{
			if (newSession == null)
			{
				throw new ArgumentNullException(nameof(newSession));
			}

			_Delegate.RemoveUnsavedAuditRecordsAndCacheForNewSession(newSession);
		}

		public void ClearUnsavedAuditRecords()
		{
			_Delegate.ClearUnsavedAuditRecords();
		}

		public void MergeAuditRecords(AuditRecordsMergePolicy policy)
		{
			// An empty or null policy is dropped here and never reaches the delegate.
			if (policy == null || policy.IsEmptyPolicy)
			{
				return;
			}

			_Delegate.MergeAuditRecords(policy);
		}

		public void CloseExperimentAuditSession()
		{
			// If the delegate's close throws, DestroySingleton is not reached and the same
			// instance stays in place.
			_Delegate.CloseExperimentAuditSession();

			DestroySingleton();
		}

		public bool IsExperimentAuditSessionStarted
		{
			get
			{
				return _Delegate.IsExperimentAuditSessionStarted;
			}
		}

		public ExperimentAuditSession CurrentExperimentAuditSession
		{
			get
			{
				return _Delegate.CurrentExperimentAuditSession;
			}
		}

		public ExperimentAuditSession GetExperimentAuditSessionFromHistory(Guid experimentId)
		{
			return _Delegate.GetExperimentAuditSessionFromHistory(experimentId);
		}

		public IExperimentAuditSessionRecordsDataAccessor SessionRecordsDataAccessor
		{
			get
			{
				return _Delegate.SessionRecordsDataAccessor;
			}
		}

		private static void InitializeSingleton()
		{
			if (_SingletonInstance == null)
			{
				_SingletonInstance = new ExperimentAuditSessionRepositorySingleton();
				_Logger.DebugFormat("Instance initialized. HashCode as id: {0}", _SingletonInstance.GetHashCode());
			}
		}

		private void DestroySingleton()
		{
			_Logger.DebugFormat("Instance destroyed. HashCode as id: {0}, _Delegate HashCode as id {1}", _SingletonInstance == null ? 0 : _SingletonInstance.GetHashCode(), _Delegate == null ? 0 : _Delegate.GetHashCode());

			// In test mode the delegate is not disposed, so a DbContext shared through
			// GetInstanceForTestWithReuseDbContext is left as it is.
			if (!UseTestDbForTest)
			{
				var expSessRepo = _Delegate as ExperimentAuditSessionRepository;
				if (expSessRepo != null)
				{
					expSessRepo.Dispose();
				}
			}

			_Delegate = null;
			// Callers must fetch Instance again after this, because a held reference to the old
			// instance no longer has a delegate.
			_SingletonInstance = null;
		}

		public void LockExperiment()
		{
			_Delegate.LockExperiment();
		}

		public void UpdateRetentionPeriod(int retentionPeriod)
		{
			_Delegate.UpdateRetentionPeriod(retentionPeriod);
		}
	}
}
