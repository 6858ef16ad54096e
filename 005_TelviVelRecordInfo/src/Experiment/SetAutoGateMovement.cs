/*
 * Describes a change to a gate's movement setting. It fills the resource message with the gate
 * type and name, the old and new integers, and the operate mode from the key.
 */
using RecordKey = TelviVel.RecordInfo.RecordKeyGateInfo;
using RecordValue = TelviVel.RecordInfo.RecordValueSingleValue<int>;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 修改门的Movement
    /// </summary>
    class SetAutoGateMovement : DALVEVIK_AuditTrailLog<RecordKey, RecordValue>
    {
        public override string GetDescriptionString()
        {
            string gateType = RecordInfoUtil.GetGateTypeString(m_recordKey.GateType, m_recordKey.IsComposeGate);
            string operateMode = RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode);
            // The argument order is type, name, old value, new value, mode. It must match the
            // placeholder order in the STRING_MESSAGE_SETAUTOGATEMOVEMENT resource.
            return string.Format(Properties.Resources.STRING_MESSAGE_SETAUTOGATEMOVEMENT, gateType, m_recordKey.Name, m_oldValue.Value.ToString(), m_newValue.Value.ToString(), operateMode);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_SETAUTOGATEMOVEMENT;
        }
    }
}
