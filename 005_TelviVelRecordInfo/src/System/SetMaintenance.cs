/*
 * Records a cytometer maintenance action. The description comes entirely from a helper that maps
 * the key's integer to a maintenance item text, and the operation label is fixed.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    /// <summary>
    /// 设置流式细胞仪维护记录
    /// </summary>
    internal class SetMaintenance : DALVEVIK_AuditTrailLog<RecordKeySingleInt, RecordValueNullValue>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            return RecordInfoUtil.GetMaintenanceItem(m_recordKey.Key);
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_MAINTENANCE;
        }
    }
}
