/*
 * Numbers every audited operation, grouped by area into blocks that start at an explicit value and
 * count up by one from there. Experiment operations use values below 1000000, system configuration
 * starts at 1000000 and user management at 2000000, with sub-areas spaced 1000 apart inside each
 * range. A member without an initializer takes the previous value plus one, so its number depends
 * on every member above it up to the nearest explicit value.
 */
namespace TelviVel
{
    /// <summary>
    /// No underlying type is given, so it is int, and default(EnumOperateID) is 0, which is
    /// Experiment_Tube_ModifyName rather than a neutral value.
    /// </summary>
    public enum EnumOperateID
    {
        #region Experiment Tube

        /// <summary>
        /// This is the first member and has no initializer, so it is 0, and the tube block runs
        /// unbroken to Experiment_Tube_ModifyFlowRate at 38.
        /// </summary>
        Experiment_Tube_ModifyName,

        /// <summary>
        /// Blank lines don't affect numbering: Add is 1, ModifySampleID 2, and so on through
        /// Duplicate at 5.
        /// </summary>
        Experiment_Tube_Add,
        Experiment_Tube_ModifySampleID,
        Experiment_Tube_ModifyRemarks,
        Experiment_Tube_Delete,
        Experiment_Tube_Duplicate,

        /// <summary>
        /// Channel settings continue from SetChannelUsed at 6 to ImportFCSToTube at 10.
        /// </summary>
        Experiment_Tube_SetChannelUsed,
        Experiment_Tube_SetChannelName,
        Experiment_Tube_SetChannelLable,
        Experiment_Tube_ImportFCS,
        Experiment_Tube_ImportFCSToTube,

        //过滤条件
        Experiment_Tube_UsedRecordEventCount,
        /// <summary>
        /// The filter-condition members run from UsedRecordEventCount at 11 to RecordTime at 15.
        /// </summary>
        Experiment_Tube_RecordEventCount,
        Experiment_Tube_RecordGate,
        Experiment_Tube_UsedRecordTime,
        Experiment_Tube_RecordTime,

        //Acq
        Experiment_Tube_AddCustomSignal,
        /// <summary>
        /// The acquisition group begins with AddCustomSignal at 16, so DeleteCustomSignal is 17 and
        /// SetWidthChannel is 23.
        /// </summary>
        Experiment_Tube_DeleteCustomSignal,
        Experiment_Tube_ModifyCustomSignalName,
        Experiment_Tube_ModifyCustomSignalFormula,
        Experiment_Tube_SetGain,
        Experiment_Tube_SetThreshold,
        Experiment_Tube_SetTrigger,
        Experiment_Tube_SetWidthChannel,

        /// <summary>
        /// The count continues at 24 and reaches SetAutofluorenscenceA at 32.
        /// </summary>
        Experiment_Tube_SetCompensationH,
        Experiment_Tube_Run,
        Experiment_Tube_Record,
        Experiment_Tube_Append,
        Experiment_Tube_UseCompensation,
        Experiment_Tube_SetAutofluorenscenceH,
        Experiment_Tube_SetAHCompSync,
        Experiment_Tube_SetCompensationA,
        Experiment_Tube_SetAutofluorenscenceA,

        Experiment_Tube_ModifyChannelList,
        Experiment_Tube_ModifyCustomProperty,

        /// <summary>
        /// Inserting a member anywhere above shifts every later tube value; UsedRecordVolume would
        /// move from 35 to 36, and any code that keeps these numbers would see the change.
        /// </summary>
        Experiment_Tube_UsedRecordVolume,
        Experiment_Tube_RecordVolume,
        Experiment_Tube_SetSignalType,
        Experiment_Tube_ModifyFlowRate,



        #endregion Experiment Tube

        #region Experiment Gate

        /// <summary>
        /// The explicit 1000 restarts counting, so the gate block covers 1000 to 1013. The compiler
        /// accepts duplicate enum values, so if the tube block grew past 1000 members its values
        /// would silently collide with these.
        /// </summary>
        Experiment_Gate_Add = 1000,
        Experiment_Gate_Delete,
        Experiment_Gate_AddNegativeGate,
        Experiment_Gate_DeleteNegativeGate,
        Experiment_Gate_EditName,
        Experiment_Gate_EditColor,
        Experiment_Gate_ModifyAllEventsColor,
        Experiment_Gate_ModifyGraph,
        Experiment_Gate_Paste,
        Experiment_Gate_SetAutoRecalculateAutoGateFlag,
        Experiment_Gate_SetAutoGateExtent,
        Experiment_Gate_SetAutoGateMovement,
        Experiment_Gate_SetGateVisible,
        Experiment_Gate_BringToFrontBack,

