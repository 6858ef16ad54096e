/*
 * Describes a change of a statistics table's selected populations for the audit trail. Each list
 * of population names is joined with the localized separator, and the key's operate mode is passed
 * as the last argument.
 */
#region NameSpace
using System.Collections.Generic;
#endregion

namespace TelviVel.RecordInfo.Experiment
{
    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_Statistics_ModifyPopulationSettings)]
    internal class ModifyStatisticsPopulationSettings:
        DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueSingleValue<List<string>>>
    {
        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            string strOperateMode = RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode);

            // An empty list stays an empty string here; it is not replaced by the empty marker.
            string oldSelectedPopulationString = string.Empty;
            foreach (string population in m_oldValue.Value)
            {
                // The separator is added only once the text built so far is non-empty, so leading
                // empty names add nothing; e.g. ["P1", "", "P2"] gives "P1", separator, separator,
                // "P2", while ["", "P1"] gives "P1".
                if (!string.IsNullOrEmpty(oldSelectedPopulationString))
                {
                    oldSelectedPopulationString += Properties.Resources.STRING_TEXT_COMMASYMBOL;
                }

                oldSelectedPopulationString += population;
            }

            string newSelectedPopulationString = string.Empty;
            // The new list is joined by the same rule as the old one.
            foreach (string population in m_newValue.Value)
            {
                if (!string.IsNullOrEmpty(newSelectedPopulationString))
                {
                    newSelectedPopulationString += Properties.Resources.STRING_TEXT_COMMASYMBOL;
                }

                newSelectedPopulationString += population;
            }

            // Arguments are key, old populations, new populations, then operate mode.
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYSTATISTICSPOPULATION,
                m_recordKey.Key,
                oldSelectedPopulationString, newSelectedPopulationString, strOperateMode);
        }

        /// <summary>
        /// get operate string(current language)
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYSTATISTICSPOPULATION;
        }
        #endregion
    }
}
