/*
 * Describes switching a gate's automatic recalculation flag. Only the new bool value is reported,
 * alongside the gate type, name and mode from the key.
 */
using RecordKey = TelviVel.RecordInfo.RecordKeyGateInfo;
using RecordValue = TelviVel.RecordInfo.RecordValueSingleValue<bool>;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 修改门的自动标定状态
    /// </summary>
    class SetAutoRecalculateAutoGateFlag : DALVEVIK_AuditTrailLog<RecordKey, RecordValue>
    {
        public override string GetDescriptionString()
        {
            string gateType = RecordInfoUtil.GetGateTypeString(m_recordKey.GateType, m_recordKey.IsComposeGate);
            string operateMode = RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode);
            // The old value is never read. bool.ToString gives the fixed "True" or "False", not
            // localized text, unlike the resource strings used for signatures.
            return string.Format(Properties.Resources.STRING_MESSAGE_SETGATEAUTORECALCULATEFLAG, gateType, m_recordKey.Name, m_newValue.Value.ToString(), operateMode);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_SETGATEAUTORECALCULAT;
        }
    }
}
