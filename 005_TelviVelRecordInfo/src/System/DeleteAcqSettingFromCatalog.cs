/*
 * Produces the audit-trail text for deleting an acquisition setting from the catalog. The key's
 * single string is formatted into a resource message, and the label is fixed.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    /// <summary>
    /// 删除测试模板记录
    /// </summary>
    internal class DeleteAcqSettingFromCatalog : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueNullValue>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            // Key fills placeholder {0}, and null formats as empty.
            return string.Format(Resources.STRING_MESSAGE_DELETEACQSETTINGFROMCATALOG, m_recordKey.Key);
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_DELETEACQSETTINGFROMCATALOG;
        }
    }
}
