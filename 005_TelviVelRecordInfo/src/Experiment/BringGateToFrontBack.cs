/*
 * Records moving a gate to the front or the back of its plot. The boolean new value chooses the
 * direction: true means bring to front and false means send to back. Both methods branch on that
 * value, so the description and the operation label always agree. The key supplies the gate name,
 * the plot type and the owner plot's axis names.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 门标置前置后记录
    /// </summary>
    internal class BringGateToFrontBack : DALVEVIK_AuditTrailLog<RecordKeyGateInfo, RecordValueSingleValue<bool>>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            string strOperateMode = RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode);
            string strDescription;
            // Only m_newValue is read, so the old value plays no part in the text.
            if (m_newValue.Value)
            {
                strDescription = Resources.STRING_MESSAGE_BRINGTOFRONT;
            }
            else
            {
                strDescription = Resources.STRING_MESSAGE_SENDTOBACK;
            }
            // One argument list serves both messages: {0} name, {1} plot type name, {2} X axis,
            // {3} Y axis and {4} operate mode.
            return string.Format(strDescription,
                m_recordKey.Name,
                RecordInfoUtil.GetPlotTypeName(m_recordKey.PlotType),
                m_recordKey.OwnerPlotXAxleName,
                m_recordKey.OwnerPlotYAxleName,
                strOperateMode
                );
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            // This mirrors the branch in GetDescriptionString, so both must change together.
            if (m_newValue.Value)
            {
                return Resources.STRING_OPERATION_BRINGTOFRONT;
            }
            else
            {
                return Resources.STRING_OPERATION_SENDTOBACK;
            }
        }
    }
}
