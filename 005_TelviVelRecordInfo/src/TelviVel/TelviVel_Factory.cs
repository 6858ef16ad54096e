/*
 * Maps each audit-trail operation ID to a factory that builds the matching log object, and
 * rebuilds such objects from stored audit records so they can be shown or signed. A static
 * constructor fills three lookup tables (experiment, system, user management) with generic
 * Build<T> delegates. It then picks one audit-trail manager from the application mode, and that
 * manager's OperateMode is stamped onto every log built. CreateAuditTrailLog searches the tables
 * in that order. Both interpretation methods check the record's operation ID, build a log through
 * it, load the record's stored columns into the log, and then read either its record key or its
 * display strings. An undefined or unmapped ID, a log type without IDBSerialization, or an
 * exception during loading each make them return null.
 */
using TelviVel.RecordInfo.Experiment;
using TelviVel.RecordInfo.System;
using TelviVel.RecordInfo.UserMgt;
using ZennoLin.Repositories.AuditTrailReports;
using CTG_Entities;
using CTG_Entities.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;


namespace TelviVel
{
    /// <summary>
    /// Holds no per-call state: the three tables and the manager are built once by the static
    /// constructor and only read afterwards. Any first use of a member triggers that constructor,
    /// so an unrecognized application mode makes the whole class unusable.
    /// </summary>
    public static class TelviVel_Factory
    {
        #region Properties

        /// <summary>
        /// The manager chosen in the static constructor from AppUtility.ApplicationMode, one of
        /// three concrete types. It is never null after the type has initialized, because an
        /// unrecognized mode throws instead of leaving the field unset. Build reads OperateMode
        /// from this same instance.
        /// </summary>
        public static IAuditTrailManage AuditTrailManage
        {
            get { return m_auditTrailManage; }
        }

        #endregion

        #region Method

        /// <summary>
        /// Create Audittrail Log
        /// </summary>
        /// <param name="operateID">Operation ID</param>
        /// <returns>Audittrail Log</returns>
        public static IAuditTrailLog CreateAuditTrailLog(EnumOperateID operateID)
        {
            // Tables are searched experiment first, then system, then user management; if an ID
            // were listed in two tables the first match would win and fix the EnumOperateType.
            // Example: Experiment_SaveCompensation is found in the experiment table, so it builds
            // a SaveExperiment carrying that ID and EnumOperateType.Experiment.
            if (m_experiment_dictionary.Keys.Contains(operateID))
            {
                // The stored delegate is a Build<T> instance; passing operateID back in lets one
                // log class serve several IDs, because the ID set on the object keeps them apart.
                return m_experiment_dictionary[operateID](operateID, EnumOperateType.Experiment);
            }
            else if (m_system_dictionary.Keys.Contains(operateID))
            {
                // Example: System_Option and System_QC_Setting both build ModifyOption, and only
                // the stored OperateID tells the two logs apart.
                return m_system_dictionary[operateID](operateID, EnumOperateType.System);
            }
            else if (m_usermanagement_dictionary.Keys.Contains(operateID))
            {
                // The operate type comes from which table matched, not from the log class, so
                // every entry here is stamped EnumOperateType.UserManagement.
                return m_usermanagement_dictionary[operateID](operateID, EnumOperateType.UserManagement);
            }

            // Reached for IDs that exist in EnumOperateID but appear in no table; callers must
            // handle null, and both interpret methods do so through the 'as' cast that follows
            // their call.
            return null;
        }

        /// <summary>
        /// Interpret a record in AuditTrail database to recordkey for Sign Signature.
        /// </summary>
        /// <param name="record">A record in AuditTrail database</param>
        /// <returns>Recordkey succeed, null failed</returns>
        public static IRecordKey InterpretAuditRecordToSignSignature(AuditRecord record)
        {
            // Guards the conversion below: Enum.ToObject would accept any integer and produce an
            // unnamed EnumOperateID value, so operation IDs with no named member are rejected here
            // before any table lookup.
            if (!Enum.IsDefined(typeof(EnumOperateID), record.OperationId))
            {
                return null;
            }

            // Enum.ToObject converts the raw stored ID without a checked cast, so the IsDefined
            // test above is what keeps the value meaningful. The log can still be null when the ID
            // is defined but has no table entry.
            var auditTrailLog = CreateAuditTrailLog((EnumOperateID)Enum.ToObject(typeof(EnumOperateID), record.OperationId));

            // The 'as' cast yields null both when no log was built and when the built log type
            // does not implement IDBSerialization, so one null check covers both cases.
            var serialization = auditTrailLog as IDBSerialization;

            if (serialization == null)
                return null;

            // Reading any of the three columns can throw on malformed data; every exception type
            // is caught and turned into null, so a caller cannot tell a bad record from an unknown
            // ID.
            try
            {
                // CommonData is loaded into the record key first, then the old and new value
                // columns; each call mutates the same log object in place rather than returning a
                // new one.
                serialization.Deserialize_RecordKey(record.CommonData);
                // The stored old and new value columns go into the same log; a failure in either
                // one discards everything already loaded.
                serialization.Deserialize_OldValue(record.OldValue);
                serialization.Deserialize_NewValue(record.NewValue);
            }
            catch (System.Exception)
            {
                // The partly loaded log is abandoned here and never returned, so nothing
                // half-deserialized reaches the caller.
                return null;
            }

            // Only the record key is returned. The old and new values are still read above, so a
            // record whose value columns cannot be parsed is rejected here too, not just one with
            // a bad key.
            return auditTrailLog.RecordKey;
        }