        #endregion Experiment Gate

        #region Experiment Plot

        /// <summary>
        /// Plot members run from 2000 to 2015, with ChangePlotType last.
        /// </summary>
        Experiment_Plot_Add = 2000,
        Experiment_Plot_Delete,
        Experiment_Plot_ChangeXAxisParameter,
        Experiment_Plot_ChangeYAxisParameter,
        Experiment_Plot_ChangeXAxisRange,
        Experiment_Plot_ChangeYAxisRange,
        Experiment_Plot_ChangeXAxisType,
        Experiment_Plot_ChangeYAxisType,
        Experiment_Plot_ChangeXAxisAlpha,
        Experiment_Plot_ChangeYAxisAlpha,
        Experiment_Plot_XAxisFix,
        Experiment_Plot_YAxisFix,
        Experiment_Plot_ShowGate,
        Experiment_Plot_SetSample,
        Experiment_Plot_ChangeBasicInfo,
        Experiment_Plot_ChangePlotType,

        #endregion Experiment Plot

        #region Experiment Management

        /// <summary>
        /// Experiment management spans 3000 to 3031, and members under comment lines still count:
        /// ExportCompensationExperiment is 3026 and UpgradeExperiment is 3028.
        /// </summary>
        Experiment_New = 3000,
        Experiment_Open,
        Experiment_NewfromTemplate,
        Experiment_Save,
        Experiment_SaveAs,
        Experiment_Close,
        Experiment_NewCompensation,
        Experiment_OpenCompensation,
        Experiment_SaveCompensation,
        Experiment_SaveAsCompensation,
        Experiment_CloseCompensation,
        Experiment_SaveAsTemplate,
        Experiment_Delete,
        Experiment_DeleteCompensation,
        Experiment_DeleteTemplate,
        Experiment_ImportFile,
        Experiment_Rename,
        Experiment_RenameCompensation,
        Experiment_RenameTemplate,
        Experiment_CompensationSetup,
        Experiment_ChangeRetentionPeriod,
        Experiment_Move,
        Experiment_MoveCompensation,
        Experiment_MoveTemplate,
        Experiment_ExportFCS,
        Experiment_ExportExperiment,
        //Export Compensation
        Experiment_ExportCompensationExperiment,
        //Export Template
        Experiment_ExportExperimentTemplate,
        //Upgrade Experiment
        Experiment_UpgradeExperiment,
        /// <summary>
        /// It follows UpgradeExperiment, so this is 3029 and UpgradeTemplate is 3030.
        /// </summary>
        Experiment_UpgradeCompensationExperiment,
        Experiment_UpgradeTemplate,

        Experiment_UpgradeFile,

        #endregion Experiment Management

        #region Population Hierarchy

        /// <summary>
        /// Population hierarchy members take 4000 to 4002.
        /// </summary>
        Experiment_PopulationHierarchy_Add = 4000,
        Experiment_PopulationHierarchy_Delete,
        Experiment_PopulationHierarchy_ChangeSample,

        #endregion Population Hierarchy

        #region Electronic signature

        /// <summary>
        /// Sign is 5000 and Unsign is 5001.
        /// </summary>
        Experiment_ElectronicSignature_Sign = 5000,
        Experiment_ElectronicSignature_Unsign,

        #endregion Electronic signature

        #region Statistics

        /// <summary>
        /// Statistics members run from 6000 to 6008, with ChangeSample last.
        /// </summary>
        Experiment_Statistics_Add = 6000,
        Experiment_Statistics_Delete,
        Experiment_Statistics_ModifyHeaderSettings,
        Experiment_Statistics_ModifyExpressionSettings,
        Experiment_Statistics_ModifyComment,
        Experiment_Statistics_ModifyACInfoSettings,
        Experiment_Statistics_ModifyColumnSettings,
        Experiment_Statistics_ModifyPopulationSettings,
        Experiment_Statistics_ChangeSample,
        #endregion Statistics

        #region Plate Editor

        /// <summary>
        /// Plate editor members take 7000 to 7008.
        /// </summary>
        Experiment_Plate_Add = 7000,
        Experiment_Plate_Delete,
        Experiment_Plate_ModifyPlateType,
        Experiment_Plate_ModifySamplingSequence,
        Experiment_Plate_ModifyWellType,
        Experiment_Plate_SetWellsNamingRules,
        Experiment_Plate_SetWellsMix,
        Experiment_Plate_SetWellsBackflush,
        Experiment_Plate_SetWellsGroup,
        #endregion 

