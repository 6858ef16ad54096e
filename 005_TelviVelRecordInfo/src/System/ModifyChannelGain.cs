/*
 * Describes a channel gain change as a fixed English sentence naming the channel from the key,
 * with the old and new integer gains. For example, key A going from 500 to 650 reads Change A gain
 * from 500 to 650.
 */
using TelviVel.Properties;
using System.Linq;

namespace TelviVel.RecordInfo.System
{
    /// <summary>
    /// 修改通道增益记录
    /// </summary>
    internal class ModifyChannelGain : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueSingleValue<int>>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            return string.Format("Change {0} gain from {1} to {2}",
                m_recordKey.Key, m_oldValue.Value, m_newValue.Value);
        }
    }
}
