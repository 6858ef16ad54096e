/*
 * No-op implementation of the audit-trail manager contract. Every method does nothing, and its
 * queries return null or false, so it can stand in when no auditing is wanted. Subclasses override
 * only the operations they handle and inherit these empty defaults for the rest.
 */
using System;
using System.Collections.Generic;
using ZennoLin.Repositories.ExperimentAuditTrail;

namespace TelviVel
{
    internal class DALVEVIK_AuditTrailManage_Default : IAuditTrailManage
    {
        /// <summary>
        /// Internal field, so code in this assembly can read or set the mode directly without going
        /// through the property.
        /// </summary>
        internal EnumOperateMode m_operateMode;

        public EnumOperateMode OperateMode
        {
            get
            {
                return m_operateMode;
            }
            set
            {
                m_operateMode = value;
            }
        }

        public virtual void AddAuditTrailLog (IAuditTrailLog auditTrailLog) { }
        public virtual void AddAuditTrailLogs (List<IAuditTrailLog> auditTrailLogList) { }

        public virtual void OnNewExperiment (Guid guid, string logicPath, string physicalPath, long? logicPathID, long physicalPathID, Guid? templateGUID, bool newFromExperiment = false,
                                             int retentionPeriod = -1, bool validated = false) { }
        public virtual void OnOpenExperiment (Guid guid, string logicPath, string physicalPath) { }
        public virtual void OnSaveExperiment () { }
        public virtual void LockExperiment () { }
        public virtual void OnViewExperimentOperateLogImmediately () { }
        public virtual void OnCloseExperiment (bool keepUnsavedAuditTrailLog, Guid guid = new Guid (), string logicPath = "", string physicalPath = "", long? logicPathID = null,
                                               long physicalPathID = -1, int retentionPeriod = -1) { }
        /// <summary>
        /// Returns null, so callers of the default manager get no record and must handle the
        /// missing value.
        /// </summary>
        public virtual ExperimentAuditRecord GenerateExperimentAuditRecord (IAuditTrailLog auditTrailLog)
        {
            return null;
        }
        /// <summary>
        /// Auto-property with no logic: it defaults to false and only reports what was last
        /// assigned.
        /// </summary>
        public virtual Boolean IsThereAnyAbnormalExperiment { get; set; }
        public virtual void CloseAbnormalExperiment () { }
        /// <summary>
        /// Always reports the experiment as not open, whatever the ID.
        /// </summary>
        public virtual bool IsExperimentOpened (Guid experimentId)
        {
            return false;
        }
    }
}