        #region Heat Map

        /// <summary>
        /// Heat map members span 8000 to 8020; those ending in 2 are 8016 to 8020 and follow
        /// ModifyColorMode at 8015.
        /// </summary>
        Experiment_HeatMap_Add = 8000,
        Experiment_HeatMap_Delete,
        Experiment_HeatMap_ModifyName,
        Experiment_HeatMap_ModifyShowName,
        Experiment_HeatMap_ModifyDataSource,
        Experiment_HeatMap_ModifyParameterCount,
        Experiment_HeatMap_ModifyParameterSettings,
        Experiment_HeatMap_ModifyCellType,
        Experiment_HeatMap_ModifyBaseColor,
        Experiment_HeatMap_ModifyColorBands,
        Experiment_HeatMap_ModifyValueMode,
        Experiment_HeatMap_ModifyScaleValues,
        Experiment_HeatMap_Refresh,
        Experiment_HeatMap_ExporttoFile,
        Experiment_HeatMap_ExporttoClipboard,
        Experiment_HeatMap_ModifyColorMode,
        Experiment_HeatMap_ModifyCellType2,
        Experiment_HeatMap_ModifyBaseColor2,
        Experiment_HeatMap_ModifyColorBands2,
        Experiment_HeatMap_ModifyValueMode2,
        Experiment_HeatMap_ModifyScaleValues2,

        #endregion Heat Map

        /// <summary>
        /// This single member is 9000, and the next explicit value, 10000, leaves the numbers in
        /// between unassigned.
        /// </summary>
        Experiment_RecoverLogsFromAbnormalExit = 9000,
        
        /// <summary>
        /// Print is 10000, Export 10001 and ChangePageSetup 10002.
        /// </summary>
        Experiment_Worksheet_Print = 10000,
        Experiment_Worksheet_Export,
        Experiment_Worksheet_ChangePageSetup,

        /// <summary>
        /// Worksheet items get their own block starting at 11000.
        /// </summary>
        Experiment_Worksheet_Item_ChangeBounds = 11000,

        /// <summary>
        /// 999999 is the highest experiment value, one below the first System value of 1000000.
        /// </summary>
        Experiment_Dummy = 999999,

        #region System Config

        /// <summary>
        /// System configuration opens here, with ModifyChannelGain at 1000000 and Maintenance at
        /// 1000001.
        /// </summary>
        System_ModifyChannelGain = 1000000,
        System_Maintenance,

        /// <summary>
        /// Compensation library members are 1001000 to 1001002, and AcqSetting_UpgradeFile
        /// continues the same count at 1001003.
        /// </summary>
        System_Compensation_DeletefromLibrary = 1001000,
        System_Compensation_ImporttoLibrary,
        System_Compensation_UpgradeLibrary,

        System_AcqSetting_UpgradeFile,

        /// <summary>
        /// Instrument operations run from 1002000 to 1002016: the Syetem_ members are 1002002 to
        /// 1002005, and the group from StartupProgram to DeclineDailyCleanReminder is 1002012 to
        /// 1002016.
        /// </summary>
        System_FlowSpeedCheck = 1002000,
        System_ChangeSampleInjectionMode,
        Syetem_DeleteAcqSettingFromCatalog,
        Syetem_ModifyCytometerConfig,
        Syetem_ModifyDelaySetting,
        Syetem_ModifyLaserSetting,
        System_EventRateSetting,
        System_CalibratePlate,
        System_AddPlateType,
        System_DeletePlateType,
        System_ModifyPlateType,
        System_DuplicatePlateType,

        System_StartupProgram,
        System_DailyClean,
        System_DeepClean,
        System_Prime,
        System_DeclineDailyCleanReminder,

        /// <summary>
        /// Option is 1003000 and SetSystemRetentionPeriodConfiguration is 1003001.
        /// </summary>
        System_Option = 1003000,
        System_SetSystemRetentionPeriodConfiguration,

        /// <summary>
        /// QC members run from 1004000 to 1004011, with CopyStandardTarget last.
        /// </summary>
        System_QC_ImportQCTarget = 1004000,
        System_QC_DeleteQCTarget,
        System_QC_NewStandardTarget,
        System_QC_EditStandardTarget,
        System_QC_ImportStandardTarget,
        System_QC_DeleteStandardTarget,
        System_QC_RunQC,
        System_QC_RunStandard,
        System_QC_DeleteQCResult,
        System_QC_DeleteStandardResult,
        System_QC_Setting,
        System_QC_CopyStandardTarget,

