/*
 * Describes turning a heat map's name display on or off for the audit trail. Each stored bool is
 * mapped to localized visible or invisible text before being placed in the message with the key.
 */
#region NameSpace
#endregion

namespace TelviVel.RecordInfo.Experiment
{
    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_HeatMap_ModifyShowName)]
    internal class ModifyHeatMapShowName :
        DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueSingleValue<bool>>
    {
        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            // The empty starting value is always replaced, since both branches assign a resource
            // string.
            string oldStateString = string.Empty;
            if (m_oldValue.Value)
            {
                oldStateString = Properties.Resources.STRING_TEXT_VISIBLE;
            }
            else
            {
                oldStateString = Properties.Resources.STRING_TEXT_INVISIBLE;
            }

            string newStateString = string.Empty;
            if (m_newValue.Value)
            {
                newStateString = Properties.Resources.STRING_TEXT_VISIBLE;
            }
            else
            {
                newStateString = Properties.Resources.STRING_TEXT_INVISIBLE;
            }

            // The key and the two state texts fill the template in order; true prints as visible
            // and false as invisible.
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYHEATMAPSHOWNAME,
                m_recordKey.Key, oldStateString, newStateString);
        }

        /// <summary>
        /// get operate string(current language)
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYHEATMAPSHOWNAME;
        }
        #endregion
    }
}
