/*
 * Collects compile-time constants for the database layer: the default admin user id, a sentinel
 * operation id, table names and the maximum lengths of length-limited columns. Because every
 * member is const, its value is inlined into the code that reads it at compile time, so a changed
 * value takes effect only after that code is rebuilt.
 */
namespace ZennoLin.Internal.DbContxt
{
    internal static class DbConstants
    {
        /// <summary>
        /// The default admin has the fixed id 0. This is an int, while IExperiment's user id
        /// properties are long, so comparisons with them widen it implicitly.
        /// </summary>
        public const int UserId_DefaultAdmin = 0;

        /// <summary>
        /// Id for those audit records of operations when experiment exit abormally.
        /// </summary>
        public const int OperationId_ExperimentAbnormalExit = -1;

        /// <summary>
        /// Tables names in CytoFLEX Operator Database(CytoFLEXOperator.sqlite).
        /// </summary>
        public const string TableName_ActiveExperimentAuditSession = "ActiveExperimentAuditSession";
        /// <summary>
        /// Each table name is a bare identifier with no schema prefix or quoting, so any code that
        /// composes SQL from these strings has to add those itself.
        /// </summary>
        public const string TableName_Experiment = "Experiment";
        public const string TableName_ExperimentSignatureRecord = "ExperimentSignatureRecord";
        public const string TableName_SignatureLevel = "SignatureLevel";
        public const string TableName_SignatureLevelRole = "SignatureLevelRole";
        public const string TableName_ExperimentStoragePath = "ExperimentStoragePath";
        public const string TableName_ExperimentVirtualDir = "ExperimentVirtualDir";
        public const string TableName_UserManagementAuditHistory = "UserManagementAuditHistory";

        public const string TableName_DataMaintenanceSetting = "DataMaintenanceSetting";
        public const string TableName_DataMaintenanceHistory = "DataMaintenanceHistory";

        public const string TableName_SystemSetting = "SystemSetting";

        public const string TableName_User = "User";
        /// <summary>
        /// Tables names in CytoFLEX Experiments Databases(RT_XXX.sqlite).
        /// </summary>
        public const string SystemAuditHistoryTablePrefix = "SystemAuditHistory_";
    }

    /// <summary>
    /// Max lengthes of database table fields which are of limited length.
    /// </summary>
    internal static class DbFieldsLengthConstants
    {
        public const int Description = 1024;

        /// <summary>
        /// ExperimentName allows 512 while FilePath allows 260, so a name at its maximum length
        /// cannot fit inside a path kept within FilePath.
        /// </summary>
        public const int ExperimentName= 512;

        public const int FilePath = 260;

        public const int AuditHistoryTableName = 256;

        public const int IdOfGuidNString = 32;

        public const int ExperimentChecksum= 1024;

        /// <summary>
        /// <see cref="ZennoLin.Internal.DbSchema.Entities.Experiment.HistoryTableTemplateId"/>
        /// </summary>
        public const int ExperimentHistoryTemplateTableName = 36;

        /// <summary>
        /// <see cref="ZennoLin.Repositories.ExperimentAuditTrail.ExperimentAuditSessionResult.TempAuditHistoryTable"/>
        /// </summary>
        public const int TempAuditHistoryTableName = 40;

        public const int DataMaintenanceSettingItemName = 64;

        public const int ExperimentSignatureComments = 256;

        public const int SignatureLevelName = 256;

        public const int SignatureLevelComment = 256;

        /// <summary>
        /// UserName and UserDisplayName have different limits, 100 and 256, so input checks for
        /// each field need their own bound.
        /// </summary>
        public const int UserName = 100;
        public const int UserDisplayName = 256;
    }

}
