/*
 * Describes a change to a tube's remarks. It shows the string key with the old and new remarks,
 * and replaces blank remarks with a resource placeholder so an empty side still reads as
 * something.
 */
using CTG_Entities;
using RecordKey = TelviVel.RecordInfo.RecordKeySingleString;
using RecordValue = TelviVel.RecordInfo.RecordValueSingleValue<string>;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 记录修改Experiment.Tubes[i].Remarks
    /// </summary>
    class ModifyTubeRemarks : DALVEVIK_AuditTrailLog<RecordKey, RecordValue>
    {
        public override string GetDescriptionString()
        {
            string oldRemarks = m_oldValue.Value;
            // A null or empty old or new value becomes STRING_EMPTY. For example, clearing the
            // remarks "abc" shows "abc" and that placeholder rather than a missing value.
            if (string.IsNullOrEmpty(oldRemarks))
            {
                oldRemarks = Properties.Resources.STRING_EMPTY;
            }
            string newRemarks = m_newValue.Value;
            if (string.IsNullOrEmpty(newRemarks))
            {
                newRemarks = Properties.Resources.STRING_EMPTY;
            }
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYTUBEREMARKS, m_recordKey.Key, oldRemarks, newRemarks);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_EDITTUBEREMARKS;
        }
    }
}
