/*
 * Gives fixed text for recovering experiment logs. Both strings come straight from resources, and
 * neither the key nor the values are read, so every instance describes itself the same way.
 */
using RecordKey = TelviVel.RecordInfo.RecordKeyNull;
using RecordValue = TelviVel.RecordInfo.RecordValueNullValue;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 恢复实验日志
    /// </summary>
    class RecoverExperimentLogs : DALVEVIK_AuditTrailLog<RecordKey, RecordValue>
    {
        public override string GetDescriptionString()
        {
            return Properties.Resources.STRING_MESSAGE_RECOVEREXPERIMENTLOGS;
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_RECOVEREXPERIMENTLOGS;
        }
    }
}
