/*
 * Records a change to the data retention settings, held in both the old and new values as an
 * integer and a flag. The flags become the resource true and false texts. The message takes the
 * old integer, old flag, new integer and new flag, in that order.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    /// <summary>
    /// 设置数据保存参数记录
    /// </summary>
    internal class SetSystemRetentionPeriodConfiguration : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueDoubleValue<int, bool>>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            // Value2 is the bool and Value1 is the int, which is passed unchanged. For example,
            // old (30, false) and new (60, true) give 30, the false text, 60 and the true text.
            string strOldChecked = m_oldValue.Value2 ? Resources.BOOLSTRING_TRUE : Resources.BOOLSTRING_FALSE;
            string strNewChecked = m_newValue.Value2 ? Resources.BOOLSTRING_TRUE : Resources.BOOLSTRING_FALSE;
            return string.Format(Resources.STRING_MESSAGE_SETDEFAULTRETENTIONPERIOD_OPTIONS, 
                m_oldValue.Value1, strOldChecked, m_newValue.Value1, strNewChecked);
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_SETDEFAULTRETENTIONPERIOD;
        }
    }
}
