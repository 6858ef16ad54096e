/*
 * Records a system backup. The key's Result flag picks the success or the failure message, so one
 * record type covers both outcomes. The operation label is the same for both outcomes.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    /// <summary>
    /// 系统备份记录
    /// </summary>
    internal class SystemBackup : DALVEVIK_AuditTrailLog<RecordKeyDBOperation, RecordValueNullValue>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            // True selects the success text and false selects the failure text, with no other key
            // data shown.
            if (m_recordKey.Result)
            {
                return Resources.STRING_MESSAGE_SYSTEMBACKUPSUCCESS;
            }
            else
            {
                return Resources.STRING_MESSAGE_SYSTEMBACKUPFAILURE;
            }
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_SYSTEMBACKUP;
        }
    }
}
