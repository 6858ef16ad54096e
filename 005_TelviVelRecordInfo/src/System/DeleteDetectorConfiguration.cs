/*
 * Produces the audit-trail text for deleting a detector configuration. The key's single string is
 * formatted into a resource message, and the label is fixed.
 */
using TelviVel.Properties;
using System;

namespace TelviVel.RecordInfo.System
{
    /// <summary>
    /// 删除探测器配置记录
    /// </summary>
    internal class DeleteDetectorConfiguration : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueNullValue>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            // Key fills placeholder {0}, and null formats as empty.
            return String.Format(Resources.STRING_MESSAGE_DELETEDETECTOR, m_recordKey.Key);
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_DELETEDETECTOR;
        }
    }
}
