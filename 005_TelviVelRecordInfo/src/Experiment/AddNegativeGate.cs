/*
 * Produces the audit-trail text for adding a negative gate. The key's single string is formatted
 * into a resource message, the operation label is fixed, and the null value is never read.
 */
using TelviVel.Properties;
using System;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 添加阴门记录
    /// </summary>
    internal class AddNegativeGate : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueNullValue>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            // Key fills placeholder {0}, and a null Key formats as an empty string.
            return String.Format(Resources.STRING_MESSAGE_ADDNEGATIVEGATE, m_recordKey.Key);
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_ADDNEGATIVEGATE;
        }
    }
}
