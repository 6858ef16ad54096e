/*
 * Records program startup with two fixed resource strings. The null key and null value contribute
 * nothing, so every such record reads the same.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    /// <summary>
    /// 启动动程序记录
    /// </summary>
    internal class StartupProgram : DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueNullValue>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            return Resources.STRING_MESSAGE_STARTUPPROGRAM;
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_STARTUPPROGRAM;
        }
    }
}
