/*
 * Builds the audit-trail text for adding a gate. The description combines the gate type, the gate
 * name and the operate mode, all taken from the record key. The operation label is a fixed
 * resource, and no old or new value is read.
 */
using TelviVel.Properties;
using System;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 添加门记录
    /// </summary>
    internal class AddGate : DALVEVIK_AuditTrailLog<RecordKeyGateInfo, RecordValueNullValue>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            // Both GateType and IsComposeGate go to the helper, which decides how they combine
            // into the type text.
            string strGateType = RecordInfoUtil.GetGateTypeString(m_recordKey.GateType, m_recordKey.IsComposeGate);
            string strOperateMode = RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode);
            // Arguments fill {0} gate type, {1} gate name and {2} operate mode, in that order.
            return String.Format(Resources.STRING_MESSAGE_ADDGATE, strGateType,
                m_recordKey.Name, strOperateMode);
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_ADDGATE;
        }
    }
}
