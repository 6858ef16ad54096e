/*
 * Records a worksheet page setup change in one formatted message. The message holds the operate
 * mode, then the old page size, orientation and four margins, then the same values for the new
 * setup. The key contributes only the operate mode.
 */
using TelviVel.Properties;
using System;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 页面设置记录
    /// </summary>
    internal class ChangePageSetup : DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueWorksheetPageSetup>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            // Placeholder order is {0} mode, {1} to {6} old size, orientation and left, right, top
            // and bottom margins, then {7} to {12} the same fields of the new value, for thirteen
            // arguments in all.
            return String.Format(Resources.STRING_MESSAGE_CHANGEOPAGESETUP,
                RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode),
                //Oldvalue
                m_oldValue.PageSize, m_oldValue.GetPageOrientationString(), 
                m_oldValue.LeftMargin,m_oldValue.RightMargin, m_oldValue.TopMargin,m_oldValue.BottomMargin,
                //Newvalue
                m_newValue.PageSize, m_newValue.GetPageOrientationString(),
                m_newValue.LeftMargin,m_newValue.RightMargin, m_newValue.TopMargin,m_newValue.BottomMargin
               );
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_CHANGEOPAGESETUP;
        }
    }
}
