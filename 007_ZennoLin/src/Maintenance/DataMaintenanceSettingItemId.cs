namespace ZennoLin.Maintenance
{
    /// <summary>
    /// Setting ids are persisted. Ids from 100 upward are internal values the user cannot edit.
    /// </summary>
    public enum DataMaintenanceSettingItemId
    {
        /// <summary>
        /// Mandatory DB backup implemented in No25CFR11
        /// </summary>
        BackupIntervalDays = 0,

        /// <summary>
        /// Setting ids must stay stable, because stored rows refer to them.
        /// </summary>
        LastBackupPath = 1,

        // Non-public setting (not modifiable)
        LastBackupUtcTimestamp = 100,

        // Non-public setting (not modifiable)
        LastDeleteAuditRecordsUp2UtcTimestamp = 101,
    }
}
