/*
 * Builds audit-trail texts for adding a population hierarchy. The key carries only an operate
 * mode, so the description is the message resource filled with that mode's text, and the operation
 * is a fixed resource.
 */
using log4net;
using log4net.Config;

namespace TelviVel.RecordInfo.Experiment
{
    class AddPopulationHierarchy : DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            string operate = RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode);

            return string.Format(Properties.Resources.STRING_MESSAGE_ADDPOPULATIONHIERARCHY, operate);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_ADDPOPULATIONHIERARCHY;
        }
    }
}
