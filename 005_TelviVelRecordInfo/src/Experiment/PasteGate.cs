/*
 * Describes pasting a gate. It reports the gate type, name and operate mode along with the owner
 * plot's X and Y axis names, taken from the gate key.
 */
using RecordKey = TelviVel.RecordInfo.RecordKeyGateInfo;
using RecordValue = TelviVel.RecordInfo.RecordValueNullValue;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 粘贴门
    /// </summary>
    class PasteGate : DALVEVIK_AuditTrailLog<RecordKey, RecordValue>
    {
        /// <summary>
        /// This fallback Y axis label is a literal rather than a resource string, so it stays in
        /// English in every language.
        /// </summary>
        private const string COUNT_TEXT = "Count";
        public override string GetDescriptionString()
        {
            string gateType = RecordInfoUtil.GetGateTypeString(m_recordKey.GateType, m_recordKey.IsComposeGate);
            string operateMode = RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode);
            string yAxleName = m_recordKey.OwnerPlotYAxleName;
            // The fallback applies when the Y axis name is null or empty. The X axis name gets no
            // such fallback.
            if (string.IsNullOrEmpty(yAxleName))
            {
                yAxleName = COUNT_TEXT;
            }
            return string.Format(Properties.Resources.STRING_MESSAGE_PASTEGATE, gateType, m_recordKey.Name, m_recordKey.OwnerPlotXAxleName, yAxleName, operateMode);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_PASTEGATE;
        }
    }
}
