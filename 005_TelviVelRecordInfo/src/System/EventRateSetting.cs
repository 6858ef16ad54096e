/*
 * Records a change to the event acquisition rate setting with two fixed resource strings. Neither
 * the null key nor the null value adds anything, so every such record reads the same.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    /// <summary>
    /// 事件采集速率记录
    /// </summary>
    internal class EventRateSetting : DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueNullValue>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            return  Resources.STRING_MESSAGE_EVENTRATESETTING;
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_EVENTRATESETTING;
        }
    }
}
