/*
 * Turns a gate deletion into display text. The gate key supplies the type, compose flag, name and
 * operate mode. No old or new value is read, so only the key matters.
 */
using CTG_Entities;
using RecordKey = TelviVel.RecordInfo.RecordKeyGateInfo;
using RecordValue = TelviVel.RecordInfo.RecordValueNullValue;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 记录删除门
    /// </summary>
    class DeleteGate : DALVEVIK_AuditTrailLog<RecordKey, RecordValue>
    {
        public override string GetDescriptionString()
        {
            // The gate type text is derived from both GateType and IsComposeGate. The gate name
            // sits between that type and the operate mode in the format arguments.
            string gateType = RecordInfoUtil.GetGateTypeString(m_recordKey.GateType, m_recordKey.IsComposeGate);
            string operateMode = RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode);
            return string.Format(Properties.Resources.STRING_MESSAGE_DELETEGATE, gateType, m_recordKey.Name, operateMode);
        }
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_DELETEGATE;
        }
    }
}
