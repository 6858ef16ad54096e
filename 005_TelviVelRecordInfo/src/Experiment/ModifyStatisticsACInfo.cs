/*
 * Describes a change of a statistics table's AC info settings for the audit trail. Each of the old
 * and new settings objects is rendered as localized text of bead population, bead count and sample
 * volume, or as the empty marker when it is null or holds no setting. The key's operate mode is
 * rendered and passed as the last message argument.
 */
#region NameSpace
using System;
#endregion

namespace TelviVel.RecordInfo.Experiment
{
    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_Statistics_ModifyACInfoSettings)]
    internal class ModifyStatisticsACInfo:
        DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueStatisticsACInfoSettings>
    {
        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            // The operate mode is read from the key and shown as the fourth message argument after
            // both settings.
            string strOperateMode = RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode);
            // The empty marker stays in place when the value is null or all three fields are
            // unset.
            string oldConfigString = Properties.Resources.STRING_EMPTY;
            if (m_oldValue != null)
            {
                // Any one field being set is enough to render the settings; e.g. no population,
                // count 0 and volume 0 gives the empty marker, while count 500 alone renders the
                // text. The absolute value means a negative volume also counts as set.
                if (!string.IsNullOrEmpty(m_oldValue.BeadsPopulation)
                    || m_oldValue.BeadsCount != 0
                    || Math.Abs(m_oldValue.SampleVolume) > 0f)
                {
                    string beadsPopulation = m_oldValue.BeadsPopulation;
                    if (string.IsNullOrEmpty(beadsPopulation))
                    {
                        // A missing population with a count or volume present prints as "####",
                        // keeping the slot filled in the localized text.
                        beadsPopulation = "####";
                    }

                    oldConfigString = string.Format(
                        Properties.Resources.STRING_ACINFO_TEXT, beadsPopulation, m_oldValue.BeadsCount, m_oldValue.SampleVolume);
                }
            }

            string newConfigString = Properties.Resources.STRING_EMPTY;
            if (m_newValue != null)
            {
                if (!string.IsNullOrEmpty(m_newValue.BeadsPopulation)
                    || m_newValue.BeadsCount != 0
                    || Math.Abs(m_newValue.SampleVolume) > 0f)
                {
                    string beadsPopulation = m_newValue.BeadsPopulation;
                    if (string.IsNullOrEmpty(beadsPopulation))
                    {
                        beadsPopulation = "####";
                    }

                    // The new settings use the same rule as the old ones, so both halves of the
                    // message stay comparable.
                    newConfigString = string.Format(
                        Properties.Resources.STRING_ACINFO_TEXT, beadsPopulation, m_newValue.BeadsCount, m_newValue.SampleVolume);
                }
            }

            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYSTATISTICSACINFO,
                m_recordKey.Key, oldConfigString, newConfigString, strOperateMode);
        }

        /// <summary>
        /// get operate string(current language)
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYSTATISTICSACINFO;
        }
        #endregion
    }
}
