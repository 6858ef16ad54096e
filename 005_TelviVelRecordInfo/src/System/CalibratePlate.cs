/*
 * Produces the audit-trail text for calibrating a plate. The key's single string is formatted into
 * a resource message, and the operation label is a fixed resource.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    /// <summary>
    /// 标定板记录
    /// </summary>
    internal class CalibratePlate : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueNullValue>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            // Key fills placeholder {0}, and null formats as empty.
            return string.Format(Resources.STRING_MESSAGE_CALIBRATEPLATE, m_recordKey.Key);
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_CALIBRATEPLATE;
        }
    }
}
