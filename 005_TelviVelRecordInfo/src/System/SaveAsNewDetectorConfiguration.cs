/*
 * Records saving a detector configuration under a new name. The description uses both strings of a
 * two-string key, and the operation label is a fixed resource.
 */
using TelviVel.Properties;
using CTG_Entities;
using ZenmeTia;
using System;

namespace TelviVel.RecordInfo.System
{
    /// <summary>
    /// 另存为探测器配置记录
    /// </summary>
    internal class SaveAsNewDetectorConfiguration : DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueNullValue>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            // Key1 fills {0} and Key2 fills {1}, and null parts format as empty.
            return String.Format(Resources.STRING_MESSAGE_SAVEASNEWDETECTOR, m_recordKey.Key1, m_recordKey.Key2);
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_SAVEASNEWDETECTOR;
        }
    }
}
