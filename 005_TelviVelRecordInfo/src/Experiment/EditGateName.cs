/*
 * Describes renaming a gate. It fills the resource message with the gate type, the old and new
 * name values, and the operate mode, all read from the gate key and the two string values.
 */
using RecordKey = TelviVel.RecordInfo.RecordKeyGateInfo;
using RecordValue = TelviVel.RecordInfo.RecordValueSingleValue<string>;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 修改门的名称
    /// </summary>
    class EditGateName : DALVEVIK_AuditTrailLog<RecordKey, RecordValue>
    {
        public override string GetDescriptionString()
        {
            string gateType = RecordInfoUtil.GetGateTypeString(m_recordKey.GateType, m_recordKey.IsComposeGate);
            string operateMode = RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode);
            // Unlike the other gate records, the key's Name is not passed here. The old and new
            // values take its place between the type and the mode.
            return string.Format(Properties.Resources.STRING_MESSAGE_EDITGATENAME, gateType, m_oldValue.Value, m_newValue.Value, operateMode);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_EDITGATENAME;
        }
    }
}
