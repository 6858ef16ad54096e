/*
 * Describes switching whether each tube acquisition limit is used. The inherited OperateID picks
 * event count, time or volume, and each bool is turned into text through
 * RecordInfoUtil.GetUsedString before formatting. The operation method branches on the same three
 * IDs.
 */
using RecordKey = TelviVel.RecordInfo.RecordKeySingleString;
using RecordValue = TelviVel.RecordInfo.RecordValueSingleValue<bool>;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 修改采集参数是否使用
    /// </summary>
    class SetTubeUsedRecordCriteria : DALVEVIK_AuditTrailLog<RecordKey, RecordValue>
    {
        public override string GetDescriptionString()
        {
            // All three branches convert both the old and new bools through the same helper, so
            // their wording is consistent. Only the resource format changes from branch to branch.
            if (OperateID == EnumOperateID.Experiment_Tube_UsedRecordEventCount)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_SETTUBEUSEDRECORDEVENTCOUNT, m_recordKey.Key, RecordInfoUtil.GetUsedString(m_oldValue.Value), RecordInfoUtil.GetUsedString(m_newValue.Value));
            }
            else if (OperateID == EnumOperateID.Experiment_Tube_UsedRecordTime)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_SETTUBEUSEDRECORDTIME, m_recordKey.Key, RecordInfoUtil.GetUsedString(m_oldValue.Value), RecordInfoUtil.GetUsedString(m_newValue.Value));
            }
            else if (OperateID == EnumOperateID.Experiment_Tube_UsedRecordVolume)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_SETTUBEUSEDRECORDVOLUME, m_recordKey.Key, RecordInfoUtil.GetUsedString(m_oldValue.Value), RecordInfoUtil.GetUsedString(m_newValue.Value));
            }
            // Any other OperateID gives an empty description. GetOperationString mirrors this, so
            // a new limit kind needs a branch in both methods.
            return string.Empty;
        }

        public override string GetOperationString()
        {
            if (OperateID == EnumOperateID.Experiment_Tube_UsedRecordEventCount)
            {
                return Properties.Resources.STRING_OPERATION_SETTUBEUSEDRECORDEVENTCOUNT;
            }
            else if (OperateID == EnumOperateID.Experiment_Tube_UsedRecordTime)
            {
                return Properties.Resources.STRING_OPERATION_SETTUBEUSEDRECORDTIME;
            }
            else if (OperateID == EnumOperateID.Experiment_Tube_UsedRecordVolume)
            {
                return Properties.Resources.STRING_OPERATION_SETTUBEUSEDRECORDVOLUME;
            }
            return string.Empty;
        }
    }
}
