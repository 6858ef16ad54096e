/*
 * Records a tube being run, recorded or appended. The inherited operate ID picks both the message
 * and the operation label. Each message carries the tube name from the key and the long new value.
 * Both methods test the same three IDs in the same order, and any other ID yields an empty string
 * from each.
 */
using TelviVel.Properties;
using System;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 样本采集记录，运行，记录和添加样本时都会执行该操作
    /// </summary>
    internal class CollectTube : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueSingleValue<long>>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        public override string GetDescriptionString()
        {
            // Only the Run, Record and Append IDs are handled, so any further tube operation needs
            // a branch in both methods.
            if (OperateID == EnumOperateID.Experiment_Tube_Run)
            {
                return String.Format(Resources.STRING_MESSAGE_COLLECTTUBE, m_recordKey.Key,  m_newValue.Value);
            }
            else if (OperateID == EnumOperateID.Experiment_Tube_Record)
            {
                return String.Format(Resources.STRING_MESSAGE_RECORDTUBE, m_recordKey.Key, m_newValue.Value);
            }
            else if (OperateID == EnumOperateID.Experiment_Tube_Append)
            {
                return String.Format(Resources.STRING_MESSAGE_APPENDTUBE, m_recordKey.Key, m_newValue.Value);
            }
            // This is reached for any other operate ID, and the old value is never read.
            return string.Empty;
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            if (OperateID == EnumOperateID.Experiment_Tube_Run)
            {
                return Resources.STRING_OPERATION_COLLECTTUBE;
            }
            else if (OperateID == EnumOperateID.Experiment_Tube_Record)
            {
                return Resources.STRING_OPERATION_RECORDTUBE;
            }
            else if (OperateID == EnumOperateID.Experiment_Tube_Append)
            {
                return Resources.STRING_OPERATION_APPENDTUBE;
            }
            // Returning empty here matches the description's fallback for the same unhandled IDs.
            return string.Empty;
        }
    }
}
