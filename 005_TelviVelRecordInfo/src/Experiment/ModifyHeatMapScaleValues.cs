/*
 * Builds the audit-trail text for a change of a heat map's scale values, stored as lists of
 * doubles. Each list is rendered into one string, element by element, with a localized separator
 * between elements. Each list uses its own percent-mode flag from the key, so old and new values
 * can be shown with different precision. The two classes differ only in how the parameter label is
 * obtained: read from the key, or built from a one-color flag and a zero-based index.
 */
#region NameSpace
using System.Collections.Generic;
#endregion

namespace TelviVel.RecordInfo.Experiment
{
    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_HeatMap_ModifyScaleValues)]
    internal class ModifyHeatMapScaleValues :
        DALVEVIK_AuditTrailLog<RecordKeyHeatMapScaleValue, RecordValueSingleValue<List<double>>>
    {
        #region Private Member
        /// <summary>
        /// Actual values show at least one integer digit and up to three decimals, e.g. 0.12345
        /// prints as "0.123" and 2.0 as "2"; the decimal separator follows the current culture.
        /// </summary>
        private const string ActualValueShowFormatString = @"#0.###";

        /// <summary>
        /// Percent values show up to two decimals and are not multiplied by 100, e.g. 45.5 prints
        /// as "45.5" and 12.3456 as "12.35".
        /// </summary>
        private const string PercentValueShowFormatString = @"##0.##";
        #endregion

        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            string oldValuesString = string.Empty;
            // An empty list leaves the string empty; nothing is substituted for it.
            for (int i = 0; i < m_oldValue.Value.Count; i++)
            {
                // The separator goes before every element except the first, so [1, 2.5] becomes
                // "1", the separator, then "2.5".
                if (i > 0)
                {
                    oldValuesString += Properties.Resources.STRING_TEXT_COMMASYMBOL;
                }

                string valueString;
                // The old list is formatted by the old mode flag only, even if the new list uses
                // the other mode.
                if (m_recordKey.OldUsePercentMode)
                {
                    valueString = m_oldValue.Value[i].ToString(PercentValueShowFormatString);
                }
                else
                {
                    valueString = m_oldValue.Value[i].ToString(ActualValueShowFormatString);
                }

                oldValuesString += valueString;
            }
            
            string newValuesString = string.Empty;
            for (int i = 0; i < m_newValue.Value.Count; i++)
            {
                if (i > 0)
                {
                    newValuesString += Properties.Resources.STRING_TEXT_COMMASYMBOL;
                }

                string valueString;
                // The new list follows NewUsePercentMode, so a switch from actual values to
                // percent changes the precision between the two halves of the message.
                if (m_recordKey.NewUsePercentMode)
                {
                    valueString = m_newValue.Value[i].ToString(PercentValueShowFormatString);
                }
                else
                {
                    valueString = m_newValue.Value[i].ToString(ActualValueShowFormatString);
                }

                newValuesString += valueString;
            }

            // The parameter name comes straight from the key here; the second class builds it
            // instead.
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYHEATMAPSCALEVALUES,
                m_recordKey.HeatMapName, m_recordKey.ParameterName, oldValuesString, newValuesString);
        }

        /// <summary>
        /// get operate string(current language)
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYHEATMAPSCALEVALUES;
        }
        #endregion
    }

    /// <summary>
    /// Same rendering as ModifyHeatMapScaleValues, but the key stores a one-color flag and
    /// parameter index instead of a parameter name.
    /// </summary>
    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_HeatMap_ModifyScaleValues2)]
    internal class ModifyHeatMapScaleValues2 :
        DALVEVIK_AuditTrailLog<RecordKeyHeatMapScaleValue2, RecordValueSingleValue<List<double>>>
    {
        #region Private Member
        private const string ActualValueShowFormatString = @"#0.###";

        private const string PercentValueShowFormatString = @"##0.##";
        #endregion

        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            string oldValuesString = string.Empty;
            for (int i = 0; i < m_oldValue.Value.Count; i++)
            {
                if (i > 0)
                {
                    oldValuesString += Properties.Resources.STRING_TEXT_COMMASYMBOL;
                }

                string valueString;
                if (m_recordKey.OldUsePercentMode)
                {
                    valueString = m_oldValue.Value[i].ToString(PercentValueShowFormatString);
                }
                else
                {
                    valueString = m_oldValue.Value[i].ToString(ActualValueShowFormatString);
                }

                oldValuesString += valueString;
            }

            string newValuesString = string.Empty;
            for (int i = 0; i < m_newValue.Value.Count; i++)
            {
                if (i > 0)
                {
                    newValuesString += Properties.Resources.STRING_TEXT_COMMASYMBOL;
                }

                string valueString;
                if (m_recordKey.NewUsePercentMode)
                {
                    valueString = m_newValue.Value[i].ToString(PercentValueShowFormatString);
                }
                else
                {
                    valueString = m_newValue.Value[i].ToString(ActualValueShowFormatString);
                }

                newValuesString += valueString;
            }

            // GetParameterName fills the second slot, so the message template stays shared with
            // the first class.
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYHEATMAPSCALEVALUES,
                m_recordKey.HeatMapName, GetParameterName(), oldValuesString, newValuesString);
        }

        /// <summary>
        /// get operate string(current language)
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYHEATMAPSCALEVALUES;
        }
        #endregion

        #region private Methods
        /// <summary>
        /// 获取参数名字
        /// </summary>
        private string GetParameterName()
        {
            // In one-color mode the scale applies to all parameters together, so the
            // all-parameters text replaces a number.
            if (m_recordKey.OneColorMode)
            {
                return Properties.Resources.STRING_HEATMAP_ALLPARAMETERS;
            }

            // The zero-based index is shown one-based, e.g. index 0 prints as parameter 1.
            return string.Format(Properties.Resources.STRING_HEATMAP_PARAMETER, m_recordKey.ParameterIndex + 1);
        }
        #endregion
    }
}
