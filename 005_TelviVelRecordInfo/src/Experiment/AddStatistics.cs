/*
 * Builds audit-trail texts for adding statistics. The description fills the message resource with
 * the operate-mode text, and the operation name is a fixed resource string.
 */
using log4net;
using log4net.Config;

namespace TelviVel.RecordInfo.Experiment
{
    class AddStatistics : DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            string operate = RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode);

            return string.Format(Properties.Resources.STRING_MESSAGE_ADDSTATISTICS, operate);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_ADDSTATISTICS;
        }
    }
}
