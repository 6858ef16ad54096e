/*
 * Permission identifiers stored as Int64, numbered implicitly from Advanced at 0 upward in
 * declaration order.
 */
using System;
namespace CTG_Entities.Constants
{
    public enum CTG_PermissionId : Int64
    {
        Advanced = 0,

        DelaySetting,

        Maintance,

        EventRateSetting,

        PlateLibrary,

        Cytometer,

        DetectorConfiguration,

        Setting,

        CustomTargetValue,

        TargetValue,

        Account,

        RoleManagement,

        UserManagement,

        //start increase version 2       
        OperationLog,

        /// <summary>
        /// AccountPolicies is 14, following OperationLog at 13; because no later member has an
        /// explicit value, inserting or reordering a member changes the number of every member
        /// after it.
        /// </summary>
        AccountPolicies,

        AdjustLaserPower,

        CalibrtaeSampleFlowRate,

        CytometerConfiguration,

        Qc,
        DeleteQc,

        Signature,
        SignatureOper,
        RootManage,

        ViewOperationLogs,

        DataMaintenance,
        DataMaintenanceBackupRestore,
        DataMaintenanceLogCleanup,
        SetRetentionPeriod,
        SetSignatureHierarchy,
        Experiment,
        ExperimentDeletion,
        ExperimentDeletionAcquiredData,
        SetRetentionPeriodOptions,
        DataAndSignatureE
    }
}
