/*
 * Describes a change of the All Events colour. There is no gate to name, so the key contributes
 * only its operate mode, and the old and new ints are shown as Color values.
 */
using System.Drawing;
using RecordKey = TelviVel.RecordInfo.RecordKeyNull;
using RecordValue = TelviVel.RecordInfo.RecordValueSingleValue<int>;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 修改All Events门的颜色
    /// </summary>
    class ModifiyAllEventsColor : DALVEVIK_AuditTrailLog<RecordKey, RecordValue>
    {
        public override string GetDescriptionString()
        {
            string operateMode = RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode);
            // Color.FromArgb reads each int as packed ARGB. For example, -16776961 (0xFF0000FF)
            // prints with A=255, R=0, G=0, B=255.
            return string.Format(Properties.Resources.STRING_MESSAGE_EDITALLEVENTSCOLOR, Color.FromArgb(m_oldValue.Value), Color.FromArgb(m_newValue.Value), operateMode);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFIYALLEVENTSCOLOR;
        }
    }
}