        /// <summary>
        /// Detector members run from 1005000 to 1005009.
        /// </summary>
        System_Detector_SetAsCurrent = 1005000,
        System_Detector_Add,
        System_Detector_Delete,
        System_Detector_SaveAs,
        System_Detector_Edit,
        System_Detector_AddFluorescer,
        System_Detector_DeleteFluorescer,
        System_Detector_AddFilter,
        System_Detector_DeleteFilter,
        System_Detector_ModifyFluorescer,

        /// <summary>
        /// Backup is 1006000 and Restore is 1006001.
        /// </summary>
        System_DB_Backup=1006000,
        System_DB_Restore,

        /// <summary>
        /// Folder and workspace members run from 1007000 to 1007006.
        /// </summary>
        System_MoveFolder = 1007000,
        System_RenameFolder,
        System_RenameWorkspace,
        System_AddWorkspace,
        System_AddFolder,
        System_RemoveWorkspace,
        System_RemoveFolder,

        /// <summary>
        /// Signature-level configuration takes 1008000 to 1008005, apart from the experiment
        /// signing values at 5000.
        /// </summary>
        System_ElectronicSignature_CreateLevel = 1008000,
        System_ElectronicSignature_DeleteLevel,
        System_ElectronicSignature_ModifyLevelName,
        System_ElectronicSignature_ModifySignCount,
        System_ElectronicSignature_ModifyLevelRole,
        System_ElectronicSignature_ModifyLevelOrder,

        /// <summary>
        /// This lone member is 1009000.
        /// </summary>
        System_Configuration_Upgrade = 1009000,
        #endregion System Config

        /// <summary>
        /// User management starts at 2000000, and CreateUser through LockUser take 2000000 to
        /// 2000009.
        /// </summary>
        UserManagement_CreateUser = 2000000,
        UserManagement_DeleteUser,
        UserManagement_ModifyUsername,
        UserManagement_ModifyUserFullName,
        UserManagement_ModifyUserRole,
        UserManagement_ModifyUserUsability,
        UserManagement_LoginSucceeded,
        UserManagement_LoginFailed,
        UserManagement_Logout,
        UserManagement_LockUser,
        UserManagement_UnlockUser = 20000010,
        /// <summary>
        /// The explicit 2000011 fixes the count here, so the values below don't depend on the
        /// member above: ChangePassword is 2000012 and CreateRole is 2000013.
        /// </summary>
        UserManagement_ResetPassword = 2000011,
        UserManagement_ChangePassword,

        UserManagement_CreateRole,
        UserManagement_DeleteRole,
        UserManagement_ModifyRoleName,
        UserManagement_ModifyRolePermission,
        UserManagement_ModifyRoleDescription,

        /// <summary>
        /// Account policy settings continue at 2000018 with ModifyEnforcePasswordExpiration.
        /// </summary>
        UserManagement_ModifyEnforcePasswordExpiration,
        UserManagement_ModifyPasswordExpireReminderDays,
        UserManagement_ModifyEnforceAccountLockout,
        UserManagement_ModifyInvalidLoginAttempts,
        UserManagement_ModifyAccountLockoutTime,
        UserManagement_ModifyPasswordExpireDays,/*2000023*/
        /// <summary>
        /// Password policy members run from 2000024 to 2000030.
        /// </summary>
        UserManagement_PasswordPolicy_EnforceComplexity,
        UserManagement_PasswordPolicy_EnforceHistory,
        UserManagement_PasswordPolicy_HistoryCount,
        UserManagement_PasswordPolicy_EnforceLeastLength,
        UserManagement_PasswordPolicy_LeastLength,
        UserManagement_PasswordPolicy_EnforceMinAge,
        UserManagement_PasswordPolicy_MinAge,

        /// <summary>
        /// This is 2000031, and the two app-lock members below are 2000032 and 2000033.
        /// </summary>
        UserManagement_AccountLockoutPolicy_EncorceAutoUnlock,

        UserManagement_AppLockPolicy_EncorceAppLock,
        UserManagement_AppLockPolicy_InactivityTime,

        /// <summary>
        /// The API-mode login events end the enum at 2000034 to 2000036.
        /// </summary>
        UserManagement_LoginSucceeded_APIMode,
        UserManagement_LoginFailed_APIMode,
        UserManagement_Logout_APIMode
    }

}
