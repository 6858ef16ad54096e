/*
 * Produces the audit-trail text for adding a filter configuration. The key's single string fills a
 * resource message, and the operation label is fixed.
 */
using TelviVel.Properties;
using System;

namespace TelviVel.RecordInfo.System
{
    /// <summary>
    /// 添加滤光片配置记录
    /// </summary>
    internal class AddFilter : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueNullValue>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            // Key fills placeholder {0}, and null formats as empty.
            return String.Format(Resources.STRING_MESSAGE_ADDFILTER, m_recordKey.Key);
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_ADDFILTER;
        }
    }
}
