/*
 * Builds the audit-trail text for adding a plate or other sample carrier. Both the description and
 * the operation label include the carrier's type name, so the label varies with the carrier type
 * instead of being fixed.
 */
using TelviVel.Properties;
using ZenmeTia;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 添加板
    /// </summary>
    internal class AddPlate : DALVEVIK_AuditTrailLog<RecordKeySampleCarrier, RecordValueNullValue>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            // The type name fills {0} and the carrier name fills {1}.
            return string.Format(Resources.STRING_MESSAGE_ADDPLATE, 
                m_recordKey.GetTypeName(), m_recordKey.CarrierName);
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            // The operation label is formatted too, with the type name in {0}.
            return string.Format(Resources.STRING_OPERATION_ADDPLATE, m_recordKey.GetTypeName());
        }
    }
}
