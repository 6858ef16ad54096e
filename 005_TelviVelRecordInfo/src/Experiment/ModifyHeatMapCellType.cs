#region NameSpace
using ZenmeTia;
#endregion

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// Cell type change for one well of a carrier. The type is stored as text and printed as it is.
    /// </summary>
    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_HeatMap_ModifyCellType)]
    internal class ModifyHeatMapCellType :
        DALVEVIK_AuditTrailLog<RecordKeySampleCarrierWell, RecordValueSingleValue<string>>
    {
        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYHEATMAPCELLTYPE,
                m_recordKey.CarrierName, m_recordKey.Well, m_oldValue.Value, m_newValue.Value);
        }

        /// <summary>
        /// get operate string(current language)
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYHEATMAPCELLTYPE;
        }
        #endregion
    }

    /// <summary>
    /// Same entry, but the type is stored as an int from EnumHeatMapCellType and turned into
    /// localized text before formatting.
    /// </summary>
    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_HeatMap_ModifyCellType2)]
    internal class ModifyHeatMapCellType2 :
        DALVEVIK_AuditTrailLog<RecordKeySampleCarrierWell, RecordValueSingleValue<int>>
    {
        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYHEATMAPCELLTYPE,
                m_recordKey.CarrierName, m_recordKey.Well,
                GetHeatmapUnitTypeString(m_oldValue.Value), GetHeatmapUnitTypeString(m_newValue.Value));
        }

        /// <summary>
        /// get operate string(current language)
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYHEATMAPCELLTYPE;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Maps an int cell type to its localized name, so stored ints must match the
        /// EnumHeatMapCellType values.
        /// </summary>
        private string GetHeatmapUnitTypeString(int cellType)
        {
            switch (cellType)
            {
                case (int)EnumHeatMapCellType.Included:
                    return Properties.Resources.STRING_HEATMAPUNITTYPE_INCLUDED;

                case (int)EnumHeatMapCellType.Excluded:
                    return Properties.Resources.STRING_HEATMAPUNITTYPE_EXCLUDED;

                case (int)EnumHeatMapCellType.Empty:
                    return Properties.Resources.STRING_HEATMAPUNITTYPE_EMPTY;
            }

            // A value other than Included, Excluded or Empty shows as an empty string in the
            // message rather than throwing.
            return string.Empty;
        }
        #endregion
    }
}
