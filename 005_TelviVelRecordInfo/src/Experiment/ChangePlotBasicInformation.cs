/*
 * Records a change to a plot's basic information. The old and new values each render themselves as
 * text for the plot's type. Those two texts are combined with the plot type name, the axis names
 * and the operate mode from the key.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 改变图基本信息记录
    /// </summary>
    internal class ChangePlotBasicInformation : DALVEVIK_AuditTrailLog<RecordKeyPlotInfo, RecordValuePlotBasicInformation>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            string strOperateMode = RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode);
            // PlotType is cast to EnumPlotType for the rendering call, and the old and new values
            // are both rendered under this one type from the key.
            string strOldValue = m_oldValue.GetBasicInformationString((EnumPlotType)m_recordKey.PlotType);
            string strNewValue = m_newValue.GetBasicInformationString((EnumPlotType)m_recordKey.PlotType);
            // Order is {0} plot type, {1} X axis, {2} Y axis, {3} mode, {4} old text and {5} new
            // text.
            return string.Format(Resources.STRING_MESSAGE_CHANGEBASICINFO, 
                RecordInfoUtil.GetPlotTypeName(m_recordKey.PlotType), m_recordKey.XAxisName, m_recordKey.YAxisName,
                strOperateMode, strOldValue,strNewValue);
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_CHANGEBASICINFO;
        }
    }
}
