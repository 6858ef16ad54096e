/*
 * Queues audit trail logs from callers and writes them to the experiment, system and
 * user-management audit repositories on a background thread that the constructor starts. Producers
 * append to m_auditTrailLogList under m_userOperateLock and signal an auto-reset event.
 * WriteDBWork then wakes, takes a batch of at most 100 logs, and writes them while holding
 * m_databaseOperateLock. Saving and closing an experiment are queued as marker logs, so the worker
 * writes everything queued ahead of a marker before it saves records or the session ends. Every
 * path that takes both locks takes m_databaseOperateLock first and m_userOperateLock second, and
 * no path waits for the queue to drain while holding either lock.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using ZennoLin.Repositories;
using CTG_Entities;

namespace TelviVel
{
    /// <summary>
    /// Keeps a list of values per key, so adding to an existing key appends rather than replaces.
    /// </summary>
    class OneKeyMultiValueDictionary<Key,Value>
    {
        /// <summary>
        /// The first value for a key creates that key's list, and later values are appended in call
        /// order.
        /// </summary>
        public void Add(Key key, Value value)
        {
            if (m_dictionary.Keys.Contains(key))
            {
                m_dictionary[key].Add(value);
            }
            else
            {
                var valueList = new List<Value>();
                valueList.Add(value);
                m_dictionary[key] = valueList;
            }
        }

        /// <summary>
        /// Returns a new list of the keys present at the time of the call, so adding keys later
        /// does not change a list already returned.
        /// </summary>
        public List<Key> Keys
        {
            get { return m_dictionary.Keys.ToList(); }
        }
        /// <summary>
        /// For a known key this returns the stored list itself, so changes to it show up in the
        /// dictionary. For an unknown key it returns a new empty list that is not stored.
        /// </summary>
        public List<Value> GetValues(Key key)
        {
            List<Value> result = new List<Value>();
            if (m_dictionary.Keys.Contains(key))
            {
                result = m_dictionary[key];
            }
            return result;
        }
        public void Clear()
        {
            m_dictionary.Clear();
        }
        private Dictionary<Key, List<Value>> m_dictionary = new Dictionary<Key, List<Value>>();
    }
    /// <summary>
    /// Gives each distinct string a sequential integer starting at 1, in first-seen order; for
    /// example, "a", "b", "a" map to 1, 2, 1.
    /// </summary>
    class StringIntMap
    {
        /// <summary>
        /// The pre-increment makes the first id 1, not 0. A string seen before gets back the id it
        /// was given the first time.
        /// </summary>
        public int GetInt(string @string)
        {
            if (!m_stringIntMap.Keys.Contains(@string))
            {
                m_stringIntMap[@string] = ++m_index;
            }
            return m_stringIntMap[@string];
        }

        /// <summary>
        /// Resetting the counter as well as the map makes numbering restart at 1, so ids are only
        /// meaningful between two clears.
        /// </summary>
        public void Clear()
        {
            m_index = 0;
            m_stringIntMap.Clear();
        }

        internal Dictionary<string, int> m_stringIntMap = new Dictionary<string, int>();  
        internal int m_index = 0;
    }
    /// <summary>
    /// Routes audit logs through a single worker thread so that database writes, experiment saves
    /// and session changes all run one at a time, in queue order.
    /// </summary>
    class DALVEVIK_AuditTrailManage_21CFR : DALVEVIK_AuditTrailManage_UserManagement
    {
        /// <summary>
        /// Caps how many logs one wake of the worker writes when no close marker is queued. A
        /// longer queue is drained over several passes.
        /// </summary>
        internal static int MaxWriteAuditTrailCountPerTime = 100;

        internal  Thread m_writeDBThread;
        /// <summary>
        /// Guards m_auditTrailLogList, both for producers appending and for the worker taking
        /// batches.
        /// </summary>
        internal object m_userOperateLock = new object();
        /// <summary>
        /// Serialises all repository work. It is held around the worker's writes, so acquiring it
        /// also waits until any write in progress has finished.
        /// </summary>
        internal object m_databaseOperateLock = new object();
        /// <summary>
        /// Pending logs in arrival order, including SaveExperimentEvent and CloseExperimentEvent
        /// markers.
        /// </summary>
        internal List<IAuditTrailLog> m_auditTrailLogList = new List<IAuditTrailLog>();
        internal Guid m_experimentGuid;
        /// <summary>
        /// Filled on first use by DBMergePolicy and reused after that.
        /// </summary>
        internal ZennoLin.Repositories.ExperimentAuditTrail.AuditRecordsMergePolicy m_dbMergePolicy;
        /// <summary>
        /// Auto-reset, so each Set wakes the worker once. Several Sets made before the worker waits
        /// again collapse into a single wake.
        /// </summary>
        internal EventWaitHandle m_addAuditTrailEvent = new EventWaitHandle(false, EventResetMode.AutoReset);
        /// <summary>
        /// Numbers merge strings for experiment records. It is cleared when a session closes, so
        /// ids restart at 1 for the next session.
        /// </summary>
        internal StringIntMap m_mergeIDManage = new StringIntMap();
        internal string m_experimentPhysicalPath = string.Empty;
        internal string m_experimentLogicPath = string.Empty;

        /// <summary>
        /// The worker thread starts here, so logs can be queued as soon as the object exists.
        /// </summary>
        public DALVEVIK_AuditTrailManage_21CFR():base()
        {
            StartService();
        }

        /// <summary>
        /// Only queues the log and wakes the worker. The database write happens later on the worker
        /// thread, so this returns without waiting for it.
        /// </summary>
        public override void AddAuditTrailLog(IAuditTrailLog auditTrailLog) 
        {
            lock (m_userOperateLock)
            {
                m_auditTrailLogList.Add(auditTrailLog);
                m_addAuditTrailEvent.Set();
            }
        }

        /// <summary>
        /// Adds the whole list in one lock, so the worker never sees only part of it.
        /// </summary>
        public override void AddAuditTrailLogs(List<IAuditTrailLog> auditTrailLogList)
        {
            lock (m_userOperateLock)
            {
                m_auditTrailLogList.AddRange(auditTrailLogList);
                m_addAuditTrailEvent.Set();
            }
        }

        /// <summary>
        /// Writes one log directly by its OperateType. Experiment logs are dropped when no audit
        /// session is started, and other types are only written to the debug log.
        /// </summary>
        internal void AddAuditTrailLog_Inner(IAuditTrailLog auditTrailLog)
        {
            switch (auditTrailLog.OperateType)
            {
                case EnumOperateType.Experiment:
                    if (RepositoryFactory.ExperimentAuditSessionRepository.IsExperimentAuditSessionStarted)
                    {
                        AddExperimentAuditTrailLog(auditTrailLog);  
                    }
                    break;
                case EnumOperateType.System:
                    AddSystemAuditTrailLog(auditTrailLog);
                    break;
                case EnumOperateType.UserManagement:
                    AddUserManageAuditTrailLog(auditTrailLog);
                    break;
            }

            m_log.DebugFormat("Audit Trail log message:{0}", auditTrailLog.GetDescriptionString());
        }

        /// <summary>
        /// Splits the batch by type and writes experiment logs, then system logs, then
        /// user-management logs. Order is kept within each type but not across types. Experiment
        /// logs are discarded when no session is started.
        /// </summary>
        internal void AddAuditTrailLogs_Inner(List<IAuditTrailLog> auditTrailLogList)
        {
            if (auditTrailLogList.Count == 0)
            {
                return;
            }

            var experimentLogs = auditTrailLogList.FindAll(item => item.OperateType == EnumOperateType.Experiment);
            var systemLogs = auditTrailLogList.FindAll(item => item.OperateType == EnumOperateType.System);
            var userManageLogs = auditTrailLogList.FindAll(item => item.OperateType == EnumOperateType.UserManagement);

            if (experimentLogs.Count > 0 && RepositoryFactory.ExperimentAuditSessionRepository.IsExperimentAuditSessionStarted)
            {
                AddExperimentAuditTrailLog(experimentLogs);
            }

            if (systemLogs.Count > 0)
            {
                AddSystemAuditTrailLog(systemLogs);
            }

            if (userManageLogs.Count > 0)
            {
                AddUserManageAuditTrailLog(userManageLogs);
            }
        }

        /// <summary>
        /// Yields -1 when nobody is logged in.
        /// </summary>
        internal static long UserID { get {  return UserSession.CurrentLoginUser == null ? -1 : UserSession.CurrentLoginUser.UserId; } }
        /// <summary>
        /// Yields a new default User when nobody is logged in, so callers never receive null.
        /// </summary>
        internal static User User { get { return UserSession.CurrentLoginUser == null ? new User() : UserSession.CurrentLoginUser; } }

        /// <summary>
        /// Marked as a background thread so it does not keep the process alive at exit.
        /// </summary>
        internal void StartService()
        {
            m_writeDBThread = new Thread(WriteDBWork);
            m_writeDBThread.IsBackground = true;
            m_writeDBThread.Start();
        }

      
        /// <summary>
        /// Runs forever on the worker thread. Each wake takes a batch under both locks, then writes
        /// it holding only m_databaseOperateLock, so producers can keep queueing during the write.
        /// </summary>
        internal void WriteDBWork()
        {
            List<IAuditTrailLog> auditTrailLogListToSave = new List<IAuditTrailLog>();
            List<IAuditTrailLog> auditTrailLogListRemain = new List<IAuditTrailLog>();
            bool isNeedSaveExperiment = false;
            bool isCloseExperiment = false;

            while (true)
            {
                m_addAuditTrailEvent.WaitOne();

                // State from the previous pass is reset, so a wake that finds nothing queued
                // writes nothing.
                auditTrailLogListToSave.Clear();
                auditTrailLogListRemain.Clear();
                isNeedSaveExperiment = false;
                isCloseExperiment = false;

                lock (m_databaseOperateLock)
                {
                    lock (m_userOperateLock)
                    {
                        if (m_auditTrailLogList.Count > 0)
                        {
                            auditTrailLogListToSave = GetAuditTrailLogListToSave(out isNeedSaveExperiment, out isCloseExperiment);

                            // On close, anything still queued after the batch, such as logs kept
                            // by a close with keepUnsavedAuditTrailLog true, is moved out. This
                            // empties the queue, which is what OnCloseExperiment waits for.
                            if (isCloseExperiment)
                            {
                                auditTrailLogListRemain.AddRange(m_auditTrailLogList);
                                m_auditTrailLogList.Clear();
                            }
                        }
                    }

                    if (auditTrailLogListToSave.Count > 0)
                    {
                        AddAuditTrailLogs_Inner(auditTrailLogListToSave);
                    }

                    // The save runs after the batch is written, so every log queued ahead of the
                    // save marker is in the repository before SaveAuditRecords is called.
                    if (isNeedSaveExperiment)
                    {
                        SaveExperiment_Inner();
                    }

                    // These remaining logs are written after any save, so they stay among the
                    // unsaved records of the session.
                    if (isCloseExperiment)
                    {
                        if (auditTrailLogListRemain.Count > 0)
                        {
                            AddAuditTrailLogs_Inner(auditTrailLogListRemain);
                        }
                    }

                    // Re-arms the event when work is left over, for example 150 of 250 logs after
                    // a 100-log batch, so draining continues without a new Add.
                    if (m_auditTrailLogList.Count > 0)
                    {
                        m_addAuditTrailEvent.Set();
                    }
                }
            }
        }

        /// <summary>
        /// Must be called holding m_userOperateLock, because it removes the taken logs from the
        /// shared queue. A close marker anywhere in the queue takes priority and bypasses the
        /// 100-log cap.
        /// </summary>
        internal List<IAuditTrailLog> GetAuditTrailLogListToSave(out bool isNeedSaveExperiment, out bool isCloseExperiment)
        {
            List<IAuditTrailLog> auditTrailLogListToSave = new List<IAuditTrailLog>();
            isCloseExperiment = false;

            int index = m_auditTrailLogList.FindIndex(0, item => item is CloseExperimentEvent);
            if (index >= 0)
            {
                auditTrailLogListToSave = GetAuditTrailLogListToSaveWhenClose((m_auditTrailLogList[index] as CloseExperimentEvent).KeepUnsavedAuditTrailLog, out isNeedSaveExperiment);
                isCloseExperiment = true;
                return auditTrailLogListToSave;
            }

            // Only the first save marker matters here. OnSaveExperiment removes older ones before
            // queueing a new one, so normally at most one is present.
            int saveExperimentEventIndex = m_auditTrailLogList.FindIndex(0, item => item is SaveExperimentEvent);
            if (saveExperimentEventIndex < 0)
            {
                // Example: 250 queued with no marker gives 100 taken and 150 left; 40 queued gives
                // all 40 taken and an empty queue.
                if (m_auditTrailLogList.Count > MaxWriteAuditTrailCountPerTime)
                {
                    auditTrailLogListToSave.AddRange(m_auditTrailLogList.GetRange(0, MaxWriteAuditTrailCountPerTime));
                    m_auditTrailLogList.RemoveRange(0, MaxWriteAuditTrailCountPerTime);
                }
                else
                {
                    auditTrailLogListToSave.AddRange(m_auditTrailLogList);
                    m_auditTrailLogList.Clear();
                }

                isNeedSaveExperiment = false;
            }
            else
            {
                // Example: a marker at index 150 means only the first 100 logs are taken with no
                // save, and the marker is reached on a later pass.
                if (saveExperimentEventIndex > MaxWriteAuditTrailCountPerTime)
                {
                    auditTrailLogListToSave.AddRange(m_auditTrailLogList.GetRange(0, MaxWriteAuditTrailCountPerTime));
                    m_auditTrailLogList.RemoveRange(0, MaxWriteAuditTrailCountPerTime);
                    isNeedSaveExperiment = false;
                }
                else
                {
                    // Example: a marker at index 30 takes logs 0 to 29, removes 31 entries
                    // including the marker, and requests a save. A marker at index 0 takes nothing
                    // and just saves.
                    auditTrailLogListToSave.AddRange(m_auditTrailLogList.GetRange(0, saveExperimentEventIndex));
                    m_auditTrailLogList.RemoveRange(0, saveExperimentEventIndex + 1);
                    isNeedSaveExperiment = true;
                }
            }
            return auditTrailLogListToSave;
        }
         
        /// <summary>
        /// Flushes the queue up to the last save marker. Multiple markers collapse into one save
        /// request, carried out by the worker after the whole batch is written.
        /// </summary>
        internal List<IAuditTrailLog> GetAuditTrailLogListToSaveWhenClose(bool keepUnsavedAuditTrailLog, out bool isNeedSaveExperiment)
        {
            List<IAuditTrailLog> auditTrailLogListToSave = new List<IAuditTrailLog>();

            int index = -1;
            isNeedSaveExperiment = false;

            m_auditTrailLogList.RemoveAll(item => item is CloseExperimentEvent);//remove all close experiment event

            //save all audit trail log event in list until no save experiment event in list.
            do
            {
                index = m_auditTrailLogList.FindIndex(0, item => item is SaveExperimentEvent);
                // With no save marker left and keepUnsavedAuditTrailLog true, the remaining logs
                // stay queued for the worker to write after the save. With false, experiment logs
                // whose IsValid is false are dropped and the queue is emptied.
                if (index < 0)
                {
                    if (!keepUnsavedAuditTrailLog)
                    {
                        auditTrailLogListToSave.AddRange(m_auditTrailLogList.FindAll(item => item.IsValid || item.OperateType != EnumOperateType.Experiment));
                        m_auditTrailLogList.Clear();
                    }
                }
                else
                {
                    // The logs ahead of the marker are taken, and the marker itself is discarded
                    // by removing index + 1 entries.
                    auditTrailLogListToSave.AddRange(m_auditTrailLogList.GetRange(0, index));
                    m_auditTrailLogList.RemoveRange(0, index + 1);
                    isNeedSaveExperiment = true;
                }
            } while (index >= 0);

            return auditTrailLogListToSave;
        }

        /// <summary>
        /// Null when no experiment is open. It is set by OnNewExperiment and OnOpenExperiment and
        /// cleared when a started session is closed.
        /// </summary>
        internal ZennoLin.Repositories.ExperimentAuditTrail.ExperimentAuditSession m_experimentAuditSession { get; set; }
        public override bool IsExperimentOpened(Guid experimentId)
        {
            return m_experimentAuditSession != null && m_experimentAuditSession.ExperimentId == experimentId;
        }

        /// <summary>
        /// The wait comes first, so logs for the previous experiment are written before the session
        /// is replaced.
        /// </summary>
        public override void OnNewExperiment(Guid guid, string logicPath, string physicalPath, long? logicPathID, long physicalPathID, Guid? templateGUID, bool newFromExperiment = false, int retentionPeriod = -1, bool validated = false)
        {
            WaitUntilNoAuditTrailLogInMemory();

            // Any session still running is closed first, with its unsaved logs dropped (false),
            // so only one experiment session is active at a time. The close waits for the worker,
            // which needs both locks, so it is made before they are taken.
            if (RepositoryFactory.ExperimentAuditSessionRepository.IsExperimentAuditSessionStarted)
            {
                OnCloseExperiment(false);
            }

            lock (m_databaseOperateLock)
            {
                lock (m_userOperateLock)
                {
                    // A recovered abnormal session is processed first, unless the experiment is
                    // being created from another one.
                    if (!newFromExperiment)
                    {
                        CloseAbnormalExperiment_Inner();
                    }

                    // Only file names are stored in the session; for example, a path ending in
                    // \data\run1.exp is recorded as run1.exp. The full physical path is kept in a
                    // field for hashing on save.
                    m_experimentAuditSession = new ZennoLin.Repositories.ExperimentAuditTrail.ExperimentAuditSession(guid, Path.GetFileName(logicPath), Path.GetFileName(physicalPath), physicalPathID, logicPathID, true, null, null, templateGUID, retentionPeriod, validated);
                    RepositoryFactory.ExperimentAuditSessionRepository.StartExperimentAuditSession(User, m_experimentAuditSession,newFromExperiment);
                    m_experimentGuid = guid;
                    m_experimentLogicPath = logicPath;
                    m_experimentPhysicalPath = physicalPath;
                }

            }
        }

        /// <summary>
        /// Same sequence as OnNewExperiment, but the session is loaded from history by guid and any
        /// abnormal session is always processed.
        /// </summary>
        public override void OnOpenExperiment(Guid guid, string logicPath, string physicalPath)
        {
            WaitUntilNoAuditTrailLogInMemory();

            if (RepositoryFactory.ExperimentAuditSessionRepository.IsExperimentAuditSessionStarted)
            {
                OnCloseExperiment(false);
            }

            lock (m_databaseOperateLock)
            {
                lock (m_userOperateLock)
                {
                    CloseAbnormalExperiment_Inner();

                    var experimentAuditSession = RepositoryFactory.ExperimentAuditSessionRepository.GetExperimentAuditSessionFromHistory(guid);
                    m_experimentAuditSession = experimentAuditSession;
                    RepositoryFactory.ExperimentAuditSessionRepository.StartExperimentAuditSession(User, m_experimentAuditSession, false);

                    m_experimentGuid = guid;
                    m_experimentLogicPath = logicPath;
                    m_experimentPhysicalPath = physicalPath;
                }
            }
        }

        /// <summary>
        /// Throws when no experiment session object exists. Otherwise the repository lock runs
        /// under both locks, so it never overlaps a worker write.
        /// </summary>
        public override void LockExperiment()
        {
            if (m_experimentAuditSession == null)
            {
                throw new Exception("No experiment is open when save experiment.");
            }

            lock (m_databaseOperateLock)
            {
                lock (m_userOperateLock)
                {
                    RepositoryFactory.ExperimentAuditSessionRepository.LockExperiment();
                }
            }
        }

        /// <summary>
        /// Updates the experiment checksum and session at once, but only queues the record save.
        /// Callers do not wait for the worker to write the queued logs.
        /// </summary>
        public override void OnSaveExperiment()
        {
            if (m_experimentAuditSession == null)
            {
                throw new Exception("No experiment is open when save experiment.");
            }

            lock (m_databaseOperateLock)
            {
                lock (m_userOperateLock)
                {
                    // Item1 of the hash result is used as the new checksum of the experiment file
                    // at m_experimentPhysicalPath.
                    RepositoryFactory.ExperimentAuditSessionRepository.UpdateExperiment(DORLAFEN_Checker.Hasher.GetMD5Hash(m_experimentPhysicalPath).Item1);

                    RepositoryFactory.ExperimentAuditSessionRepository.UpdateExperimentSession(m_experimentAuditSession);

                    // Removing older markers leaves only the newest at the tail. The next worker
                    // pass then flushes everything queued so far, in batches of 100 when more are
                    // queued, before saving.
                    m_auditTrailLogList.RemoveAll(item => item is SaveExperimentEvent);//prevent too many save experiment event in list.


                    m_auditTrailLogList.Add(new SaveExperimentEvent());
                    
                    m_addAuditTrailEvent.Set();

                }
            }
        }

        /// <summary>
        /// Drains the queue, then merges records and closes and restarts the session with the same
        /// session object, so merged records can be read at once.
        /// </summary>
        public override void OnViewExperimentOperateLogImmediately()
        {
            WaitUntilNoAuditTrailLogInMemory();

            lock (m_databaseOperateLock)
            {
                lock (m_userOperateLock)
                {
                    if (!RepositoryFactory.ExperimentAuditSessionRepository.IsExperimentAuditSessionStarted)
                    {
                        return;
                    }

                    // When the repository raises ExistsUnsavedExperimentAuditRecordsException, the
                    // steps after the failing one are skipped and the call returns normally.
                    try
                    {
                        RepositoryFactory.ExperimentAuditSessionRepository.MergeAuditRecords(DBMergePolicy);
                        RepositoryFactory.ExperimentAuditSessionRepository.CloseExperimentAuditSession();
                        RepositoryFactory.ExperimentAuditSessionRepository.StartExperimentAuditSession(User, m_experimentAuditSession,false);
                    }
                    catch (ZennoLin.Repositories.ExperimentAuditTrail.ExistsUnsavedExperimentAuditRecordsException)
                    {

                    }
                }
            }
        }


        /// <summary>
        ///  This method will close experiment, save experiment audit trail log into db, 
        /// and also keep the log merge operation if there are unsaved audit trail log in current experiment.
        /// </summary>
        /// <param name="keepUnsavedAuditTrailLog">
        /// true, keep merge operation of unsaved audit trail log.
        /// false, clear all unsaved audit trail log and merge operation.
        /// </param>
        public override void OnCloseExperiment(bool keepUnsavedAuditTrailLog, Guid guid = new Guid(), string logicPath = "", string physicalPath = "", long? logicPathID = null, long physicalPathID = -1, int retentionPeriod = -1)
        {
            // The close marker is queued and both locks are released before waiting, because the
            // worker needs both locks to process the marker.
            lock (m_databaseOperateLock)
            {
                lock (m_userOperateLock)
                {
                    m_auditTrailLogList.Add(new CloseExperimentEvent(keepUnsavedAuditTrailLog));
                    m_addAuditTrailEvent.Set();
                }
            }

            // The queue becomes empty once the worker takes the close batch. Re-taking
            // m_databaseOperateLock below then waits until the worker has finished writing that
            // batch.
            WaitUntilNoAuditTrailLogInMemory();

            lock (m_databaseOperateLock)
            {
                lock (m_userOperateLock)
                {
                    if (RepositoryFactory.ExperimentAuditSessionRepository.IsExperimentAuditSessionStarted)
                    {
                        if (keepUnsavedAuditTrailLog)
                        {
                            // With the default arguments this session descriptor has an empty
                            // guid, empty names and -1 ids.
                            var expSession = new ZennoLin.Repositories.ExperimentAuditTrail.ExperimentAuditSession(guid, Path.GetFileName(logicPath), Path.GetFileName(physicalPath), physicalPathID, logicPathID,true,null,null, null, retentionPeriod);
                            RepositoryFactory.ExperimentAuditSessionRepository.RemoveUnsavedAuditRecordsAndCacheForNewSession(expSession);
                        }
                        else
                        {
                            RepositoryFactory.ExperimentAuditSessionRepository.ClearUnsavedAuditRecords();
                        }
                        RepositoryFactory.ExperimentAuditSessionRepository.MergeAuditRecords(DBMergePolicy);

                        RepositoryFactory.ExperimentAuditSessionRepository.CloseExperimentAuditSession();

                        // Clearing the merge ids means the next session numbers its merge strings
                        // from 1 again.
                        m_experimentAuditSession = null;
                        m_mergeIDManage.Clear();
                    }
                }
            }
        }


        /// <summary>
        /// Must be called holding both locks. When a session left by an abnormal exit is found, it
        /// refreshes the stored checksum if the file on disk has changed, adds a recovery audit
        /// record, merges and ends processing.
        /// </summary>
        internal void CloseAbnormalExperiment_Inner()
        {
            using (var repository = RepositoryFactory.CreateAbnormalClosedExperimentAuditSessionRepository())
            {
                var sessionContexct = repository.GetSessionContext();
                if (sessionContexct != null)
                {
                    var session = sessionContexct.Item1;
                    repository.StartProcessAbnormalSession();

                    using (var epRepository = RepositoryFactory.CreateExperimentConcretePathRepository())
                    {
                        var experimentConcretePath = epRepository.GetPath(session.ExperimentConcretePathId);
                        if (experimentConcretePath != null)
                        {
                            // The checksum is compared only when it is non-empty, and the
                            // comparison is ordinal, so a difference in letter case counts as a
                            // change.
                            var experimentChecksum = DORLAFEN_Checker.Hasher.GetMD5Hash(Path.Combine(experimentConcretePath.FullPath, session.ExperimentFileName)).Item1;
                            if (!string.IsNullOrEmpty(experimentChecksum) && string.Compare(experimentChecksum, session.ExperimentChecksum, StringComparison.Ordinal) != 0)
                            {
                                repository.UpdateExperiment(experimentChecksum);
                            }
                        }
                    }
                    
                    var auditTrailLog = TelviVel_Factory.CreateAuditTrailLog(EnumOperateID.Experiment_RecoverLogsFromAbnormalExit);
                    // This record is numbered through m_mergeIDManage, so its merge ids share
                    // numbering with the current session.
                    var auditRecord = GenerateExperimentAuditRecord(auditTrailLog);
                    repository.AddAbnormalExperimentCloseAuditRecord(auditRecord);

                    repository.MergeAuditRecords(DBMergePolicy);

                    repository.CloseProcessAbnormalSession();
                }
            }
        }
        /// <summary>
        /// Called by the worker after a save marker. Nothing is saved when no session is started.
        /// </summary>
        internal void SaveExperiment_Inner()
        {
            if (RepositoryFactory.ExperimentAuditSessionRepository.IsExperimentAuditSessionStarted)
            {
                RepositoryFactory.ExperimentAuditSessionRepository.SaveAuditRecords();
            }
        }

        /// <summary>
        /// Polls every 100 ms and holds m_userOperateLock only for the check. Calling it while
        /// holding m_databaseOperateLock would block the worker, so a non-empty queue would never
        /// drain.
        /// </summary>
        internal void WaitUntilNoAuditTrailLogInMemory()
        {
            while (true)
            {
                lock (m_userOperateLock)
                {
                    if (m_auditTrailLogList.Count == 0)
                    {
                        break;
                    }
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Both locks are taken so the check does not overlap a worker write.
        /// </summary>
        public override bool IsThereAnyAbnormalExperiment
        {
            get 
            {
                lock (m_databaseOperateLock)
                {
                    lock (m_userOperateLock)
                    {
                        using (var repository = RepositoryFactory.CreateAbnormalClosedExperimentAuditSessionRepository())
                        {
                            if (repository.GetSessionContext() != null)
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
        }

        public override void CloseAbnormalExperiment()
        {
            lock (m_databaseOperateLock)
            {
                lock (m_userOperateLock)
                {
                    CloseAbnormalExperiment_Inner();
                }
            }
        }

        /// <summary>
        /// Built once on first read and cached in m_dbMergePolicy.
        /// </summary>
        internal ZennoLin.Repositories.ExperimentAuditTrail.AuditRecordsMergePolicy DBMergePolicy
        {
            get 
            {
                if (m_dbMergePolicy == null)
                {
                    var obj = new DALVEVIK_MergeManage();
                    m_dbMergePolicy = obj.GenerateDBMergePolicy();
                }
                return m_dbMergePolicy;
            }
        }

        internal void AddExperimentAuditTrailLog(IAuditTrailLog auditTrailLog)
        {
            var auditRecord = GenerateExperimentAuditRecord(auditTrailLog); 
            RepositoryFactory.ExperimentAuditSessionRepository.AddAuditRecord(auditRecord);
        }
        internal void AddExperimentAuditTrailLog(List<IAuditTrailLog> auditTrailLogList)
        {
            var auditRecords = GenerateExperimentAuditRecord(auditTrailLogList);
            RepositoryFactory.ExperimentAuditSessionRepository.AddAuditRecords(auditRecords);
        }

        /// <summary>
        /// Converts each log in order through the single-log overload, so merge ids are handed out
        /// in list order.
        /// </summary>
        internal List<ZennoLin.Repositories.ExperimentAuditTrail.ExperimentAuditRecord> GenerateExperimentAuditRecord(List<IAuditTrailLog> auditTrailLogList)
        {
            var experimentAuditRecords = new List<ZennoLin.Repositories.ExperimentAuditTrail.ExperimentAuditRecord>();
            ZennoLin.Repositories.ExperimentAuditTrail.ExperimentAuditRecord experimentAuditRecord = null;
            foreach (var auditTrailLog in auditTrailLogList)
            {
                experimentAuditRecord = GenerateExperimentAuditRecord(auditTrailLog);
                experimentAuditRecords.Add(experimentAuditRecord);
            }
            return experimentAuditRecords;
        }

        /// <summary>
        /// The log must also implement IDBSerialization, because the cast result is used without a
        /// null check. Is2SaveAfterAdded follows IsValid.
        /// </summary>
        public override ZennoLin.Repositories.ExperimentAuditTrail.ExperimentAuditRecord GenerateExperimentAuditRecord(IAuditTrailLog auditTrailLog)
        {
            var experimentAuditRecord = new ZennoLin.Repositories.ExperimentAuditTrail.ExperimentAuditRecord(auditTrailLog.UserID, (int)auditTrailLog.OperateID)
            {
                UtcTimestamp = auditTrailLog.OperateDate.ToUniversalTime(),
                Is2SaveAfterAdded = auditTrailLog.IsValid
            };
            var iDBSerialization = auditTrailLog as IDBSerialization;

            // Both merge ids come from the same map, so equal strings always get equal ids. For
            // example, if the serialized index is new and gets 1 and the first Index entry is new
            // and gets 2, a later log with the same strings also gets 1 and 2.
            var singleMergeStr = iDBSerialization.Serialize_Index();
            var multipleMergeValue = auditTrailLog.Index.Count > 0 ? auditTrailLog.Index[0] : string.Empty;
            experimentAuditRecord.SingleMergeId = m_mergeIDManage.GetInt(singleMergeStr);
            experimentAuditRecord.MultipleMergeId = m_mergeIDManage.GetInt(multipleMergeValue);
            experimentAuditRecord.CommonData = iDBSerialization.Serialize_RecordKey();
            experimentAuditRecord.OldValue = iDBSerialization.Serialize_OldValue();
            experimentAuditRecord.NewValue = iDBSerialization.Serialize_NewValue();

            return experimentAuditRecord;
        }

        /// <summary>
        /// Opens a new history repository for each call and disposes it when the write is done.
        /// </summary>
        internal void AddSystemAuditTrailLog(IAuditTrailLog auditTrailLog)
        {
            var systemAuditRecord = GenerateSystemAuditRecord(auditTrailLog);
            using (var systemhHistoryRepository = RepositoryFactory.CreateSystemAuditHistoryRepository())
            {
                systemhHistoryRepository.AddRecord(systemAuditRecord);
            }
        }
        /// <summary>
        /// All records are built first and written with one AddRecords call on one repository.
        /// </summary>
        internal void AddSystemAuditTrailLog(List<IAuditTrailLog> auditTrailLogList)
        {
            var systemAuditRecords = new List<ZennoLin.Repositories.SystemAuditTrail.SystemAuditRecord>();
            ZennoLin.Repositories.SystemAuditTrail.SystemAuditRecord systemAuditRecord = null;
            foreach (var auditTrailLog in auditTrailLogList)
            {
                systemAuditRecord = GenerateSystemAuditRecord(auditTrailLog);
                systemAuditRecords.Add(systemAuditRecord);
            }

            using (var systemhHistoryRepository = RepositoryFactory.CreateSystemAuditHistoryRepository())
            {
                systemhHistoryRepository.AddRecords(systemAuditRecords);
            }
        }

        /// <summary>
        /// Same fields as an experiment record, but without merge ids or Is2SaveAfterAdded.
        /// </summary>
        internal ZennoLin.Repositories.SystemAuditTrail.SystemAuditRecord GenerateSystemAuditRecord(IAuditTrailLog auditTrailLog)
        {
            var systemAuditRecord = new ZennoLin.Repositories.SystemAuditTrail.SystemAuditRecord(auditTrailLog.UserID, (int)auditTrailLog.OperateID)
            {
                UtcTimestamp = auditTrailLog.OperateDate.ToUniversalTime()
            };
            var iDBSerialization = auditTrailLog as IDBSerialization;
            systemAuditRecord.CommonData = iDBSerialization.Serialize_RecordKey();
            systemAuditRecord.OldValue = iDBSerialization.Serialize_OldValue();
            systemAuditRecord.NewValue = iDBSerialization.Serialize_NewValue();

            return systemAuditRecord;
        }

    }

    /// <summary>
    /// Marker queued by OnSaveExperiment. The worker removes it from the queue and saves audit
    /// records after writing the logs queued before it.
    /// </summary>
    class SaveExperimentEvent:DALVEVIK_AuditTrailLogBase
    {
    }
    /// <summary>
    /// Marker queued by OnCloseExperiment. Its flag decides whether logs after the last save are
    /// written or dropped.
    /// </summary>
    class CloseExperimentEvent : DALVEVIK_AuditTrailLogBase
    {
        public CloseExperimentEvent(bool keepUnsavedAuditTrailLog)
        {
            KeepUnsavedAuditTrailLog = keepUnsavedAuditTrailLog;
        }
        public bool KeepUnsavedAuditTrailLog { get; private set; }
    }
}