        /// <summary>
        /// Interpret AuditTrail Record.
        /// </summary>
        /// <param name="record">AuditTrail Record</param>
        /// <returns>result</returns>
        public static AuditRecordDescription InterpretAuditRecord(AuditRecord record)
        {
            // Same ID check, table lookup and three-column load as
            // InterpretAuditRecordToSignSignature; the two methods differ only in what they read
            // from the rebuilt log afterwards.
            if (!Enum.IsDefined(typeof(EnumOperateID), record.OperationId))
            {
                return null;
            }

            // Null here for a defined ID that no table maps; that case is caught by the cast and
            // check that follow.
            var auditTrailLog = CreateAuditTrailLog((EnumOperateID)Enum.ToObject(typeof(EnumOperateID), record.OperationId));

            var serialization = auditTrailLog as IDBSerialization;

            // Covers both an unmapped ID and a log type that cannot be deserialized.
            if (serialization == null)
                return null;
            // All three columns must load; any exception returns null instead of a partial
            // description.
            try
            {
                serialization.Deserialize_RecordKey(record.CommonData);
                serialization.Deserialize_OldValue(record.OldValue);
                serialization.Deserialize_NewValue(record.NewValue);
            }
            catch (System.Exception)
            {
                return null;
            }

            // Created only after all three columns have loaded, so the two string calls below run
            // against the restored log state rather than a freshly constructed default object.
            AuditRecordDescription result = new AuditRecordDescription();
            // Both strings come from the concrete log class the tables chose for this ID. Two IDs
            // sharing a class therefore rely on that class reading its stored OperateID to
            // describe them differently.
            result.OperationDescription = auditTrailLog.GetOperationString();
            result.RecordDescription = auditTrailLog.GetDescriptionString();

            // On this path the result is never null; every null return happens before it is
            // created.
            return result;
        }

        #endregion

        #region Inner Class

        /// <summary>
        /// Signature shared by every table entry. Each Build&lt;T&gt; instantiation converts to it
        /// as a method group, so one dictionary type can hold a different concrete log class for
        /// each ID.
        /// </summary>
        private delegate IAuditTrailLog BuildAuditTrailLog(EnumOperateID operateID, EnumOperateType operateType);

        #endregion

        #region Method

        /// <summary>
        /// Build Audittrail Log
        /// </summary>
        /// <param name="operateID">Operation ID</param>
        /// <param name="operateType">Operation Type</param>
        /// <returns>Audittrail Log</returns>
        static private IAuditTrailLog Build<T>(EnumOperateID operateID, EnumOperateType operateType) where T : DALVEVIK_AuditTrailLogBase, new()
        {
            // The new() constraint allows parameterless construction. The
            // DALVEVIK_AuditTrailLogBase constraint is what lets this generic code set OperateID,
            // OperateType and RecordKey directly.
            T auditTrailLog = new T();
            // ID and type come from the caller rather than from T, so a DeleteExperiment built for
            // Experiment_Delete and one built for Experiment_DeleteTemplate still record which
            // operation happened.
            auditTrailLog.OperateID = operateID;
            auditTrailLog.OperateType = operateType;
            // Build runs only when a table delegate is invoked, which happens after the static
            // constructor has assigned the manager. The new log's RecordKey must already exist
            // after construction, since it is dereferenced here.
            auditTrailLog.RecordKey.OperateMode = m_auditTrailManage.OperateMode;
            // Returned as IAuditTrailLog; callers needing deserialization cast it to
            // IDBSerialization themselves.
            return auditTrailLog;
        }

        #endregion

        #region Fields

        /// <summary>
        /// The null initializer runs before the static constructor body, which then replaces it. If
        /// the mode check throws, the field stays null, but the type can no longer be used at all.
        /// </summary>
        static private IAuditTrailManage m_auditTrailManage = null;

        #endregion

