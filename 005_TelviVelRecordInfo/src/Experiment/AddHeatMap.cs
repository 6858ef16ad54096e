/*
 * Produces the audit-trail text for adding a heat map. The only variable part is the record key's
 * single string, formatted into a resource message; the operation label is fixed.
 */
using TelviVel.Properties;
using System;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 增加热性图
    /// </summary>
    internal class AddHeatMap : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueNullValue>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            // Key fills placeholder {0}, and a null Key formats as an empty string.
            return String.Format(Resources.STRING_MESSAGE_ADDHEATMAP, m_recordKey.Key);
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_ADDHEATMAP;
        }
    }
}
