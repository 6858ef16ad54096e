/*
 * Describes moving an experiment, a compensation experiment or a template for the audit trail with
 * one class. The attribute registers all three operate IDs, and each method checks the entry's
 * OperateID to choose the matching message or operation resource. Both methods return an empty
 * string for any other ID.
 */
#region NameSpace
#endregion

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// Every ID listed here needs a branch in both methods below, or its entries get empty text.
    /// </summary>
    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_Move,
        EnumOperateID.Experiment_MoveCompensation,
        EnumOperateID.Experiment_MoveTemplate)]
    internal class MoveExperiment :
        DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueSingleValue<string>>
    {
        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            // The three branches pass the same arguments, key then old and new values, and differ
            // only in the resource template.
            if (OperateID == EnumOperateID.Experiment_Move)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_MOVEEXPERIMENT,
                    m_recordKey.Key, m_oldValue.Value, m_newValue.Value);
            }
            else if (OperateID == EnumOperateID.Experiment_MoveCompensation)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_MOVECOMPENSATIONEXPERIMENT,
                    m_recordKey.Key, m_oldValue.Value, m_newValue.Value);
            }
            else if (OperateID == EnumOperateID.Experiment_MoveTemplate)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_MOVETEMPLATE,
                    m_recordKey.Key, m_oldValue.Value, m_newValue.Value);
            }

            // An OperateID outside the three handled ones yields an empty description.
            return string.Empty;
        }

        /// <summary>
        /// get operate string(current language)
        /// </summary>
        public override string GetOperationString()
        {
            // The branches mirror those of GetDescriptionString, so one ID always picks the
            // matching operation label.
            if (OperateID == EnumOperateID.Experiment_Move)
            {
                return Properties.Resources.STRING_OPERATION_MOVEEXPERIMENT;
            }
            else if (OperateID == EnumOperateID.Experiment_MoveCompensation)
            {
                return Properties.Resources.STRING_OPERATION_MOVECOMPENSATIONEXPERIMENT;
            }
            else if (OperateID == EnumOperateID.Experiment_MoveTemplate)
            {
                return Properties.Resources.STRING_OPERATION_MOVETEMPLATE;
            }

            // An unhandled OperateID yields an empty operation label.
            return string.Empty;
        }
        #endregion
    }
}
