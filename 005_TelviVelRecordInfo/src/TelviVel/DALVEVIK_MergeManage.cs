/*
 * Collects audit trail logs, holds back those not yet valid, and collapses redundant entries
 * before handing logs back. Each added log goes into the invalid list and, by its operation ID,
 * into two lookup tables. One table groups repeats of a self-mergeable operation on the same
 * serialized index. The other groups a master operation from m_multiMergeArray with its slave
 * operations on the same first index name. Merge moves valid logs across, flags superseded entries
 * through IsDelete in both tables, returns the unflagged valid logs, then rebuilds the tables from
 * whatever is still invalid. GenerateDBMergePolicy turns the same rule tables into integer IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZennoLin.Repositories.ExperimentAuditTrail;
using ZenmeTia;

namespace TelviVel
{
    /// <summary>
    /// Keeps the log lists and both lookup tables as instance state, so one instance builds up logs
    /// across AddAuditTrailLog calls until Merge or ClearAll. No member takes a lock.
    /// </summary>
    internal class DALVEVIK_MergeManage
    {
        #region Member

        /// <summary>
        /// Every added log enters here first. It stays until Merge finds IsValid true, Save moves
        /// it, or ClearAll drops it. Logs left here are re-indexed after each Merge, so they take
        /// part in the next one.
        /// </summary>
        internal List<DALVEVIK_AuditTrailLogBase> m_invalidAuditTrailLogList = new List<DALVEVIK_AuditTrailLogBase>();

        /// <summary>
        /// Holds logs that passed the IsValid check or were moved by Save. It lasts only until the
        /// end of Merge, which returns the unflagged ones and empties it.
        /// </summary>
        internal List<DALVEVIK_AuditTrailLogBase> m_validAuditTrailLogList = new List<DALVEVIK_AuditTrailLogBase>();

        /// <summary>
        /// Each row is a {master, slave} pair: when a master log is the last entry for an object,
        /// earlier slave entries for that object are dropped. A slave ID may sit under several
        /// masters, e.g. Experiment_Worksheet_Item_ChangeBounds under the plot, population
        /// hierarchy and statistics deletes, so one log can be grouped more than once.
        /// </summary>
        private EnumOperateID[,] m_multiMergeArray = new EnumOperateID[,]{
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_ModifySampleID},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_ModifyRemarks},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_SetChannelUsed},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_SetChannelName},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_SetChannelLable},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_ImportFCSToTube},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_UsedRecordEventCount},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_RecordEventCount},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_RecordGate},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_UsedRecordTime},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_RecordTime},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_UsedRecordVolume},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_RecordVolume},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_AddCustomSignal},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_DeleteCustomSignal},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_ModifyCustomSignalName},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_ModifyCustomSignalFormula},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_SetGain},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_SetThreshold},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_SetTrigger},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_SetWidthChannel},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_SetCompensationH},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_Run},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_Record},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_Append},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_UseCompensation},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_SetAutofluorenscenceH},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_SetAHCompSync},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_SetCompensationA},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_SetAutofluorenscenceA},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_ModifyChannelList},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_ModifyCustomProperty},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Statistics_ModifyHeaderSettings},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Statistics_ModifyExpressionSettings},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Statistics_ModifyComment},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Statistics_ModifyACInfoSettings},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Statistics_ModifyColumnSettings},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Statistics_ModifyPopulationSettings},
            {EnumOperateID.Experiment_Tube_Delete,EnumOperateID.Experiment_Tube_SetSignalType},

            {EnumOperateID.Experiment_Gate_Delete,EnumOperateID.Experiment_Gate_EditColor},
            {EnumOperateID.Experiment_Gate_Delete,EnumOperateID.Experiment_Gate_ModifyGraph},
            {EnumOperateID.Experiment_Gate_Delete,EnumOperateID.Experiment_Gate_SetAutoRecalculateAutoGateFlag},
            {EnumOperateID.Experiment_Gate_Delete,EnumOperateID.Experiment_Gate_SetAutoGateExtent},
            {EnumOperateID.Experiment_Gate_Delete,EnumOperateID.Experiment_Gate_SetAutoGateMovement},
            {EnumOperateID.Experiment_Gate_Delete,EnumOperateID.Experiment_Gate_SetGateVisible},
            {EnumOperateID.Experiment_Gate_Delete,EnumOperateID.Experiment_Gate_BringToFrontBack},
            {EnumOperateID.Experiment_Gate_DeleteNegativeGate,EnumOperateID.Experiment_Gate_EditColor},
            {EnumOperateID.Experiment_Gate_DeleteNegativeGate,EnumOperateID.Experiment_Gate_ModifyGraph},

            {EnumOperateID.Experiment_Plot_Delete,EnumOperateID.Experiment_Plot_ChangeXAxisParameter},
            {EnumOperateID.Experiment_Plot_Delete,EnumOperateID.Experiment_Plot_ChangeYAxisParameter},
            {EnumOperateID.Experiment_Plot_Delete,EnumOperateID.Experiment_Plot_ChangeXAxisRange},
            {EnumOperateID.Experiment_Plot_Delete,EnumOperateID.Experiment_Plot_ChangeYAxisRange},
            {EnumOperateID.Experiment_Plot_Delete,EnumOperateID.Experiment_Plot_ChangeXAxisType},
            {EnumOperateID.Experiment_Plot_Delete,EnumOperateID.Experiment_Plot_ChangeYAxisType},
            {EnumOperateID.Experiment_Plot_Delete,EnumOperateID.Experiment_Plot_ChangeXAxisAlpha},
            {EnumOperateID.Experiment_Plot_Delete,EnumOperateID.Experiment_Plot_ChangeYAxisAlpha},
            {EnumOperateID.Experiment_Plot_Delete,EnumOperateID.Experiment_Plot_XAxisFix},
            {EnumOperateID.Experiment_Plot_Delete,EnumOperateID.Experiment_Plot_YAxisFix},
            {EnumOperateID.Experiment_Plot_Delete,EnumOperateID.Experiment_Plot_ShowGate},
            {EnumOperateID.Experiment_Plot_Delete,EnumOperateID.Experiment_Plot_SetSample},

            {EnumOperateID.Experiment_Plot_Delete,EnumOperateID.Experiment_Plot_ChangeBasicInfo},
            {EnumOperateID.Experiment_Plot_Delete,EnumOperateID.Experiment_Worksheet_Item_ChangeBounds},
            {EnumOperateID.Experiment_Plot_Delete,EnumOperateID.Experiment_Plot_ChangePlotType},


            {EnumOperateID.Experiment_PopulationHierarchy_Delete,EnumOperateID.Experiment_PopulationHierarchy_ChangeSample},
            {EnumOperateID.Experiment_PopulationHierarchy_Delete,EnumOperateID.Experiment_Worksheet_Item_ChangeBounds},

            {EnumOperateID.Experiment_Statistics_Delete,EnumOperateID.Experiment_Statistics_ChangeSample},
            {EnumOperateID.Experiment_Statistics_Delete,EnumOperateID.Experiment_Worksheet_Item_ChangeBounds},


            {EnumOperateID.Experiment_Plate_Delete,EnumOperateID.Experiment_Plate_ModifyPlateType},
            {EnumOperateID.Experiment_Plate_Delete,EnumOperateID.Experiment_Plate_ModifySamplingSequence},
            {EnumOperateID.Experiment_Plate_Delete,EnumOperateID.Experiment_Plate_ModifyWellType},
            {EnumOperateID.Experiment_Plate_Delete,EnumOperateID.Experiment_Plate_SetWellsNamingRules},
            {EnumOperateID.Experiment_Plate_Delete,EnumOperateID.Experiment_Plate_SetWellsMix},
            {EnumOperateID.Experiment_Plate_Delete,EnumOperateID.Experiment_Plate_SetWellsBackflush},
            {EnumOperateID.Experiment_Plate_Delete,EnumOperateID.Experiment_Plate_SetWellsGroup},

            {EnumOperateID.Experiment_HeatMap_Delete,EnumOperateID.Experiment_HeatMap_ModifyShowName},
            {EnumOperateID.Experiment_HeatMap_Delete,EnumOperateID.Experiment_HeatMap_ModifyColorMode},
            {EnumOperateID.Experiment_HeatMap_Delete,EnumOperateID.Experiment_HeatMap_ModifyDataSource},
            {EnumOperateID.Experiment_HeatMap_Delete,EnumOperateID.Experiment_HeatMap_ModifyParameterCount},
            {EnumOperateID.Experiment_HeatMap_Delete,EnumOperateID.Experiment_HeatMap_ModifyParameterSettings},
            {EnumOperateID.Experiment_HeatMap_Delete,EnumOperateID.Experiment_HeatMap_ModifyCellType},
            {EnumOperateID.Experiment_HeatMap_Delete,EnumOperateID.Experiment_HeatMap_ModifyBaseColor},
            {EnumOperateID.Experiment_HeatMap_Delete,EnumOperateID.Experiment_HeatMap_ModifyColorBands},
            {EnumOperateID.Experiment_HeatMap_Delete,EnumOperateID.Experiment_HeatMap_ModifyValueMode},
            {EnumOperateID.Experiment_HeatMap_Delete,EnumOperateID.Experiment_HeatMap_ModifyScaleValues},
            {EnumOperateID.Experiment_HeatMap_Delete,EnumOperateID.Experiment_HeatMap_ModifyCellType2},
            {EnumOperateID.Experiment_HeatMap_Delete,EnumOperateID.Experiment_HeatMap_ModifyBaseColor2},
            {EnumOperateID.Experiment_HeatMap_Delete,EnumOperateID.Experiment_HeatMap_ModifyColorBands2},
            {EnumOperateID.Experiment_HeatMap_Delete,EnumOperateID.Experiment_HeatMap_ModifyValueMode2},
            {EnumOperateID.Experiment_HeatMap_Delete,EnumOperateID.Experiment_HeatMap_ModifyScaleValues2},
            {EnumOperateID.Experiment_HeatMap_Delete,EnumOperateID.Experiment_HeatMap_Refresh},


            {EnumOperateID.System_DeletePlateType,EnumOperateID.System_ModifyPlateType},
            {EnumOperateID.System_DeletePlateType,EnumOperateID.System_CalibratePlate}
        };

        /// <summary>
        /// Built from m_multiMergeArray in the constructor and maps each master ID to its slave
        /// IDs. Both the master-slave indexing and GenerateDBMergePolicy read it, so it has to be
        /// filled before any log is added.
        /// </summary>
        internal OneKeyMultiValueDictionary<EnumOperateID, EnumOperateID> m_multiMergeMap = new OneKeyMultiValueDictionary<EnumOperateID, EnumOperateID>();

        /// <summary>
        /// 主从操作计入字典
        /// Major：操作ID
        /// Minor：对象的Index的第一个索引名
        /// Value：List先加入的是从操作项，最后加入的是主操作项
        /// </summary>
        internal TowKeyMultiValueDictionary<EnumOperateID, string, DALVEVIK_AuditTrailLogBase> m_masterSlaveDictionary = new TowKeyMultiValueDictionary<EnumOperateID, string, DALVEVIK_AuditTrailLogBase>();

        /// <summary>
        /// 单次操作合并字典:
        /// true：同一次操作可以合并，且需要比较值
        /// false：同一次操作可以合并，不需要比克制
        /// </summary>
        internal Dictionary<EnumOperateID, Boolean> m_selfMergeDictionary = new Dictionary<EnumOperateID, Boolean>{
            { EnumOperateID.Experiment_Tube_ModifySampleID,true},
            { EnumOperateID.Experiment_Tube_ModifyRemarks,true},
            { EnumOperateID.Experiment_Tube_SetChannelUsed,true},
            { EnumOperateID.Experiment_Tube_SetChannelName,true},
            { EnumOperateID.Experiment_Tube_SetChannelLable,true},
            { EnumOperateID.Experiment_Tube_ImportFCSToTube,false},
            { EnumOperateID.Experiment_Tube_UsedRecordEventCount,true},
            { EnumOperateID.Experiment_Tube_RecordEventCount,true},
            { EnumOperateID.Experiment_Tube_RecordGate,true},
            { EnumOperateID.Experiment_Tube_UsedRecordTime,true},
            { EnumOperateID.Experiment_Tube_RecordTime,true},
            { EnumOperateID.Experiment_Tube_UsedRecordVolume,true},
            { EnumOperateID.Experiment_Tube_RecordVolume,true},
            { EnumOperateID.Experiment_Tube_SetGain,true},
            { EnumOperateID.Experiment_Tube_SetThreshold,true},
            { EnumOperateID.Experiment_Tube_SetTrigger,true},
            { EnumOperateID.Experiment_Tube_SetWidthChannel,true},
            { EnumOperateID.Experiment_Tube_SetCompensationH,true},
            { EnumOperateID.Experiment_Tube_UseCompensation,true},
            { EnumOperateID.Experiment_Tube_SetAutofluorenscenceH,true},
            { EnumOperateID.Experiment_Tube_SetAHCompSync,true},
            { EnumOperateID.Experiment_Tube_SetCompensationA,true},
            { EnumOperateID.Experiment_Tube_SetAutofluorenscenceA,true},
            { EnumOperateID.Experiment_Tube_ModifyChannelList,true},
            { EnumOperateID.Experiment_Tube_ModifyCustomProperty,false},
            { EnumOperateID.Experiment_Tube_SetSignalType,true},
            { EnumOperateID.Experiment_Gate_EditName,true},
            { EnumOperateID.Experiment_Gate_EditColor,true},
            { EnumOperateID.Experiment_Gate_ModifyAllEventsColor,true},
            { EnumOperateID.Experiment_Gate_ModifyGraph,true},
            { EnumOperateID.Experiment_Gate_SetAutoRecalculateAutoGateFlag,true},
            { EnumOperateID.Experiment_Gate_SetAutoGateExtent,true},
            { EnumOperateID.Experiment_Gate_SetAutoGateMovement,true},
            { EnumOperateID.Experiment_Gate_SetGateVisible,true},
            { EnumOperateID.Experiment_Gate_BringToFrontBack,true},
            { EnumOperateID.Experiment_Plot_ChangeXAxisParameter,true},
            { EnumOperateID.Experiment_Plot_ChangeYAxisParameter,true},
            { EnumOperateID.Experiment_Plot_ChangeXAxisRange,true},
            { EnumOperateID.Experiment_Plot_ChangeYAxisRange,true},
            { EnumOperateID.Experiment_Plot_ChangeXAxisType,true},
            { EnumOperateID.Experiment_Plot_ChangeYAxisType,true},
            { EnumOperateID.Experiment_Plot_ChangeXAxisAlpha,true},
            { EnumOperateID.Experiment_Plot_ChangeYAxisAlpha,true},
            { EnumOperateID.Experiment_Plot_XAxisFix,true},
            { EnumOperateID.Experiment_Plot_YAxisFix,true},
            { EnumOperateID.Experiment_Plot_ShowGate,true},
            { EnumOperateID.Experiment_Plot_SetSample,true},
            { EnumOperateID.Experiment_Plot_ChangeBasicInfo,true},
            { EnumOperateID.Experiment_Plot_ChangePlotType,true},
            { EnumOperateID.Experiment_Save,false},
            { EnumOperateID.Experiment_SaveCompensation,false},
            { EnumOperateID.Experiment_PopulationHierarchy_ChangeSample,true},
            { EnumOperateID.Experiment_Statistics_ModifyHeaderSettings,true},
            { EnumOperateID.Experiment_Statistics_ModifyExpressionSettings,true},
            { EnumOperateID.Experiment_Statistics_ModifyComment,true},
            { EnumOperateID.Experiment_Statistics_ModifyACInfoSettings,true},
            { EnumOperateID.Experiment_Statistics_ModifyColumnSettings,true},
            { EnumOperateID.Experiment_Statistics_ModifyPopulationSettings,true},
            { EnumOperateID.Experiment_Statistics_ChangeSample,true},
            { EnumOperateID.Experiment_Plate_ModifyPlateType,true},
            { EnumOperateID.Experiment_Plate_ModifySamplingSequence,true},
            { EnumOperateID.Experiment_Plate_ModifyWellType,true},
            { EnumOperateID.Experiment_Plate_SetWellsNamingRules,true},
            { EnumOperateID.Experiment_Plate_SetWellsMix,true},
            { EnumOperateID.Experiment_Plate_SetWellsBackflush,true},
            { EnumOperateID.Experiment_Plate_SetWellsGroup,true},
            { EnumOperateID.Experiment_HeatMap_ModifyName,true},
            { EnumOperateID.Experiment_HeatMap_ModifyColorMode,true},
            { EnumOperateID.Experiment_HeatMap_ModifyShowName,true},
            { EnumOperateID.Experiment_HeatMap_ModifyDataSource,true},
            { EnumOperateID.Experiment_HeatMap_ModifyParameterCount,true},
            { EnumOperateID.Experiment_HeatMap_ModifyParameterSettings,true},
            { EnumOperateID.Experiment_HeatMap_ModifyCellType,true},
            { EnumOperateID.Experiment_HeatMap_ModifyBaseColor,true},
            { EnumOperateID.Experiment_HeatMap_ModifyColorBands,true},
            { EnumOperateID.Experiment_HeatMap_ModifyValueMode,true},
            { EnumOperateID.Experiment_HeatMap_ModifyScaleValues,true},
            { EnumOperateID.Experiment_HeatMap_ModifyCellType2,true},
            { EnumOperateID.Experiment_HeatMap_ModifyBaseColor2,true},
            { EnumOperateID.Experiment_HeatMap_ModifyColorBands2,true},
            { EnumOperateID.Experiment_HeatMap_ModifyValueMode2,true},
            { EnumOperateID.Experiment_HeatMap_ModifyScaleValues2,true},
            { EnumOperateID.Experiment_HeatMap_Refresh,false},
            { EnumOperateID.System_CalibratePlate,false},
            { EnumOperateID.System_ModifyPlateType,false},
            { EnumOperateID.Experiment_Worksheet_ChangePageSetup,true},
            { EnumOperateID.Experiment_Worksheet_Item_ChangeBounds,true}
        };
        /// <summary>
        /// 单项操作记录
        /// Major：操作ID
        /// Minor：对象的Index的第一个索引名,即Tube、Plot、Gate的索引名
        /// </summary>
        internal TowKeyMultiValueDictionary<EnumOperateID, String, DALVEVIK_AuditTrailLogBase> m_operateKeyDictionary = new TowKeyMultiValueDictionary<EnumOperateID, string, DALVEVIK_AuditTrailLogBase>();
        #endregion

        #region Method

        public DALVEVIK_MergeManage()
        {
            // Runs after the field initializers, so the pair array already exists when the map is
            // filled from it.
            GenerateMultiMergeMap();
        }

        /// <summary>
        /// 添日志对象
        /// </summary>
        /// <param name="log"></param>
        public void AddAuditTrailLog(IAuditTrailLog log)
        {
            DALVEVIK_AuditTrailLogBase logitem = log as DALVEVIK_AuditTrailLogBase;
            // Each log starts in the invalid list and is indexed into both lookup tables at once.
            // Merge decides later which logs are valid. A log that is not a
            // DALVEVIK_AuditTrailLogBase becomes null here and fails when it is indexed.
            m_invalidAuditTrailLogList.Add(logitem);
            // Only operation IDs listed in m_selfMergeDictionary are actually stored by this call;
            // any other log is not entered into this table.
            AddAuditTrailLogToOperateKeyDictionary(logitem);
            // Stored only if the ID is a master or a slave in m_multiMergeMap, and possibly under
            // more than one master.
            AddAuditTrailLogToMasterSlaveDictionary(logitem);
        }

        /// <summary>
        /// 添日志对象
        /// </summary>
        /// <param name="log"></param>
        public void AddAuditTrailLog(List<IAuditTrailLog> logList)
        {
            // Logs are added in list order, and that order decides which entry counts as first and
            // which as last when Merge collapses a group.
            foreach (IAuditTrailLog item in logList)
            {
                AddAuditTrailLog(item);
            }
        }

        /// <summary>
        /// 合并审计综合对象列表
        /// </summary>
        /// <returns></returns>
        public List<IAuditTrailLog> Merge()
        {
            // Order matters: this step fixes which logs can be returned. The two passes below work
            // on the lookup tables, which hold both valid and still-invalid logs, so an invalid
            // log can still supersede a valid one or be flagged itself.
            MoveValidLogFromInvalidListToValidList();

            // Runs before the master-slave pass. A log flagged here keeps IsDelete and is not
            // returned, even if the master-slave pass leaves it alone.
            MergeSingleOperate();

            MergeMultiOperate();

            List<IAuditTrailLog> outList = new List<IAuditTrailLog>();

            // Only valid logs left unflagged by both passes are returned, in the order they
            // reached the valid list.
            outList.AddRange(m_validAuditTrailLogList.FindAll(item => !item.IsDelete));

            // Empties the valid list and rebuilds both tables from the logs still invalid. outList
            // is a separate list, so clearing does not empty what is returned.
            ClearValidAuditTrail();

            return outList;
        }

        /// <summary>
        /// 移数据正确的实休对象从无效列表到有效列表
        /// </summary>
        private void MoveValidLogFromInvalidListToValidList()
        {
            // Loops over a copy, because removing from m_invalidAuditTrailLogList while
            // enumerating it would throw InvalidOperationException.
            List<DALVEVIK_AuditTrailLogBase> tempList = new List<DALVEVIK_AuditTrailLogBase>();

            tempList.AddRange(m_invalidAuditTrailLogList);

            foreach (DALVEVIK_AuditTrailLogBase item in tempList)
            {
                // Valid logs keep their relative order in the valid list. Remove drops the first
                // equal element, which is this item unless the same log was added twice.
                if (item.IsValid)
                {
                    //移到有效日志列表
                    m_validAuditTrailLogList.Add(item);

                    //从无效列表移除
                    m_invalidAuditTrailLogList.Remove(item);

                }
            }
        }

        /// <summary>
        /// Appends each log's description followed by CRLF, so two logs give "d1\r\nd2\r\n" and an
        /// empty list gives an empty string.
        /// </summary>
        private string GetAuditLogsMessage(List<DALVEVIK_AuditTrailLogBase> logList)
        {
            string message = String.Empty;
            foreach (DALVEVIK_AuditTrailLogBase item in logList)
            {
                message += item.GetDescriptionString();
                message += "\r\n";
            }
            return message;
        }

        /// <summary>
        /// Moves every pending log to the valid list without checking IsValid. Both lookup tables
        /// are left untouched, so those logs are already indexed for the next Merge.
        /// </summary>
        public void Save()
        {
            m_validAuditTrailLogList.AddRange(m_invalidAuditTrailLogList);
            m_invalidAuditTrailLogList.Clear();
        }

        /// <summary>
        /// Also called at the end of Merge. Afterwards only the invalid list holds logs, and the
        /// tables contain just those logs.
        /// </summary>
        public void ClearValidAuditTrail()
        {
            m_validAuditTrailLogList.Clear();
            m_masterSlaveDictionary.Clear();
            m_operateKeyDictionary.Clear();
            // Re-indexing the still-invalid logs keeps them eligible for grouping with logs added
            // later.
            AddAuditTrailLogToOperateKeyDictionary(this.m_invalidAuditTrailLogList);
            AddAuditTrailLogToMasterSlaveDictionary(this.m_invalidAuditTrailLogList);
        }

        /// <summary>
        /// Drops every log and every index entry and rebuilds nothing, unlike ClearValidAuditTrail;
        /// the rule tables and m_multiMergeMap stay as built.
        /// </summary>
        public void ClearAll()
        {
            m_invalidAuditTrailLogList.Clear();
            m_validAuditTrailLogList.Clear();
            m_masterSlaveDictionary.Clear();
            m_operateKeyDictionary.Clear();
        }


        /// <summary>
        /// Counts both pending and valid logs, including flagged ones that have not been cleared
        /// yet.
        /// </summary>
        public int AuditTrailCount
        {
            get
            {
                return this.m_invalidAuditTrailLogList.Count + this.m_validAuditTrailLogList.Count;
            }

        }

        /// <summary>
        /// 生成DB合并规则
        /// </summary>
        public AuditRecordsMergePolicy GenerateDBMergePolicy()
        {
            // Converts the in-memory rules into integer operation IDs and passes them to
            // AuditRecordsMergePolicy: mergeable first, then comparable, then the master-to-slaves
            // map. It reads only the rule tables, never the logs.
            List<Int32> mergeable = new List<int>();
            List<Int32> comparable = new List<int>();

            //可合并，不比较值
            foreach (KeyValuePair<EnumOperateID, Boolean> item in this.m_selfMergeDictionary)
            {
                // A true flag means repeats are merged and then dropped if old and new values
                // match, so the ID goes to comparable; false goes to mergeable. E.g.
                // Experiment_Tube_SetGain lands in comparable and Experiment_Save in mergeable.
                if (item.Value)
                {
                    comparable.Add((Int32)item.Key);
                }
                else
                {
                    mergeable.Add((Int32)item.Key);
                }
            }

            //可完全比较合并
            Dictionary<Int32, IReadOnlyList<Int32>> multiMergeable = new Dictionary<Int32, IReadOnlyList<Int32>>();

            // Each master in m_multiMergeMap becomes one entry whose list holds its slave IDs, in
            // the order GetValues returns them.
            foreach (EnumOperateID majorKey in this.m_multiMergeMap.Keys)
            {
                List<EnumOperateID> valueList = this.m_multiMergeMap.GetValues(majorKey);
                List<Int32> value = new List<int>();
                foreach (EnumOperateID item in valueList)
                {
                    value.Add((Int32)item);
                }
                // Indexer assignment overwrites instead of throwing if the same master key comes
                // up twice.
                multiMergeable[(Int32)majorKey] = value;
            }

            return new AuditRecordsMergePolicy(mergeable,comparable, multiMergeable);
        }

        /// <summary>
        /// The row count is Length / 2 because Length of a two-dimensional array counts every
        /// element: an array of 3 pairs has Length 6, which gives rows 0 to 2.
        /// </summary>
        private void GenerateMultiMergeMap()
        {
            for (int i = 0; i < (this.m_multiMergeArray.Length)/2; i++)
            {
                // Column 0 holds the master and column 1 the slave.
                this.m_multiMergeMap.Add(this.m_multiMergeArray[i,0], this.m_multiMergeArray[i, 1]);
            }
        }

        /// <summary>
        /// 初始化主从操作记录表
        /// </summary>
        /// <param name="logList"></param>
        private void InitializeMasterSlaveDictionary(List<DALVEVIK_AuditTrailLogBase> logList)
        {
            // Replaces the master-slave table contents instead of appending to them.
            this.m_masterSlaveDictionary.Clear();
            AddAuditTrailLogToMasterSlaveDictionary(logList);
        }

        /// <summary>
        /// 添加主从日志表
        /// </summary>
        /// <param name="logList"></param>
        private void AddAuditTrailLogToMasterSlaveDictionary(List<DALVEVIK_AuditTrailLogBase> logList)
        {
            foreach (DALVEVIK_AuditTrailLogBase item in logList)
            {
                AddAuditTrailLogToMasterSlaveDictionary(item);
            }
        }

        /// <summary>
        /// 添加主从日志表
        /// </summary>
        /// <param name="log"></param>
        private void AddAuditTrailLogToMasterSlaveDictionary(DALVEVIK_AuditTrailLogBase log)
        {
            // The flag is reset for each master, so one log is added once under every master whose
            // own ID or slave list matches it.
            Boolean isContain = false;
            foreach (EnumOperateID majorKey in this.m_multiMergeMap.Keys)
            {
                isContain = false;
                // A master log is stored in its own group. MergeMultiOperate depends on this to
                // see the master as the group's last entry.
                if(log.OperateID == majorKey)
                {
                    isContain = true;
                }
                else if(this.m_multiMergeMap.GetValues(majorKey).Contains(log.OperateID))
                {
                    isContain = true;
                }
            
                if (isContain)
                {
                    // Groups by Index[0] only, so logs whose Index differs beyond the first
                    // element share a group. A log with an empty Index falls into the group keyed
                    // by the empty string.
                    String minorKey = String.Empty;
                    if (log.Index.Count > 0)
                    {
                        minorKey = log.Index[0];
                    }
                   
                    // Appended, so each group's list keeps add order.
                    this.m_masterSlaveDictionary.Add(majorKey, minorKey, log);
                }
            }

        }

        /// <summary>
        /// 合并多操作项
        /// 主操作项能合并从操作相
        /// </summary>
        internal void MergeMultiOperate()
        {
            // Loops over copies of the keys, since MajorKeys and GetMinorKeys return new lists.
            // The loop only sets IsDelete, so the table itself is not changed while it runs.
            foreach (EnumOperateID majorKey in this.m_masterSlaveDictionary.MajorKeys)
            {
                foreach (String minorKey in this.m_masterSlaveDictionary.GetMinorKeys(majorKey))
                {
                    List<DALVEVIK_AuditTrailLogBase> valueList = this.m_masterSlaveDictionary.GetValues(majorKey, minorKey);
                    int count = valueList.Count;
                    // Acts only when the latest entry for the object is the master. For tube key
                    // "T1" with SetGain, ModifyRemarks, Experiment_Tube_Delete in that order,
                    // SetGain and ModifyRemarks get flagged. A SetGain after the delete would
                    // leave nothing flagged. A group exists only after an Add, so count is at
                    // least 1. The master's own IsDelete is not checked.
                    if (valueList[count - 1].OperateID == majorKey)
                    {
                        for (int i = 0; i < count - 1; i++)
                        {
                            // Earlier entries with the master ID itself are kept; only slave
                            // entries before the final master are flagged.
                            if (valueList[i].OperateID != majorKey)
                            {
                                valueList[i].IsDelete = true;
                            }
                        }
                    }
                }
            }

        }


        /// <summary>
        /// 初始化单操作记录表
        /// </summary>
        /// <param name="logList"></param>
        internal void InitializeOperateKeyDictionary(List<DALVEVIK_AuditTrailLogBase> logList)
        {
            // Replaces the table contents with entries for the given list; IDs not in
            // m_selfMergeDictionary are skipped as usual.
            this.m_operateKeyDictionary.Clear();
            AddAuditTrailLogToOperateKeyDictionary(logList);
        }

        private void AddAuditTrailLogToOperateKeyDictionary(List<DALVEVIK_AuditTrailLogBase> logList)
        {
            foreach (DALVEVIK_AuditTrailLogBase item in logList)
            {
                AddAuditTrailLogToOperateKeyDictionary(item);
            }
        }

        private void AddAuditTrailLogToOperateKeyDictionary(DALVEVIK_AuditTrailLogBase log)
        {
            // The key here is the full serialized index, not Index[0], so only logs for exactly
            // the same object index are merged together.
            String minorKey = (log as IDBSerialization).Serialize_Index();

            // IDs missing from m_selfMergeDictionary are never stored here, so MergeSingleOperate
            // never touches them.
            if (IsCanMergeSelf(log.OperateID))
            {
                this.m_operateKeyDictionary.Add(log.OperateID, minorKey, log);
            }
        }

        /// <summary>
        /// Whether the ID is present is all that decides mergeability; the true/false value matters
        /// only to IsCompareValue.
        /// </summary>
        private bool IsCanMergeSelf(EnumOperateID id)
        {
            if (this.m_selfMergeDictionary.Keys.Contains(id))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the ID is listed and its flag is true. The Contains check before
        /// the indexer makes an unlisted ID give false instead of a KeyNotFoundException.
        /// </summary>
        private bool IsCompareValue(EnumOperateID id)
        {
            if (this.m_selfMergeDictionary.Keys.Contains(id)
                && this.m_selfMergeDictionary[id])
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 合并一次操作中的多次操作记录
        /// </summary>
        internal void MergeSingleOperate()
        {
            // In each group the last log takes the group's first OldValue, so it spans the whole
            // run of changes, and all earlier logs are flagged. E.g. three SetGain logs on one
            // tube, 10→20, 20→30, 30→10, leave one log with old value 10 and new value 10. If its
            // serialized values then match, it is flagged as well.
            String oldValueString, newValueString;
            foreach (EnumOperateID majorKey in this.m_operateKeyDictionary.MajorKeys)
            {
                foreach (String minorKey in this.m_operateKeyDictionary.GetMinorKeys(majorKey))
                {

                    List<DALVEVIK_AuditTrailLogBase> logList = this.m_operateKeyDictionary.GetValues(majorKey, minorKey);
                    int count = logList.Count;
                    // A single log is left as it is, even when its old and new values are equal;
                    // the value check runs only after a real merge.
                    if (count > 1)
                    {
                        // Copied before the flags are set and before the comparison, so the
                        // comparison below sees the last log carrying the group's first OldValue.
                        logList[count - 1].OldValue = logList[0].OldValue;
                        // All entries except the last are flagged, so at most one log per group
                        // survives this pass.
                        for (int i = 0; i < count - 1; i++)
                        {
                            logList[i].IsDelete = true;
                        }

                        //至少剩余一个
                        if (IsCompareValue(logList[count - 1].OperateID))
                        {
                            // The check uses the surviving log's own ID, which equals majorKey
                            // because groups are keyed by operation ID.
                            IDBSerialization log = logList[count - 1] as IDBSerialization;
                            oldValueString = log.Serialize_OldValue();
                            newValueString = log.Serialize_NewValue();
                            // Ordinal comparison of the serialized strings, so values count as
                            // equal only when their text matches exactly, case included.
                            if (String.Equals(oldValueString, newValueString, StringComparison.Ordinal))
                            {
                                // The last log is flagged too, so a run of changes that ends where
                                // it started leaves no record for that object and operation.
                                logList[count - 1].IsDelete = true;
                            }
                        }
                    }
                }
            }
        }
        #endregion

    }

    /// <summary>
    /// 双键多值字典
    /// </summary>
    /// <typeparam name="MajorKey"></typeparam>
    /// <typeparam name="MinorKey"></typeparam>
    /// <typeparam name="Value"></typeparam>
    internal class TowKeyMultiValueDictionary<MajorKey,MinorKey,Value>
    {
        /// <summary>
        /// Each major key maps to a minor-key dictionary, and each minor key maps to its values in
        /// add order. An inner dictionary or list is created only when something is added under it,
        /// so no stored list is empty.
        /// </summary>
        private Dictionary<MajorKey, Dictionary<MinorKey, List<Value>>> m_dictionary = new Dictionary<MajorKey, Dictionary<MinorKey, List<Value>>>();

        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="majorKey"></param>
        /// <param name="minorKey"></param>
        /// <param name="value"></param>
        public void Add(MajorKey majorKey, MinorKey minorKey, Value value)
        {
            // Duplicate values are allowed: the same value added twice appears twice in its list.
            if (m_dictionary.Keys.Contains(majorKey))
            {
                Dictionary<MinorKey, List<Value>> minorDictionary = m_dictionary[majorKey];
                if (minorDictionary.Keys.Contains(minorKey))
                {
                    minorDictionary[minorKey].Add(value);
                }
                else
                {
                    List<Value> valueList = new List<Value>();
                    valueList.Add(value);
                    minorDictionary[minorKey] = valueList;
                }
            }
            else
            {
                // The first value for a new major key creates both levels at once.
                Dictionary<MinorKey, List<Value>> minorDictionary = new Dictionary<MinorKey, List<Value>>();
                List<Value> valueList = new List<Value>();
                valueList.Add(value);
                minorDictionary[minorKey] = valueList; 
                m_dictionary.Add(majorKey, minorDictionary);
            }
        }

        /// <summary>
        /// 获取主键
        /// </summary>
        public List<MajorKey> MajorKeys
        {
            get
            {
                // Returns a copy of the keys, so a caller can loop over it while Add changes the
                // dictionary without breaking the enumeration.
                return m_dictionary.Keys.ToList();
            }
        }

        /// <summary>
        /// 获取副键
        /// </summary>
        /// <param name="mainKey"></param>
        /// <returns></returns>
        public List<MinorKey> GetMinorKeys(MajorKey majorKey)
        {
            // An unknown major key gives an empty list instead of throwing; a known key gives a
            // copy of its minor keys.
            List<MinorKey> keys = new List<MinorKey>();
            if(this.m_dictionary.Keys.Contains(majorKey))
            {
                keys = m_dictionary[majorKey].Keys.ToList();
            }

            return keys;
        }

        /// <summary>
        /// 获取记录
        /// </summary>
        /// <param name="majorKey"></param>
        /// <param name="minorKey"></param>
        /// <returns></returns>
        public List<Value> GetValues(MajorKey majorKey,MinorKey minorKey)
        {
            List<Value> values = new List<Value>();
            if (m_dictionary.Keys.Contains(majorKey) && m_dictionary[majorKey].Keys.Contains(minorKey))
            {
                // Returns the stored list itself, not a copy, so changes the caller makes show up
                // in the table. A missing key pair gives a fresh empty list that is not stored.
                values = m_dictionary[majorKey][minorKey];
            }
            return values;
        }

        /// <summary>
        /// 主键的个数
        /// </summary>
        public int Count
        {
            // Counts major keys only; a major key with many minor keys still counts as one.
            get { return m_dictionary.Count;}
        }

        /// <summary>
        /// 清除记录
        /// </summary>
        public void Clear()
        {
            // Drops all inner dictionaries at once; lists handed out earlier by GetValues keep
            // their contents.
            this.m_dictionary.Clear();
        }
    }
}
