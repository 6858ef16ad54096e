/*
 * Produces the audit-trail text for adding a detector configuration. The key's single string is
 * formatted into a resource message, and the operation label is a fixed resource.
 */
using TelviVel.Properties;
using CTG_Entities;
using ZenmeTia;
using System;

namespace TelviVel.RecordInfo.System
{
    /// <summary>
    /// 添加探测器配置记录
    /// </summary>
    internal class AddDetectorConfiguration : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueNullValue>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            // The configuration name from Key fills {0}, and null formats as empty.
            return String.Format(Resources.STRING_MESSAGE_ADDDETECTOR, m_recordKey.Key);
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_ADDDETECTOR;
        }
    }
}
