/*
 * Describes a change to a gate's extent. The gate type, name and mode come from the key, and the
 * old and new integer values are converted with ToString before formatting.
 */
using RecordKey = TelviVel.RecordInfo.RecordKeyGateInfo;
using RecordValue = TelviVel.RecordInfo.RecordValueSingleValue<int>;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 修改门的Extent
    /// </summary>
    class SetAutoGateExtent : DALVEVIK_AuditTrailLog<RecordKey, RecordValue>
    {
        public override string GetDescriptionString()
        {
            string gateType = RecordInfoUtil.GetGateTypeString(m_recordKey.GateType, m_recordKey.IsComposeGate);
            string operateMode = RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode);
            // The ints are converted with ToString and no format specifier, so the current culture
            // decides their text. For example, 5 changed to 8 shows as "5" and "8".
            return string.Format(Properties.Resources.STRING_MESSAGE_SETAUTOGATEEXTENT, gateType, m_recordKey.Name, m_oldValue.Value.ToString(), m_newValue.Value.ToString(), operateMode);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_SETAUTOGATEEXTENT;
        }
    }
}
