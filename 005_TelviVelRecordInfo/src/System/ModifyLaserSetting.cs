/*
 * Records a laser setting change with two fixed resource strings. No key or value data is read, so
 * every such record produces identical text.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    /// <summary>
    /// 修改激光配置记录
    /// </summary>
    internal class ModifyLaserSetting : DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueNullValue>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            return Resources.STRING_MESSAGE_MODIFYLASERSETTING;
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_MODIFYLASERSETTING;
        }
    }
}
