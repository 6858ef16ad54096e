/*
 * Describes a change to a tube's record criteria gate. It reports the string key with the old and
 * new gate strings in one resource message, with no fallback for blank values.
 */
using RecordKey = TelviVel.RecordInfo.RecordKeySingleString;
using RecordValue = TelviVel.RecordInfo.RecordValueSingleValue<string>;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 记录Tube RecordCriteriaGate
    /// </summary>
    class SetTubeRecordCriteriaGate : DALVEVIK_AuditTrailLog<RecordKey, RecordValue>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.STRING_MESSAGE_SETTUBERECORDGATE, m_recordKey.Key, m_oldValue.Value, m_newValue.Value);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_SETTUBERECORDGATE;
        }
    }
}
