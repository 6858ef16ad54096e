/*
 * Records add, delete and change events for tube custom signals, with the inherited OperateID
 * choosing the form. Adding and deleting use only the two string keys. Name and formula changes
 * also show the old and new strings. The two methods branch on the same four IDs in the same
 * order.
 */
using RecordKey = TelviVel.RecordInfo.RecordKeyDoubleString;
using RecordValue = TelviVel.RecordInfo.RecordValueSingleValue<string>;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 记录客户自定义参数
    /// </summary>
    class SetTubeCustomSignal : DALVEVIK_AuditTrailLog<RecordKey, RecordValue>
    {
        public override string GetDescriptionString()
        {
            // Each branch passes Key1 then Key2 first. Only the modify branches also pass values,
            // so add and delete never read m_oldValue or m_newValue.
            if (OperateID == EnumOperateID.Experiment_Tube_AddCustomSignal)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_ADDCUSTOMSIGNAL, m_recordKey.Key1, m_recordKey.Key2);
            }
            else if (OperateID == EnumOperateID.Experiment_Tube_DeleteCustomSignal)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_DELETECUSTOMSIGNAL, m_recordKey.Key1, m_recordKey.Key2);
            }
            else if (OperateID == EnumOperateID.Experiment_Tube_ModifyCustomSignalName)
            {
                // For a name change, the old and new values are the signal names. For the formula
                // branch below, they are the formulas, with the same argument positions.
                return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYCUSTOMSIGNALNAME, m_recordKey.Key1, m_recordKey.Key2, m_oldValue.Value, m_newValue.Value);
            }
            else if (OperateID == EnumOperateID.Experiment_Tube_ModifyCustomSignalFormula)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYCUSTOMSIGNALFORMULA, m_recordKey.Key1, m_recordKey.Key2, m_oldValue.Value, m_newValue.Value);
            }
            // Any OperateID not in the four handled ones gives empty text from both methods. A new
            // signal action must therefore be added in both places.
            return string.Empty;
        }

        public override string GetOperationString()
        {
            if (OperateID == EnumOperateID.Experiment_Tube_AddCustomSignal)
            {
                return Properties.Resources.STRING_OPERATION_ADDCUSTOMSIGNAL;
            }
            else if (OperateID == EnumOperateID.Experiment_Tube_DeleteCustomSignal)
            {
                return Properties.Resources.STRING_OPERATION_DELETECUSTOMSIGNAL;
            }
            else if (OperateID == EnumOperateID.Experiment_Tube_ModifyCustomSignalName)
            {
                return Properties.Resources.STRING_OPERATION_MODIFYCUSTOMSIGNALNAME;
            }
            else if (OperateID == EnumOperateID.Experiment_Tube_ModifyCustomSignalFormula)
            {
                return Properties.Resources.STRING_OPERATION_MODIFYCUSTOMSIGNALFORMULA;
            }
            return string.Empty;
        }
    }
}
