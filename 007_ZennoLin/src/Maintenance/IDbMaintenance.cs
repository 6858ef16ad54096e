using System.Threading.Tasks;

namespace ZennoLin.Maintenance
{
    /// <summary>
    /// Defines interfaces for CytoFLEX database maintenance(backup, clean audit records, etc.)
    /// </summary>
    public interface IDbMaintenance
    {
        /// <summary>
        /// Backup the CytoFLEX experiments database.
        /// </summary>
        /// <param name="backupTargetPath"> the copy destination directory on the local machine, if the path is not exist, the method will create it</param>
        /// <param name="backupDbFileName"></param>
        /// <param name="statusCallback"> the callback when status changed</param>
        /// <param name="backupController"> the control interface during the copy progress</param>
        /// <returns></returns>
        Task BackupDbFileToAsync(string backupTargetPath, string backupDbFileName, IDbBackupStatusReceiver statusCallback, IDbBackupController backupController);

        /// <summary>
        /// Backup the CytoFLEX configuatuion database when Experiments Repository with built-in Administrator account creation
        /// </summary>
        /// <param name="backupTargetPath"></param>
        /// <param name="backupDbConfigFileName"></param>
        /// <param name="statusCallback"></param>
        /// <param name="backupController"></param>
        /// <returns></returns>
        Task BackupDbConfigFileToAsync(string backupTargetPath, string backupDbConfigFileName, IDbBackupStatusReceiver statusCallback, IDbBackupController backupController);

        /// <summary>
        /// Remove old logs record up to the specific time.
        /// </summary>
        /// <param name="deleteUp2EndTimUtc"></param>
        /// <returns></returns>
        Task DeleteOldLogRecordsAsync(DataMaintenanceRecord auditRecord, System.DateTime deleteUp2EndTimUtc, IDbDeleteOldAuditRecordsStatusReceiver statusCallback);

        /// <summary>
        /// Returns information about backups on a synchronous call.
        /// </summary>
        DatabaseBackupInfo GetDbBackupInfo();
    }
}