        /// <summary>
        /// Runs once, before the first access to any member of the class. The tables are filled
        /// before the manager is chosen. An exception thrown here reaches callers wrapped in
        /// TypeInitializationException, and every later use of the class fails the same way.
        /// </summary>
        static TelviVel_Factory()
        {
            #region Experiment Dictionary

            // Several IDs share a log class, such as the compensation and template variants of
            // save, delete, rename, move and export, and the X/Y axis pairs; the stored OperateID
            // keeps them distinct. A collection initializer calls Add, so a duplicate key would
            // throw during type initialization: each ID may appear once per table.
            m_experiment_dictionary = new Dictionary<EnumOperateID, BuildAuditTrailLog>()
            {
                { EnumOperateID.Experiment_New, Build<NewExperiment> },
                { EnumOperateID.Experiment_NewfromTemplate, Build<NewExperimentfromTemplate> },
                { EnumOperateID.Experiment_Open, Build<OpenExperiment> },
                { EnumOperateID.Experiment_Save, Build<SaveExperiment> },
                { EnumOperateID.Experiment_SaveAs, Build<SaveAsExperiment> },
                { EnumOperateID.Experiment_Close, Build<CloseExperiment> },
                { EnumOperateID.Experiment_NewCompensation, Build<NewExperiment> },
                { EnumOperateID.Experiment_OpenCompensation, Build<OpenExperiment> },
                { EnumOperateID.Experiment_SaveCompensation, Build<SaveExperiment> },
                { EnumOperateID.Experiment_SaveAsCompensation, Build<SaveAsExperiment> },
                { EnumOperateID.Experiment_CloseCompensation, Build<CloseExperiment> },
                { EnumOperateID.Experiment_SaveAsTemplate, Build<SaveExperimentAsTemplate> },
                { EnumOperateID.Experiment_Delete, Build<DeleteExperiment> },
                { EnumOperateID.Experiment_DeleteCompensation, Build<DeleteExperiment> },
                { EnumOperateID.Experiment_DeleteTemplate, Build<DeleteExperiment> },
                { EnumOperateID.Experiment_ImportFile, Build<ImportFile> },
                { EnumOperateID.Experiment_Rename, Build<RenameExperiment> },
                { EnumOperateID.Experiment_RenameCompensation, Build<RenameExperiment> },
                { EnumOperateID.Experiment_RenameTemplate, Build<RenameExperiment> },
                { EnumOperateID.Experiment_CompensationSetup, Build<CompensationSetup> },
                { EnumOperateID.Experiment_ChangeRetentionPeriod, Build<SetRetentionPeriod> },
                { EnumOperateID.Experiment_Move, Build<MoveExperiment> },
                { EnumOperateID.Experiment_MoveCompensation, Build<MoveExperiment> },
                { EnumOperateID.Experiment_MoveTemplate, Build<MoveExperiment> },
                { EnumOperateID.Experiment_ExportFCS, Build<ExportFCS> },
                { EnumOperateID.Experiment_ExportExperiment, Build<ExportExperiment> },
                { EnumOperateID.Experiment_ExportCompensationExperiment, Build<ExportExperiment> },
                { EnumOperateID.Experiment_ExportExperimentTemplate, Build<ExportExperiment> },
                { EnumOperateID.Experiment_UpgradeExperiment, Build<UpgradeFileIntegrity> },
                { EnumOperateID.Experiment_UpgradeCompensationExperiment, Build<UpgradeFileIntegrity> },
                { EnumOperateID.Experiment_UpgradeTemplate, Build<UpgradeFileIntegrity> },
                { EnumOperateID.Experiment_UpgradeFile, Build<UpgradeFileIntegrity> },
                { EnumOperateID.Experiment_Tube_ModifyName, Build<ModifyTubeName> },
                { EnumOperateID.Experiment_Tube_Add, Build<AddTube> },
                { EnumOperateID.Experiment_Tube_ModifySampleID, Build<ModifyTubeSampleID> },
                { EnumOperateID.Experiment_Tube_ModifyRemarks, Build<ModifyTubeRemarks> },
                { EnumOperateID.Experiment_Tube_Delete, Build<DeleteTube> },
                { EnumOperateID.Experiment_Tube_Duplicate, Build<DuplicateTube> },
                { EnumOperateID.Experiment_Tube_SetChannelUsed, Build<SetTubeChannelUsed> },
                { EnumOperateID.Experiment_Tube_SetChannelName, Build<SetTubeChannelName> },
                { EnumOperateID.Experiment_Tube_SetChannelLable, Build<SetTubeChannelLable> },
                { EnumOperateID.Experiment_Tube_ImportFCS, Build<ImportFCSFile> },
                { EnumOperateID.Experiment_Tube_ImportFCSToTube, Build<ImportFCSFile> },
                { EnumOperateID.Experiment_Tube_UsedRecordEventCount, Build<SetTubeUsedRecordCriteria> },
                { EnumOperateID.Experiment_Tube_UsedRecordTime, Build<SetTubeUsedRecordCriteria> },
                { EnumOperateID.Experiment_Tube_UsedRecordVolume, Build<SetTubeUsedRecordCriteria> },
                { EnumOperateID.Experiment_Tube_RecordEventCount, Build<SetTubeRecordCriteria> },
                { EnumOperateID.Experiment_Tube_RecordTime, Build<SetTubeRecordCriteria> },
                { EnumOperateID.Experiment_Tube_RecordVolume, Build<SetTubeRecordCriteria> },
                { EnumOperateID.Experiment_Tube_RecordGate, Build<SetTubeRecordCriteriaGate> },
                { EnumOperateID.Experiment_Tube_AddCustomSignal, Build<SetTubeCustomSignal> },
                { EnumOperateID.Experiment_Tube_DeleteCustomSignal, Build<SetTubeCustomSignal> },
                { EnumOperateID.Experiment_Tube_ModifyCustomSignalName, Build<SetTubeCustomSignal> },
                { EnumOperateID.Experiment_Tube_ModifyCustomSignalFormula, Build<SetTubeCustomSignal> },
                { EnumOperateID.Experiment_Tube_SetGain, Build<SetTubeGain> },
                { EnumOperateID.Experiment_Tube_SetThreshold, Build<SetTubeThreshold> },
                { EnumOperateID.Experiment_Tube_SetTrigger, Build<SetTubeTrigger> },
                { EnumOperateID.Experiment_Tube_SetWidthChannel, Build<SetTubeWidthChannel> },
                { EnumOperateID.Experiment_Tube_SetCompensationH, Build<SetTubeCompensation> },
                { EnumOperateID.Experiment_Tube_UseCompensation, Build<SetTubeCompensationUsed> },
                { EnumOperateID.Experiment_Tube_SetAutofluorenscenceH, Build<SetTubeAutofluorenscence> },
                { EnumOperateID.Experiment_Tube_SetCompensationA, Build<SetTubeCompensation> },
                { EnumOperateID.Experiment_Tube_SetAutofluorenscenceA, Build<SetTubeAutofluorenscence> },
                { EnumOperateID.Experiment_Tube_SetAHCompSync, Build<SetTubeAHCompSync> },
                { EnumOperateID.Experiment_Tube_Run, Build<CollectTube> },
                { EnumOperateID.Experiment_Tube_Record, Build<CollectTube> },
                { EnumOperateID.Experiment_Tube_Append, Build<CollectTube> },
                { EnumOperateID.Experiment_Tube_ModifyChannelList, Build<ModifyTubeChannelList> },
                { EnumOperateID.Experiment_Tube_ModifyCustomProperty, Build<ModifySampleCustomProperty> },
                { EnumOperateID.Experiment_Tube_SetSignalType, Build<SetTubeSignalType> },
                { EnumOperateID.Experiment_Tube_ModifyFlowRate, Build<ModifyFlowRate> },
                { EnumOperateID.Experiment_Gate_Add, Build<AddGate> },
                { EnumOperateID.Experiment_Gate_Delete, Build<DeleteGate> },
                { EnumOperateID.Experiment_Gate_AddNegativeGate, Build<AddNegativeGate> },
                { EnumOperateID.Experiment_Gate_DeleteNegativeGate, Build<DeleteNegativeGate> },
                { EnumOperateID.Experiment_Gate_EditName, Build<EditGateName> },
                { EnumOperateID.Experiment_Gate_EditColor, Build<EditGateColor> },
                { EnumOperateID.Experiment_Gate_ModifyAllEventsColor, Build<ModifiyAllEventsColor> },
                { EnumOperateID.Experiment_Gate_ModifyGraph, Build<ModifyGateGraph> },
                { EnumOperateID.Experiment_Gate_Paste, Build<PasteGate> },
                { EnumOperateID.Experiment_Gate_SetAutoRecalculateAutoGateFlag, Build<SetAutoRecalculateAutoGateFlag> },
                { EnumOperateID.Experiment_Gate_SetAutoGateExtent, Build<SetAutoGateExtent> },
                { EnumOperateID.Experiment_Gate_SetAutoGateMovement, Build<SetAutoGateMovement> },
                { EnumOperateID.Experiment_PopulationHierarchy_Add, Build<AddPopulationHierarchy> },
                { EnumOperateID.Experiment_PopulationHierarchy_Delete, Build<DeletePopulationHierarchy> },
                { EnumOperateID.Experiment_PopulationHierarchy_ChangeSample, Build<ChangePopulationHierarchySample> },
                { EnumOperateID.Experiment_Gate_SetGateVisible, Build<SetGateVisible> },
                { EnumOperateID.Experiment_Gate_BringToFrontBack, Build<BringGateToFrontBack> },
                { EnumOperateID.Experiment_ElectronicSignature_Sign, Build<SignSignature>},
                { EnumOperateID.Experiment_ElectronicSignature_Unsign, Build<UnsignSignature>},
                { EnumOperateID.Experiment_Plot_Add, Build<AddPlot> },
                { EnumOperateID.Experiment_Plot_Delete, Build<DeletePlot> },
                { EnumOperateID.Experiment_Plot_ChangeXAxisParameter, Build<ChangeAxisParameter> },
                { EnumOperateID.Experiment_Plot_ChangeYAxisParameter, Build<ChangeAxisParameter> },
                { EnumOperateID.Experiment_Plot_ChangeXAxisRange, Build<ChangeAxisRange> },
                { EnumOperateID.Experiment_Plot_ChangeYAxisRange, Build<ChangeAxisRange> },
                { EnumOperateID.Experiment_Plot_ChangeXAxisType, Build<ChangeAxisType> },
                { EnumOperateID.Experiment_Plot_ChangeYAxisType, Build<ChangeAxisType> },
                { EnumOperateID.Experiment_Plot_ChangeXAxisAlpha, Build<ChangeAxisAlpha> },
                { EnumOperateID.Experiment_Plot_ChangeYAxisAlpha, Build<ChangeAxisAlpha> },
                { EnumOperateID.Experiment_Plot_XAxisFix, Build<FixAxisWithSample> },
                { EnumOperateID.Experiment_Plot_YAxisFix, Build<FixAxisWithSample> },
                { EnumOperateID.Experiment_Plot_ShowGate, Build<SetPlotShowGate> },
                { EnumOperateID.Experiment_Plot_SetSample, Build<ChangePlotSample> },
                { EnumOperateID.Experiment_Plot_ChangeBasicInfo, Build<ChangePlotBasicInformation> },
                { EnumOperateID.Experiment_Plot_ChangePlotType, Build<ChangePlotType> },
                { EnumOperateID.Experiment_Statistics_Add, Build<AddStatistics> },
                { EnumOperateID.Experiment_Statistics_Delete, Build<DeleteStatistics> },
                { EnumOperateID.Experiment_Statistics_ModifyHeaderSettings, Build<ModifyStatisticsHeaderSettings> },
                { EnumOperateID.Experiment_Statistics_ModifyExpressionSettings, Build<ModifyStatisticsExpressionSettings> },
                { EnumOperateID.Experiment_Statistics_ModifyComment, Build<ModifyStatisticsComment> },
                { EnumOperateID.Experiment_Statistics_ModifyACInfoSettings, Build<ModifyStatisticsACInfo> },
                { EnumOperateID.Experiment_Statistics_ModifyColumnSettings, Build<ModifyStatisticsColumns> },
                { EnumOperateID.Experiment_Statistics_ModifyPopulationSettings, Build<ModifyStatisticsPopulationSettings> },
                { EnumOperateID.Experiment_Statistics_ChangeSample, Build<ChangeStatisticsSample> },
                { EnumOperateID.Experiment_Plate_Add, Build<AddPlate> },
                { EnumOperateID.Experiment_Plate_Delete, Build<DeletePlate> },
                { EnumOperateID.Experiment_Plate_ModifyPlateType, Build<ModifyPlateType> },
                { EnumOperateID.Experiment_Plate_ModifySamplingSequence, Build<ModifyPlateSamplingSequence> },
                { EnumOperateID.Experiment_Plate_ModifyWellType, Build<ModifyWellType> },
                { EnumOperateID.Experiment_Plate_SetWellsNamingRules, Build<SetPlateWellsNamingRules> },
                { EnumOperateID.Experiment_Plate_SetWellsMix, Build<SetPlateWellsMix> },
                { EnumOperateID.Experiment_Plate_SetWellsBackflush, Build<SetPlateWellsBackflush> },
                { EnumOperateID.Experiment_Plate_SetWellsGroup, Build<SetPlateWellsGroup> },
                { EnumOperateID.Experiment_HeatMap_Add, Build<AddHeatMap> },
                { EnumOperateID.Experiment_HeatMap_Delete, Build<DeleteHeatMap> },
                { EnumOperateID.Experiment_HeatMap_ModifyName, Build<ModifyHeatMapName> },
                { EnumOperateID.Experiment_HeatMap_ModifyColorMode, Build<ModifyHeatMapColorMode> },
                { EnumOperateID.Experiment_HeatMap_ModifyShowName, Build<ModifyHeatMapShowName> },
                { EnumOperateID.Experiment_HeatMap_ModifyDataSource, Build<ModifyHeatMapDataSource> },
                { EnumOperateID.Experiment_HeatMap_ModifyParameterCount, Build<ModifyHeatMapParameterCount> },
                { EnumOperateID.Experiment_HeatMap_ModifyParameterSettings, Build<ModifyHeatMapParameterSettings> },
                { EnumOperateID.Experiment_HeatMap_ModifyCellType, Build<ModifyHeatMapCellType> },
                { EnumOperateID.Experiment_HeatMap_ModifyBaseColor, Build<ModifyHeatMapBaseColor> },
                { EnumOperateID.Experiment_HeatMap_ModifyColorBands, Build<ModifyHeatMapColorBands> },
                { EnumOperateID.Experiment_HeatMap_ModifyValueMode, Build<ModifyHeatMapValueMode> },
                { EnumOperateID.Experiment_HeatMap_ModifyScaleValues, Build<ModifyHeatMapScaleValues> },
                { EnumOperateID.Experiment_HeatMap_ModifyCellType2, Build<ModifyHeatMapCellType2> },
                { EnumOperateID.Experiment_HeatMap_ModifyBaseColor2, Build<ModifyHeatMapBaseColor2> },
                { EnumOperateID.Experiment_HeatMap_ModifyColorBands2, Build<ModifyHeatMapColorBands2> },
                { EnumOperateID.Experiment_HeatMap_ModifyValueMode2, Build<ModifyHeatMapValueMode2> },
                { EnumOperateID.Experiment_HeatMap_ModifyScaleValues2, Build<ModifyHeatMapScaleValues2> },
                { EnumOperateID.Experiment_HeatMap_Refresh, Build<RefreshHeatMap> },
                { EnumOperateID.Experiment_HeatMap_ExporttoFile, Build<ExportHeatMaptoFile> },
                { EnumOperateID.Experiment_HeatMap_ExporttoClipboard, Build<ExportHeatMaptoClipboard> },
                { EnumOperateID.Experiment_RecoverLogsFromAbnormalExit, Build<RecoverExperimentLogs> },
                { EnumOperateID.Experiment_Worksheet_Print, Build<PrintWorkSheet> },
                { EnumOperateID.Experiment_Worksheet_Export, Build<ExportWorkSheet> },
                { EnumOperateID.Experiment_Worksheet_Item_ChangeBounds, Build<ChangeWorksheetItemBounds> },
                { EnumOperateID.Experiment_Worksheet_ChangePageSetup, Build<ChangePageSetup> },
                { EnumOperateID.Experiment_Dummy, Build<Dummy> },
            };

            #endregion

            #region System Dictionary

            // UpgradeFileIntegrity also appears in the experiment table. The table an ID is found
            // in, not the class, decides the operate type, so System_Compensation_UpgradeLibrary
            // is logged as System while Experiment_UpgradeFile is logged as Experiment.
            m_system_dictionary = new Dictionary<EnumOperateID, BuildAuditTrailLog>()
            {
                { EnumOperateID.System_ModifyChannelGain, Build<ModifyChannelGain> },
                { EnumOperateID.System_Maintenance, Build<SetMaintenance> },
                { EnumOperateID.System_Compensation_ImporttoLibrary, Build<ImportCompensationtoLibrary> },
                { EnumOperateID.System_Compensation_DeletefromLibrary, Build<DeleteCompensationfromLibrary> },
                { EnumOperateID.System_Compensation_UpgradeLibrary, Build<UpgradeFileIntegrity> },
                { EnumOperateID.System_Option, Build<ModifyOption> },
                { EnumOperateID.System_SetSystemRetentionPeriodConfiguration, Build<TelviVel.RecordInfo.System.SetSystemRetentionPeriodConfiguration> },
                { EnumOperateID.System_FlowSpeedCheck, Build<TelviVel.RecordInfo.System.FlowSpeedCheck> },
                { EnumOperateID.System_ChangeSampleInjectionMode, Build<TelviVel.RecordInfo.System.ChangeSampleInjectionMode> },
                { EnumOperateID.Syetem_DeleteAcqSettingFromCatalog, Build<TelviVel.RecordInfo.System.DeleteAcqSettingFromCatalog> },
                { EnumOperateID.Syetem_ModifyCytometerConfig, Build<TelviVel.RecordInfo.System.ModifyCytometerConfig> },
                { EnumOperateID.Syetem_ModifyDelaySetting, Build<TelviVel.RecordInfo.System.ModifyDelaySetting> },
                { EnumOperateID.Syetem_ModifyLaserSetting, Build<TelviVel.RecordInfo.System.ModifyLaserSetting> },
                { EnumOperateID.System_EventRateSetting, Build<TelviVel.RecordInfo.System.EventRateSetting> },
                { EnumOperateID.System_CalibratePlate, Build<TelviVel.RecordInfo.System.CalibratePlate> },
                { EnumOperateID.System_AddPlateType, Build<TelviVel.RecordInfo.System.AddSystemPlateType> },
                { EnumOperateID.System_DeletePlateType, Build<TelviVel.RecordInfo.System.DeleteSystemPlateType> },
                { EnumOperateID.System_ModifyPlateType, Build<TelviVel.RecordInfo.System.ModifySystemPlateType> },
                { EnumOperateID.System_DuplicatePlateType, Build<TelviVel.RecordInfo.System.DuplicateSystemPlateType> },
                { EnumOperateID.System_StartupProgram, Build<TelviVel.RecordInfo.System.StartupProgram> },
                { EnumOperateID.System_DailyClean, Build<TelviVel.RecordInfo.System.DailyClean> },
                { EnumOperateID.System_DeepClean, Build<TelviVel.RecordInfo.System.DeepClean> },
                { EnumOperateID.System_Prime, Build<TelviVel.RecordInfo.System.Prime> },
                { EnumOperateID.System_DeclineDailyCleanReminder, Build<TelviVel.RecordInfo.System.DeclineDailyCleanReminder> },
                { EnumOperateID.System_QC_ImportQCTarget, Build<ImportTarget> },
                { EnumOperateID.System_QC_ImportStandardTarget, Build<ImportTarget> },
                { EnumOperateID.System_QC_DeleteQCTarget, Build<DeleteTarget> },
                { EnumOperateID.System_QC_DeleteStandardTarget, Build<DeleteTarget> },
                { EnumOperateID.System_QC_NewStandardTarget, Build<AddStandardTarget> },
                { EnumOperateID.System_QC_EditStandardTarget, Build<EditStandardTarget> },
                { EnumOperateID.System_QC_DeleteQCResult, Build<DeleteQCResult> },
                { EnumOperateID.System_QC_DeleteStandardResult, Build<DeleteQCResult> },
                { EnumOperateID.System_QC_RunQC, Build<RunQC> },
                { EnumOperateID.System_QC_RunStandard, Build<RunQC> },
                { EnumOperateID.System_QC_Setting, Build<ModifyOption> },
                { EnumOperateID.System_QC_CopyStandardTarget, Build<AddStandardTarget> },
                { EnumOperateID.System_Detector_SetAsCurrent, Build<DetectoSetAsCurrent> },
                { EnumOperateID.System_Detector_Add, Build<AddDetectorConfiguration> },
                { EnumOperateID.System_Detector_Delete, Build<DeleteDetectorConfiguration> },
                { EnumOperateID.System_Detector_SaveAs, Build<SaveAsNewDetectorConfiguration> },
                { EnumOperateID.System_Detector_Edit, Build<EditDetectorConfiguration> },
                { EnumOperateID.System_Detector_AddFluorescer, Build<AddFluorescer> },
                { EnumOperateID.System_Detector_DeleteFluorescer, Build<DeleteFluorescer> },
                { EnumOperateID.System_Detector_AddFilter, Build<AddFilter> },
                { EnumOperateID.System_Detector_DeleteFilter, Build<DeleteFilter> },
                { EnumOperateID.System_Detector_ModifyFluorescer, Build<ModifyFluorescer> },
                { EnumOperateID.System_DB_Backup, Build<SystemBackup> },
                { EnumOperateID.System_DB_Restore, Build<SystemRestore> },
                { EnumOperateID.System_MoveFolder, Build<TelviVel.RecordInfo.System.MoveFolder> },
                { EnumOperateID.System_RenameFolder, Build<TelviVel.RecordInfo.System.RenameFolder> },
                { EnumOperateID.System_RenameWorkspace, Build<TelviVel.RecordInfo.System.RenameWorkspace> },
                { EnumOperateID.System_AddWorkspace, Build<TelviVel.RecordInfo.System.AddWorkspace> },
                { EnumOperateID.System_RemoveWorkspace, Build<TelviVel.RecordInfo.System.RemoveWorkspace> },
                { EnumOperateID.System_AddFolder, Build<TelviVel.RecordInfo.System.AddFolder> },
                { EnumOperateID.System_RemoveFolder, Build<TelviVel.RecordInfo.System.RemoveFolder> },
                { EnumOperateID.System_ElectronicSignature_CreateLevel, Build<CreateSignatureLevel> },
                { EnumOperateID.System_ElectronicSignature_DeleteLevel, Build<DeleteSignatureLevel> },
                { EnumOperateID.System_ElectronicSignature_ModifyLevelName, Build<ModifySignatureLevelName> },
                { EnumOperateID.System_ElectronicSignature_ModifyLevelOrder, Build<ModifySignatureLevelOrder> },
                { EnumOperateID.System_ElectronicSignature_ModifyLevelRole, Build<ModifySignatureLevelRole> },
                { EnumOperateID.System_ElectronicSignature_ModifySignCount, Build<ModifySignatureLevelMaxSignCount> },
                { EnumOperateID.System_Configuration_Upgrade, Build<UpgradeFileIntegrity> },
                { EnumOperateID.System_AcqSetting_UpgradeFile, Build<UpgradeFileIntegrity> },
            };

            #endregion

            #region UserManagement Dictionary

            // Includes the API-mode login, failed-login and logout IDs, which map to their own
            // classes rather than sharing the interactive ones.
            m_usermanagement_dictionary = new Dictionary<EnumOperateID, BuildAuditTrailLog>()
            {
                { EnumOperateID.UserManagement_CreateUser, Build<CreateUser> },
                { EnumOperateID.UserManagement_DeleteUser, Build<DeleteUser> },
                { EnumOperateID.UserManagement_ModifyUsername, Build<ModifyUsername> },
                { EnumOperateID.UserManagement_ModifyUserFullName, Build<ModifyUserFullName> },
                { EnumOperateID.UserManagement_ModifyUserRole, Build<ModifyUserRole> },
                { EnumOperateID.UserManagement_ModifyUserUsability, Build<ModifyUserUsability> },
                { EnumOperateID.UserManagement_LoginSucceeded, Build<LoginSucceeded> },
                { EnumOperateID.UserManagement_LoginFailed, Build<LoginFailed> },
                { EnumOperateID.UserManagement_Logout, Build<Logout> },
                { EnumOperateID.UserManagement_LoginSucceeded_APIMode, Build<LoginSucceededAPIMode> },
                { EnumOperateID.UserManagement_LoginFailed_APIMode, Build<LoginFailedAPIMode> },
                { EnumOperateID.UserManagement_Logout_APIMode, Build<LogoutAPIMode> },
                { EnumOperateID.UserManagement_LockUser, Build<LockUser> },
                { EnumOperateID.UserManagement_UnlockUser, Build<UnlockUser> },
                { EnumOperateID.UserManagement_ChangePassword, Build<ChangePassword> },
                { EnumOperateID.UserManagement_ResetPassword, Build<ResetPassword> },
                { EnumOperateID.UserManagement_CreateRole, Build<CreateRole> },
                { EnumOperateID.UserManagement_DeleteRole, Build<DeleteRole> },
                { EnumOperateID.UserManagement_ModifyRoleName, Build<ModifyRoleName> },
                { EnumOperateID.UserManagement_ModifyRoleDescription, Build<ModifyRoleDescription> },
                { EnumOperateID.UserManagement_ModifyRolePermission, Build<ModifyRolePermission> },
                { EnumOperateID.UserManagement_ModifyEnforcePasswordExpiration, Build<ModifyEnforcePasswordExpiration> },
                { EnumOperateID.UserManagement_ModifyPasswordExpireDays, Build<ModifyPasswordExpireDays> },
                { EnumOperateID.UserManagement_ModifyPasswordExpireReminderDays, Build<ModifyPasswordExpireReminderDays> },
                { EnumOperateID.UserManagement_ModifyEnforceAccountLockout, Build<ModifyEnforceAccountLockout> },
                { EnumOperateID.UserManagement_ModifyInvalidLoginAttempts, Build<ModifyInvalidLoginAttempts> },
                { EnumOperateID.UserManagement_ModifyAccountLockoutTime, Build<ModifyAccountLockoutTime> },
                { EnumOperateID.UserManagement_PasswordPolicy_EnforceComplexity, Build<ModifyEnforceComplexity> },
                { EnumOperateID.UserManagement_PasswordPolicy_EnforceHistory, Build<ModifyEnforceHistory> },
                { EnumOperateID.UserManagement_PasswordPolicy_HistoryCount, Build<ModifyHistoryCount> },
                { EnumOperateID.UserManagement_PasswordPolicy_EnforceLeastLength, Build<ModifyEnforceLeastLength> },
                { EnumOperateID.UserManagement_PasswordPolicy_LeastLength, Build<ModifyLeastLength> },
                { EnumOperateID.UserManagement_PasswordPolicy_EnforceMinAge, Build<ModifyEnforceMinAge> },
                { EnumOperateID.UserManagement_PasswordPolicy_MinAge, Build<ModifyMinAge> },
                { EnumOperateID.UserManagement_AccountLockoutPolicy_EncorceAutoUnlock, Build<ModifyEncorceAutoUnlock> },
                { EnumOperateID.UserManagement_AppLockPolicy_EncorceAppLock, Build<ModifyEncorceAppLock> },
                { EnumOperateID.UserManagement_AppLockPolicy_InactivityTime, Build<ModifyInactivityTime> },
            };

            #endregion

            #region Init AuditTrail Manage

            // AppUtility.ApplicationMode is read only once, here. Changing it later does not swap
            // the manager, because the static constructor never runs again.
            if (AppUtility.ApplicationMode == EnumApplicationMode.CFR)
            {
                // Each of the three recognized modes gets its own manager type; its OperateMode is
                // what Build copies into every new log's record key.
                m_auditTrailManage = new DALVEVIK_AuditTrailManage_21CFR();
            }
            else if (AppUtility.ApplicationMode == EnumApplicationMode.UserManagement)
            {
                m_auditTrailManage = new DALVEVIK_AuditTrailManage_UserManagement();
            }
            else if (AppUtility.ApplicationMode == EnumApplicationMode.Default)
            {
                m_auditTrailManage = new DALVEVIK_AuditTrailManage_Default();
            }
            else
            {
                // Any mode other than the three handled values stops type initialization, so no
                // manager and no usable tables exist for it.
                throw new System.Exception("[TelviVel]Unknown application mode.");
            }

            #endregion
        }

        #region Dictionary

        /// <summary>
        /// Written only by the static constructor and searched first by CreateAuditTrailLog; its
        /// matches are stamped EnumOperateType.Experiment.
        /// </summary>
        static private Dictionary<EnumOperateID, BuildAuditTrailLog> m_experiment_dictionary;
        /// <summary>
        /// Searched second, only when the experiment table has no entry; matches are stamped
        /// EnumOperateType.System.
        /// </summary>
        static private Dictionary<EnumOperateID, BuildAuditTrailLog> m_system_dictionary;
        /// <summary>
        /// Searched last; an ID missing here as well makes CreateAuditTrailLog return null.
        /// </summary>
        static private Dictionary<EnumOperateID, BuildAuditTrailLog> m_usermanagement_dictionary;

        #endregion
    }
}
