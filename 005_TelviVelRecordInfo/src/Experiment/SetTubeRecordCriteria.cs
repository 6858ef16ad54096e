/*
 * Describes a change to one of three tube acquisition limits, chosen by the inherited OperateID:
 * event count, time or volume. Every branch formats the string key with the old and new integers.
 * The two methods test the same IDs, and both fall back to an empty string.
 */
using RecordKey = TelviVel.RecordInfo.RecordKeySingleString;
using RecordValue = TelviVel.RecordInfo.RecordValueSingleValue<int>;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 设置采集参数
    /// </summary>
    class SetTubeRecordCriteria : DALVEVIK_AuditTrailLog<RecordKey, RecordValue>
    {
        public override string GetDescriptionString()
        {
            // The three branches differ only in their resource format. They share the key, old and
            // new arguments, so the value's unit is whatever each format implies.
            if (OperateID == EnumOperateID.Experiment_Tube_RecordEventCount)
            {
                // The ints are boxed and formatted by string.Format itself. For example, 10000
                // changed to 20000 prints as "10000" and "20000" unless the format adds a
                // specifier.
                return string.Format(Properties.Resources.STRING_MESSAGE_SETTUBERECORDEVENTCOUNT, m_recordKey.Key, m_oldValue.Value, m_newValue.Value);
            }
            else if (OperateID == EnumOperateID.Experiment_Tube_RecordTime)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_SETTUBERECORDTIME, m_recordKey.Key, m_oldValue.Value, m_newValue.Value);
            }
            else if (OperateID == EnumOperateID.Experiment_Tube_RecordVolume)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_SETTUBERECORDVOLUME, m_recordKey.Key, m_oldValue.Value, m_newValue.Value);
            }
            // An unrecognised OperateID yields an empty message, matching the empty operation text
            // below.
            return string.Empty;
        }

        public override string GetOperationString()
        {
            if (OperateID == EnumOperateID.Experiment_Tube_RecordEventCount)
            {
                return Properties.Resources.STRING_OPERATION_SETTUBERECORDEVENTCOUNT;
            }
            else if (OperateID == EnumOperateID.Experiment_Tube_RecordTime)
            {
                return Properties.Resources.STRING_OPERATION_SETTUBERECORDTIME;
            }
            else if (OperateID == EnumOperateID.Experiment_Tube_RecordVolume)
            {
                return Properties.Resources.STRING_OPERATION_SETTUBERECORDVOLUME;
            }
            return string.Empty;
        }
    }
}
