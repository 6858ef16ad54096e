/*
 * Describes a change of a gate's colour. The gate key's type, name and mode surround the old and
 * new colours, which are held as integers and turned into Color values only for display.
 */
using System.Drawing;
using RecordKey = TelviVel.RecordInfo.RecordKeyGateInfo;
using RecordValue = TelviVel.RecordInfo.RecordValueSingleValue<int>;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 编辑门的颜色
    /// </summary>
    class EditGateColor : DALVEVIK_AuditTrailLog<RecordKey, RecordValue>
    {
        public override string GetDescriptionString()
        {
            string gateType = RecordInfoUtil.GetGateTypeString(m_recordKey.GateType, m_recordKey.IsComposeGate);
            string operateMode = RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode);
            // Each colour arrives as a packed ARGB int that Color.FromArgb unpacks. For example,
            // -65536 (0xFFFF0000) formats as an opaque colour with A=255, R=255, G=0, B=0.
            return string.Format(Properties.Resources.STRING_MESSAGE_EDITGATECOLOR, gateType, m_recordKey.Name, Color.FromArgb(m_oldValue.Value), Color.FromArgb(m_newValue.Value), operateMode);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_EDITGATECOLOR;
        }
    }
}
