/*
 * Records an option change. When the inherited operate ID is the QC setting ID, both methods
 * return fixed QC texts. For every other ID, the description names the option type from the key
 * and the label is the generic option label.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    /// <summary>
    /// 修改参数选项
    /// </summary>
    internal class ModifyOption : DALVEVIK_AuditTrailLog<RecordKeyOption, RecordValueNullValue>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            // The QC check comes first and bypasses the key entirely.
            if(OperateID == EnumOperateID.System_QC_Setting)
            {
                return Resources.STRING_MESSAGE_MODIFYQCSETTING;
            }
            else
            {
                // OptionType is read only on this path, so QC setting records do not depend on the
                // key's option type.
                string strOptionType = RecordInfoUtil.GetOptionTypeString(m_recordKey.OptionType);
                return string.Format(Resources.STRING_MESSAGE_MODIFYOPTION, strOptionType);
            }
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            if (OperateID == EnumOperateID.System_QC_Setting)
            {
                return Resources.STRING_OPERATION_MODIFYQCSETTING;
            }
            else
            {
                return Resources.STRING_OPERATION_MODIFYOPTION;
            }
        }
    }
}
