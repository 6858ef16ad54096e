/*
 * Contract for an audit-trail manager that accepts log entries one at a time or in a list and is
 * told of each experiment lifecycle step: new, open, save, lock and close. It can turn a log entry
 * into an ExperimentAuditRecord, and it reports and closes abnormal experiments.
 */
using ZennoLin.Repositories.ExperimentAuditTrail;
using System;
using System.Collections.Generic;

namespace TelviVel
{
    public interface IAuditTrailManage
    {
        EnumOperateMode OperateMode { get; set; }
        
        void AddAuditTrailLog(IAuditTrailLog auditTrailLog);

        void AddAuditTrailLogs(List<IAuditTrailLog> auditTrailLogList);

        bool IsExperimentOpened(Guid experimentId);

        /// <summary>
        /// Only the first six arguments are required; a plain call leaves newFromExperiment and
        /// validated false and retentionPeriod at -1.
        /// </summary>
        void OnNewExperiment(Guid guid, string logicPath, string physicalPath, long? logicPathID, long physicalPathID, Guid? templateGUID, bool newFromExperiment = false, int retentionPeriod = -1, bool validated = false);

        void OnOpenExperiment(Guid guid, string logicPath, string physicalPath);

        void OnSaveExperiment();

        void LockExperiment();

        void OnViewExperimentOperateLogImmediately();

        /// <summary>
        /// Only keepUnsavedAuditTrailLog is required; the other parameters default, with
        /// physicalPathID at -1 and logicPathID null.
        /// </summary>
        void OnCloseExperiment(bool keepUnsavedAuditTrailLog,
                               Guid guid = new Guid(),
                               string logicPath = "",
                               string physicalPath = "",
                               long? logicPathID = null,
                               long physicalPathID = -1,
                               int retentionPeriod = -1);

        ExperimentAuditRecord GenerateExperimentAuditRecord(IAuditTrailLog auditTrailLog);

        bool IsThereAnyAbnormalExperiment { get; }

        void CloseAbnormalExperiment();
    }
}
