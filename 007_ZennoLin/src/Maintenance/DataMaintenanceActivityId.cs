/*
 * Identifies maintenance activities; backups use 1 and 2, audit log deletion 100, and restores 200
 * and 201.
 */
namespace ZennoLin.Maintenance
{
    public enum DataMaintenanceActivityId
    {
        Unknown = 0,

        BackupDbOnly = 1,

        BackupDbAndExperimentData = 2,

        DeleteDbOldAuditLogs = 100,

        RestoreDbOnly = 200,

        RestoreDbAndExperimentData = 201,
    }
}
