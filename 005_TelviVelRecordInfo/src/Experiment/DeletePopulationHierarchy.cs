/*
 * Builds the audit-trail texts for deleting a population hierarchy. The description is the message
 * resource filled with the operate-mode text, and the operation is fixed.
 */
using log4net;
using log4net.Config;

namespace TelviVel.RecordInfo.Experiment
{
    class DeletePopulationHierarchy : DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            string operate = RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode);
            return string.Format(Properties.Resources.STRING_MESSAGE_DELETEPOPULATIONHIERARCHY, operate);
        }
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_DELETEPOPULATIONHIERARCHY;
        }
    }
}
