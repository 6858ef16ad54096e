/*
 * Records a change of sample injection mode. The old and new sampling mode enum values are turned
 * into display text and placed in one resource message. The null key contributes nothing.
 */
using TelviVel.Properties;
using BeldeVel;

namespace TelviVel.RecordInfo.System
{
    /// <summary>
    /// 修改进样模式记录
    /// </summary>
    internal class ChangeSampleInjectionMode : DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueSingleValue<EnumSamplingMode>>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            // Both modes go through the same helper before filling {0} old and {1} new, so mode
            // names stay consistent across the two positions.
            string strOldSamplingMode = RecordInfoUtil.GetSamplingModeString(m_oldValue.Value);
            string strNewSamplingMode = RecordInfoUtil.GetSamplingModeString(m_newValue.Value);
            return string.Format(Resources.STRING_MESSAGE_CHANGESAMPLEINJECTIONMODE, strOldSamplingMode, strNewSamplingMode);
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_CHANGESAMPLEINJECTIONMODE;
        }
    }
}
