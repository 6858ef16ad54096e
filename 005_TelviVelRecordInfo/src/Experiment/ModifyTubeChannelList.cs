/*
 * Describes a change of a tube's channel list for the audit trail. Each list is joined with the
 * localized separator, or shown as the localized empty marker when it has no channels.
 */
#region NameSpace
using System.Collections.Generic;
#endregion

namespace TelviVel.RecordInfo.Experiment
{
    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_Tube_ModifyChannelList)]
    internal class ModifyTubeChannelList:
        DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueSingleValue<List<string>>>
    {
        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            List<string> oldvalue = m_oldValue.Value;
            string oldOutputString = string.Empty;
            // An empty list prints the empty marker rather than blank text, so a cleared channel
            // list is still readable.
            if (oldvalue.Count == 0)
            {
                oldOutputString = Properties.Resources.STRING_EMPTY;
            }
            else
            {
                for (int i = 0; i < oldvalue.Count; i++)
                {
                    // The separator goes before every element but the first, by index, so ["FL1",
                    // "FL2"] gives "FL1", separator, "FL2"; an empty name in the list still gets
                    // its separator.
                    if (i > 0)
                    {
                        oldOutputString += Properties.Resources.STRING_TEXT_COMMASYMBOL;
                    }
                    oldOutputString += oldvalue[i];
                }
            }

            List<string> newvalue = m_newValue.Value;
            string newOutputString = string.Empty;
            // The new list uses the same empty-marker rule as the old one.
            if (newvalue.Count == 0)
            {
                newOutputString = Properties.Resources.STRING_EMPTY;
            }
            else
            {
                for (int i = 0; i < newvalue.Count; i++)
                {
                    if (i > 0)
                    {
                        newOutputString += Properties.Resources.STRING_TEXT_COMMASYMBOL;
                    }
                    newOutputString += newvalue[i];
                }
            }

            // The key and both joined lists fill the template's three slots.
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYTUBECHANNELLIST, m_recordKey.Key,
                oldOutputString, newOutputString);
        }

        /// <summary>
        /// get operate string(current language)
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYTUBECHANNELLIST;
        }
        #endregion
    }
}
