/*
 * Records a change to a delay setting. The key's single string is formatted into a resource
 * message, and the operation label is a fixed resource.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    /// <summary>
    /// 修改延时配置记录
    /// </summary>
    internal class ModifyDelaySetting : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueNullValue>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            // Key fills placeholder {0}, and null formats as empty.
            return  string.Format(Resources.STRING_MESSAGE_MODIFYDELAYSETTING, m_recordKey.Key);
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_MODIFYDELAYSETTING;
        }
    }
}
