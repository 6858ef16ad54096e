/*
 * Turns recorded experiment operations into readable audit-trail text. Each class binds a
 * record-key type and an old/new value type to the generic DALVEVIK_AuditTrailLog base, then
 * overrides GetDescriptionString and GetOperationString. Both methods read the inherited
 * m_recordKey, m_oldValue and m_newValue directly, so those fields must hold data before either
 * method is called. A class that serves several operations branches on the inherited OperateID and
 * returns an empty string for any ID it does not handle. RecordInfoUtil turns modes, gate types,
 * flags and triggers into words, and SetTubeSignalTypeUtils maps two booleans to the enum that
 * SetTubeSignalType renders.
 */
using System;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// The menu clicked log to print the work sheet.
    /// </summary>
    internal class PrintWorkSheet : DALVEVIK_AuditTrailLog<RecordKeyWorksheetPrintExport, RecordValueNullValue>
    {
        /// <summary>
        /// Sets the inherited m_isValid flag to true at construction. Log classes without such a
        /// constructor keep whatever value the base class assigns.
        /// </summary>
        public PrintWorkSheet()
        {
            m_isValid = true;
        }

        /// <summary>
        /// Builds up to three CRLF-separated lines: a header, the comma-separated tube names, and a
        /// final comment line. The header depends on whether tubes were listed and whether they
        /// were merged. With no tubes the result has only two lines: the no-tubes header and the
        /// comment line.
        /// </summary>
        public override string GetDescriptionString()
        {
            string description;
            // Any recorded name, even a single one, selects the header-plus-names layout. An empty
            // list goes straight to the no-tubes template.
            if (m_recordKey.TubeNameList.Count > 0)
            {
                // The merged and has-tubes templates both receive the operate-mode text as their
                // only argument. Merged only picks the template; it does not change what is
                // passed.
                description = string.Format(m_recordKey.Merged ? Properties.Resources.STRING_MESSAGE_PRINTWORKSHEET_MERGED : Properties.Resources.STRING_MESSAGE_PRINTWORKSHEET_HASTUBES, RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode));
                // Joins the names by hand. For the list T1, T2, T3 the string grows from T1 to T1,
                // T2 and then to T1, T2, T3. A single name produces no separator at all.
                string tubeNames = string.Empty;
                for (int i = 0; i < m_recordKey.TubeNameList.Count; ++i)
                {
                    string tubeName = m_recordKey.TubeNameList[i];
                    // The separator is added before each name after the first, so the result never
                    // ends with a trailing comma.
                    if (i != 0)
                    {
                        tubeNames = string.Format("{0}, ", tubeNames);
                    }
                    tubeNames = string.Format("{0}{1}", tubeNames, tubeName);
                }

                // Puts the joined names on their own line under the header, separated by a
                // carriage return and line feed.
                description = string.Format("{0}\r\n{1}", description, tubeNames);
            }
            else
            {
                // No tube names were recorded, so no names line is added. The header comes from
                // the no-tubes template, again filled only with the operate mode.
                description = string.Format(Properties.Resources.STRING_MESSAGE_PRINTWORKSHEET_NOTUBES, RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode));
            }

            // The comment line is added on every path, so an empty comment still leaves the
            // comment label on a line of its own. A null Comment is formatted as empty text.
            description = string.Format("{0}\r\n{1}{2}", description, Properties.Resources.STRING_LABEL_COMMENT, m_recordKey.Comment);
            return description;
        }

        public override string GetOperationString()
        {
            // Only the Merged flag decides the operation text; the tube list, comment and
            // OperateID are not consulted here.
            if (!m_recordKey.Merged)
            {
                // Passing the resource through string.Format with no arguments still parses it, so
                // the text must hold no placeholders, and doubled braces collapse to single ones.
                // The merged branch returns its resource unchanged.
                return string.Format(Properties.Resources.STRING_OPERATION_PRINTWORKSHEET);    
            }
            
            return Properties.Resources.STRING_OPERATION_PRINTWORKSHEET_MERGED;            
        }
    }

    /// <summary>
    /// The menu clicked log to refresh heat map of experiment.
    /// </summary>
    internal class RefreshHeatMap : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            // The single key string is the only argument and fills slot {0} of the refresh
            // template.
            return string.Format(Properties.Resources.STRING_MESSAGE_REFRESHHEATMAP, m_recordKey.Key);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_REFRESHHEATMAP;
        }
    }

    /// <summary>
    /// The menu clicked log to rename of experiment.
    /// </summary>
    internal class RenameExperiment : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueSingleValue<string>>
    {
        /// <summary>
        /// Three OperateIDs share this class. Each selects its own template, but all pass the same
        /// arguments in the order key, old name, new name.
        /// </summary>
        public override string GetDescriptionString()
        {
            if (OperateID == EnumOperateID.Experiment_Rename)
            {              
                return string.Format(Properties.Resources.STRING_MESSAGE_RENAMEEXPERIMENT, m_recordKey.Key, m_oldValue.Value,m_newValue.Value);
            }

            if (OperateID == EnumOperateID.Experiment_RenameCompensation)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_RENAMECOMPENSATIONEXPERIMENT, m_recordKey.Key, m_oldValue.Value, m_newValue.Value);
            }

            if (OperateID == EnumOperateID.Experiment_RenameTemplate)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_RENAMETEMPLATE, m_recordKey.Key, m_oldValue.Value, m_newValue.Value);
            }

            // An OperateID outside the three rename operations yields an empty description rather
            // than an exception.
            return string.Empty;
            
        }

        /// <summary>
        /// Uses the same three ID checks as GetDescriptionString, so a description and its
        /// operation text come from the same rename kind. Unknown IDs give an empty string here
        /// too.
        /// </summary>
        public override string GetOperationString()
        {
            if (OperateID == EnumOperateID.Experiment_Rename)
            {
               return Properties.Resources.STRING_OPERATION_RENAMEEXPERIMENT;
            }

            if (OperateID == EnumOperateID.Experiment_RenameCompensation)
            {
                return Properties.Resources.STRING_OPERATION_RENAMECOMPENSATIONEXPERIMENT;
            }

            if (OperateID == EnumOperateID.Experiment_RenameTemplate)
            {
                return Properties.Resources.STRING_OPERATION_RENAMETEMPLATE;
            }

            return string.Empty;
            
        }
    }

    /// <summary>
    /// The menu clicked log to upgrade the experiment version.
    /// </summary>
    internal class UpgradeFileIntegrity : DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueNullValue>
    {
        /// <summary>
        /// Marks the entry valid at construction, which RenameExperiment and RefreshHeatMap above
        /// do not do.
        /// </summary>
        public UpgradeFileIntegrity()
        {
            m_isValid = true;
        }
        /// <summary>
        /// Experiment, compensation-experiment and template upgrades format both key strings. The
        /// file, library, acquisition-setting and system-configuration upgrades format only Key1.
        /// Any other OperateID returns an empty string.
        /// </summary>
        public override string GetDescriptionString()
        {
            if (OperateID == EnumOperateID.Experiment_UpgradeExperiment)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_UPGRADEEXPERIMENT, m_recordKey.Key1, m_recordKey.Key2);
            }
            if (OperateID == EnumOperateID.Experiment_UpgradeCompensationExperiment)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_UPGRADECOMPENSATIONEXPERIMENT, m_recordKey.Key1, m_recordKey.Key2);
            }
            if (OperateID == EnumOperateID.Experiment_UpgradeTemplate)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_UPGRADETEMPLATE, m_recordKey.Key1, m_recordKey.Key2);
            }
            // Three different operation IDs share the config-file template, so their descriptions
            // differ only in the Key1 they carry.
            if (OperateID == EnumOperateID.Experiment_UpgradeFile
                || OperateID == EnumOperateID.System_Compensation_UpgradeLibrary
                || OperateID == EnumOperateID.System_AcqSetting_UpgradeFile)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_UPGRADECONFIGFILE, m_recordKey.Key1);
            }
            if (OperateID == EnumOperateID.System_Configuration_Upgrade)
            {
                // System configuration upgrades have their own description template, still filled
                // only from Key1.
                return string.Format(Properties.Resources.STRING_MESSAGE_UPGRADESYSTEMCONFIG, m_recordKey.Key1);
            }

            return string.Empty;
        }

        /// <summary>
        /// Uses the same ID checks as the description. The three file IDs and
        /// System_Configuration_Upgrade all map to one upgrade-file operation text, although their
        /// descriptions use different templates.
        /// </summary>
        public override string GetOperationString()
        {
            if (OperateID == EnumOperateID.Experiment_UpgradeExperiment)
            {
                return Properties.Resources.STRING_OPERATION_UPGRADEEXPERIMENT;
            }
            if (OperateID == EnumOperateID.Experiment_UpgradeCompensationExperiment)
            {
                return Properties.Resources.STRING_OPERATION_UPGRADECOMPENSATIONEXPERIMENT;
            }
            if (OperateID == EnumOperateID.Experiment_UpgradeTemplate)
            {
                return Properties.Resources.STRING_OPERATION_UPGRADETEMPLATE;
            }
            if (OperateID == EnumOperateID.Experiment_UpgradeFile
                || OperateID == EnumOperateID.System_Compensation_UpgradeLibrary
                || OperateID == EnumOperateID.System_AcqSetting_UpgradeFile)
            {
                return Properties.Resources.STRING_OPERATION_UPGRADEFILE;
            }
            if (OperateID == EnumOperateID.System_Configuration_Upgrade)
            {
                // Returns the same resource as the file-upgrade branch above, so this operation
                // cannot be told apart from a file upgrade by its operation text alone.
                return Properties.Resources.STRING_OPERATION_UPGRADEFILE;
            }

            return string.Empty;            
        }
    }

    /// <summary>
    /// The menu clicked log to show or hide all the gates.
    /// </summary>
    internal class SetGateVisible : DALVEVIK_AuditTrailLog<RecordKeyGateInfo, RecordValueSingleValue<bool>>
    {
        /// <summary>
        /// Fixed, unlocalized text used as the Y axis label when the owner plot records no Y axis
        /// name.
        /// </summary>
        private const string COUNT_TEXT = "Count";

        /// <summary>
        /// Fills five template slots in order: gate-type text, gate name, visibility word, X axis
        /// name and Y axis name. Only the new visibility is described; the old value is not read.
        /// </summary>
        public override string GetDescriptionString()
        {            
            // Passes the compose-gate flag along with the gate type, so the same GateType can be
            // worded differently for a composed gate.
            string gateType = RecordInfoUtil.GetGateTypeString(m_recordKey.GateType, m_recordKey.IsComposeGate);
            string operateMode = RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode);
            string yChannleName = m_recordKey.OwnerPlotYAxleName;
            string visible = string.Empty;
            // True maps to the visible text and false to the invisible text.
            if (m_newValue.Value)
            {
                visible = Properties.Resources.STRING_TEXT_VISIBLE;
            }
            else
            {
                visible = Properties.Resources.STRING_TEXT_INVISIBLE;
            }

            // A null or empty Y axis name is replaced by Count, so the Y slot never receives empty
            // text.
            if (string.IsNullOrEmpty(yChannleName))
            {
                yChannleName = COUNT_TEXT;
            }

            // For a visible gate named G1 on axis X1 with no Y name, the slots become the
            // gate-type text, G1, the visible word, X1 and Count.
            return string.Format(Properties.Resources.STRING_MESSAGE_SETGATEVISIBLE, gateType, m_recordKey.Name, visible, m_recordKey.OwnerPlotXAxleName, yChannleName);            
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_SETGATEVISIBLE;
        }
    }

    /// <summary>
    /// The menu clicked log to set group of a well.
    /// </summary>
    internal class SetPlateWellsGroup : DALVEVIK_AuditTrailLog<RecordKeySampleCarrierWell, RecordValueWellGroup>
    {
        /// <summary>
        /// Formats the carrier type name, carrier name and well, then the old and new group text,
        /// which the value objects produce themselves.
        /// </summary>
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.STRING_MESSAGE_SETWELLSGROUP,
                                    m_recordKey.GetTypeName(),
                                    m_recordKey.CarrierName,
                                    m_recordKey.Well,
                                    m_oldValue.GetGroupString(),
                                    m_newValue.GetGroupString());
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_SETWELLSGROUP;
        }

    }

    /// <summary>
    /// The menu clicked log to set mix of a well.
    /// </summary>
    internal class SetPlateWellsMix : DALVEVIK_AuditTrailLog<RecordKeySampleCarrierWell, RecordValueWellMix>
    {
        /// <summary>
        /// Same layout as the group log, with the old and new mix text in the last two slots.
        /// </summary>
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.STRING_MESSAGE_SETPLATEWELLSMIX,
                                    m_recordKey.GetTypeName(),
                                    m_recordKey.CarrierName,
                                    m_recordKey.Well,
                                    m_oldValue.GetMixString(),
                                    m_newValue.GetMixString());
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_SETPLATEWELLSMIX;
        }
    }

    /// <summary>
    /// The menu clicked log to set name rule of a well.
    /// </summary>
    internal class SetPlateWellsNamingRules : DALVEVIK_AuditTrailLog<RecordKeySampleCarrierWell, RecordValueSingleValue<string>>
    {
        /// <summary>
        /// The old and new naming rules are plain strings passed straight into the template. Unlike
        /// the gate and label logs, no empty value is replaced here.
        /// </summary>
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.STRING_MESSAGE_SETPLATEWELLSNAMINGRULES,
                                    m_recordKey.GetTypeName(),
                                    m_recordKey.CarrierName,
                                    m_recordKey.Well,
                                    m_oldValue.Value,
                                    m_newValue.Value);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_SETPLATEWELLSNAMINGRULES;
        }
    }

    /// <summary>
    /// The menu clicked log to set the gate of plot.
    /// </summary>
    internal class SetPlotShowGate : DALVEVIK_AuditTrailLog<RecordKeyPlotInfo, RecordValueSingleValue<string>>
    {
        /// <summary>
        /// Formats the plot type name, X and Y axis names, old and new selected gate, and operate
        /// mode, in that order.
        /// </summary>
        public override string GetDescriptionString()
        {
            string oldSelectedGate = m_oldValue.Value;
            // A null or empty gate name is shown as the all-events gate text. Switching from no
            // gate to gate G1 therefore reads as all events to G1.
            if (string.IsNullOrEmpty(oldSelectedGate))
            {
                oldSelectedGate = Properties.Resources.STRING_ALLEVENTSGATE;
            }

            // The new value gets the same substitution, so an empty selection on either side is
            // worded the same way.
            string newSelectedGate = m_newValue.Value;
            if (string.IsNullOrEmpty(newSelectedGate))
            {
                newSelectedGate = Properties.Resources.STRING_ALLEVENTSGATE;
            }
            // RecordInfoUtil converts the plot type enum into a display name before formatting.
            return string.Format(Properties.Resources.STRING_MESSAGE_SETPLOTSHOWGATE,
                                 RecordInfoUtil.GetPlotTypeName(m_recordKey.PlotType),
                                 m_recordKey.XAxisName,
                                 m_recordKey.YAxisName,
                                 oldSelectedGate,
                                 newSelectedGate,
                                 RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode));
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_SETPLOTSHOWGATE;
        }
    }
    
    /// <summary>
    /// The menu clicked log to set retention period
    /// </summary>
    internal class SetRetentionPeriod : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueSingleValue<int>>
    {

        /// <summary>
        /// Marks the entry valid at construction, as PrintWorkSheet and UpgradeFileIntegrity do.
        /// </summary>
        public SetRetentionPeriod()
        {
            m_isValid = true;
        }

        /// <summary>
        /// Formats only the old and new integer periods; the record key is not used in the text.
        /// </summary>
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.EXPERIMENT_RECORD_SETRETENTIONPERIOD, m_oldValue.Value, m_newValue.Value);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.EXPERIMENT_OPERATION_SETRETENTIONPERIOD;
        }
    }



    /// <summary>
    /// The menu clicked log to set autofluorenscence of a tube.
    /// </summary>
    internal class SetTubeAutofluorenscence : DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueSingleValue<float>>
    {
        /// <summary>
        /// The height and area variants pick separate templates but pass the same arguments: Key1,
        /// Key2, old float value and new float value. Other IDs give an empty description.
        /// </summary>
        public override string GetDescriptionString()
        {
            if (OperateID == EnumOperateID.Experiment_Tube_SetAutofluorenscenceH)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_SETTUBEAUTOFLUORENSCENCEH,
                                        m_recordKey.Key1,
                                        m_recordKey.Key2,
                                        m_oldValue.Value,
                                        m_newValue.Value);
            }

            if (OperateID == EnumOperateID.Experiment_Tube_SetAutofluorenscenceA)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_SETTUBEAUTOFLUORENSCENCEA,
                                        m_recordKey.Key1,
                                        m_recordKey.Key2,
                                        m_oldValue.Value,
                                        m_newValue.Value);
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns one operation text for both variants, even when OperateID matched neither and
        /// the description is empty.
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_SETTUBEAUTOFLUORENSCENCE;
        }
    }

    /// <summary>
    /// The menu clicked log to set the area/height compensation sync of a tube.
    /// </summary>
    internal class SetTubeAHCompSync : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueSingleValue<bool>>
    {
        public override string GetDescriptionString()
        {
            // Both sync flags go through RecordInfoUtil.GetSyncString, so the template receives
            // words rather than true or false.
            return string.Format(Properties.Resources.STRING_MESSAGE_SETTUBEAHCOMPSYNC, m_recordKey.Key, RecordInfoUtil.GetSyncString(m_oldValue.Value), RecordInfoUtil.GetSyncString(m_newValue.Value));
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_SETTUBEAHCOMPSYNC;
        }
    }

    /// <summary>
    /// The menu clicked log to set whether compensation is used of a tube.
    /// </summary>
    internal class SetTubeCompensationUsed : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueSingleValue<bool>>
    {

        /// <summary>
        /// Both used flags are converted by RecordInfoUtil.GetUsedString before formatting, after
        /// the tube key.
        /// </summary>
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.STRING_MESSAGE_SETTUBECOMPENSATIONUSED, m_recordKey.Key,
                                    RecordInfoUtil.GetUsedString(m_oldValue.Value), RecordInfoUtil.GetUsedString(m_newValue.Value));
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_SETTUBECOMPENSATIONUSED;
        }
    }

    /// <summary>
    /// The menu clicked log to set signal type to be used of a tube.
    /// </summary>
    internal class SetTubeSignalType : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueSingleValue<int>>
    {
        /// <summary>
        /// The old and new values are stored as integers and cast to AcquireSignalType before being
        /// put into words. The cast does not check the range, so the switch below decides what each
        /// integer becomes.
        /// </summary>
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.STRING_MESSAGE_SETSIGNALTYPE,
                                   m_recordKey.Key, SignalTypeToString((AcquireSignalType)m_oldValue.Value),
                                   SignalTypeToString((AcquireSignalType)m_newValue.Value));
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_SETSIGNALTYPE;
        }

        /// <summary>
        /// Public and static, so code outside a log instance can use it. None is rendered with the
        /// shared empty-value text rather than a signal-type label.
        /// </summary>
        public static string SignalTypeToString(AcquireSignalType signalType)
        {
            switch (signalType)
            {
                case AcquireSignalType.Area:
                    return Properties.Resources.STRING_SIGNALTYPE_AREA;
                case AcquireSignalType.Height:
                    return Properties.Resources.STRING_SIGNALTYPE_HEIGHT;
                case AcquireSignalType.Both:
                    return Properties.Resources.STRING_SIGNALTYPE_BOTH;
                case AcquireSignalType.None:
                    return Properties.Resources.STRING_EMPTY;
                default:
                    // Any other value throws, so a stored signal-type integer outside None, Area, Height
                    // and Both makes GetDescriptionString throw rather than return text.
                    throw new NotImplementedException("SignalTypeToString");
            }
        }
    }

    /// <summary>
    /// Derives a signal type from separate area and height selections.
    /// </summary>
    public class SetTubeSignalTypeUtils
    {
        /// <summary>
        /// Tests the combined case first. Area and height both true gives Both, area alone gives
        /// Area, and height alone gives Height. Checking area alone first would report Area when
        /// both are set.
        /// </summary>
        public static AcquireSignalType ToSignalType(bool area, bool height)
        {
            if (area && height)
            {
                return AcquireSignalType.Both;
            }

            if (area)
            {
                return AcquireSignalType.Area;
            }

            if (height)
            {
                return AcquireSignalType.Height;
            }

            // None is returned here and SignalTypeToString describes it with the empty text, so
            // a None produced by this helper can still be described by SetTubeSignalType.
            return AcquireSignalType.None;
        }
    }

    /// <summary>
    /// The menu clicked log to set width channel of a tube.
    /// </summary>
    internal class SetTubeWidthChannel : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueSingleValue<string>>
    {
        /// <summary>
        /// Passes the old and new width channel names unchanged after the tube key.
        /// </summary>
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.STRING_MESSAGE_SETTUBEWIDTHCHANNEL,
                                   m_recordKey.Key, m_oldValue.Value,
                                   m_newValue.Value);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_SETTUBEWIDTHCHANNEL;
        }
    }
 

    /// <summary>
    /// The menu clicked log to set channel lable of a tube.
    /// </summary>
    internal class SetTubeChannelLable : DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueSingleValue<string>>
    {
        /// <summary>
        /// A null or empty label on either side is replaced with the empty-value resource, so a
        /// cleared label is worded with that text instead of nothing. The tube and channel keys
        /// fill the first two slots.
        /// </summary>
        public override string GetDescriptionString()
        {
            string oldDataShow = m_oldValue.Value;
            if (string.IsNullOrEmpty(oldDataShow))
            {
                oldDataShow = Properties.Resources.STRING_EMPTY;
            }
            string newDataShow = m_newValue.Value;
            if (string.IsNullOrEmpty(newDataShow))
            {
                newDataShow = Properties.Resources.STRING_EMPTY;
            }

            return string.Format(Properties.Resources.STRING_MESSAGE_SETCHANNELLABLE,
                                   m_recordKey.Key1,
                                   m_recordKey.Key2,
                                   oldDataShow,
                                   newDataShow);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_SETTUBECHANNELLABLE;
        }
    }

    /// <summary>
    /// The menu clicked log to set trigger of a tube.
    /// </summary>
    internal class SetTubeTrigger : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueTrigger>
    {
        public override string GetDescriptionString()
        {
            // Each side's trigger is built by RecordInfoUtil.GetTriggerString from three parts:
            // primary channel, trigger logic and second channel. The results follow the tube key.
            return string.Format(Properties.Resources.STRING_MESSAGE_SETTUBETRIGGER,
                                   m_recordKey.Key,
                                   RecordInfoUtil.GetTriggerString(m_oldValue.PrimaryChannelName,
                                                        m_oldValue.TriggerLogic,
                                                        m_oldValue.SecondChannelName),
                                   RecordInfoUtil.GetTriggerString(m_newValue.PrimaryChannelName,
                                                        m_newValue.TriggerLogic,
                                                        m_newValue.SecondChannelName)
                                   );
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_SETTUBETRIGGER;
        }
    }

    /// <summary>
    /// The menu clicked log to set threshold of a tube.
    /// </summary>
    internal class SetTubeThreshold : DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueThreshold>
    {
        public override string GetDescriptionString()
        {
            // RecordInfoUtil renders each threshold from its manual flag, value and height flag,
            // after the two key strings.
            return string.Format(Properties.Resources.STRING_MESSAGE_SETTUBETHRESHOLD,
                                 m_recordKey.Key1,
                                 m_recordKey.Key2,
                                 RecordInfoUtil.GetThresholdTypeString(m_oldValue.IsManualThreshold, m_oldValue.ThresholdValue, m_oldValue.IsHeight),
                                 RecordInfoUtil.GetThresholdTypeString(m_newValue.IsManualThreshold, m_newValue.ThresholdValue, m_newValue.IsHeight)
                                );
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_SETTUBETHRESHOLD;
        }
    }

    /// <summary>
    /// The menu clicked log to set compensation of a tube.
    /// </summary>
    internal class SetTubeCompensation : DALVEVIK_AuditTrailLog<RecordKeyCompensation, RecordValueSingleValue<float>>
    {
        public override string GetDescriptionString()
        {
            // Builds the channel pair text from the X and Y channel names before branching, so
            // both branches reuse it. It is built even when OperateID matches neither and an empty
            // string is returned.
            string relationChannelNameAndIndex = string.Format(Properties.Resources.STRING_COMPENSATIONCHANNEL, 
                                                               m_recordKey.XChannelName,
                                                               m_recordKey.YChannelName);

            // Height and area compensation use separate templates but pass the same arguments:
            // tube name, channel pair text, and old and new float values.
            if (OperateID == EnumOperateID.Experiment_Tube_SetCompensationH)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_SETTUBECOMPENSATIONH,
                                        m_recordKey.TubeName,
                                        relationChannelNameAndIndex,
                                        m_oldValue.Value, 
                                        m_newValue.Value);
            }
            else if (OperateID == EnumOperateID.Experiment_Tube_SetCompensationA)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_SETTUBECOMPENSATIONA, 
                                        m_recordKey.TubeName,
                                        relationChannelNameAndIndex,
                                        m_oldValue.Value,
                                        m_newValue.Value);
            }
            return string.Empty;
        }

        /// <summary>
        /// One operation text covers both compensation variants and any other OperateID.
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_SETTUBECOMPENSATION;
        }
    }

    /// <summary>
    /// The menu clicked log to set gain of a tube.
    /// </summary>
    internal class SetTubeGain : DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueSingleValue<int>>
    {
        public override string GetDescriptionString()
        {
            // Formats the integer gain values as they are, after the tube and channel keys.
            return string.Format(Properties.Resources.STRING_MESSAGE_SETTUBEGAIN,
                                   m_recordKey.Key1,
                                   m_recordKey.Key2,
                                   m_oldValue.Value,
                                   m_newValue.Value);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_SETTUBEGAIN;
        }
    }

    /// <summary>
    /// The menu clicked log to set channel name of a tube.
    /// </summary>
    internal class SetTubeChannelName : DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueSingleValue<string>>
    {
        public override string GetDescriptionString()
        {
            // Places the old and new channel names after the two key strings.
            return string.Format(Properties.Resources.STRING_MESSAGE_SETCHANNELNAME,
                                   m_recordKey.Key1, m_recordKey.Key2, m_oldValue.Value, m_newValue.Value);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_SETTUBECHANNELNAME;
        }
    }

    /// <summary>
    /// The menu clicked log to set used of a channel.
    /// </summary>
    internal class SetTubeChannelUsed : DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueSingleValue<bool>>
    {
        public override string GetDescriptionString()
        {
            // Converts both used flags to words with RecordInfoUtil.GetUsedString after the two
            // key strings.
            return string.Format(Properties.Resources.STRING_MESSAGE_SETCHANNELUSED,
                                   m_recordKey.Key1, m_recordKey.Key2, RecordInfoUtil.GetUsedString(m_oldValue.Value), RecordInfoUtil.GetUsedString(m_newValue.Value));

        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_SETTUBECHANNELUSED;
        }
    }

    /// <summary>
    /// The menu clicked log to save an experiment as a template.
    /// </summary>
    internal class SaveExperimentAsTemplate : DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueSingleValue<string>>
    {

        /// <summary>
        /// Marks the entry valid at construction.
        /// </summary>
        public SaveExperimentAsTemplate()
        {
            m_isValid = true;
        }

        public override string GetDescriptionString()
        {
            // The new value fills slot {2} and the old value slot {3}, so the template must expect
            // them in that order.
            return string.Format(Properties.Resources.STRING_MESSAGE_SAVEASTEMPLATE, m_recordKey.Key1, m_recordKey.Key2, m_newValue.Value, m_oldValue.Value);

        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_SAVEEXPERIMENTASTEMPLATE;
        }
    }

    /// <summary>
    /// Records a save under a new name, as an experiment or a compensation experiment depending on
    /// OperateID. Either way the key strings come first, then the old and new values. Unknown IDs
    /// give empty text from both methods.
    /// </summary>
    internal class SaveAsExperiment : DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueSingleValue<string>>
    {
        public override string GetDescriptionString()
        {
            if (OperateID == EnumOperateID.Experiment_SaveAs)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_SAVEASEXPERIMENT, m_recordKey.Key1, m_recordKey.Key2, m_oldValue.Value, m_newValue.Value);
            }
            if (OperateID == EnumOperateID.Experiment_SaveAsCompensation)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_SAVEASCOMPENSATIONEXPERIMENT, m_recordKey.Key1, m_recordKey.Key2, m_oldValue.Value, m_newValue.Value);
            }
            return string.Empty;
        }

        public override string GetOperationString()
        {
            if (OperateID == EnumOperateID.Experiment_SaveAs)
            {
                return Properties.Resources.STRING_OPERATION_SAVEASEXPERIMENT;
            }
            if (OperateID == EnumOperateID.Experiment_SaveAsCompensation)
            {
                return Properties.Resources.STRING_OPERATION_SAVEASCOMPENSATIONEXPERIM;
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// Records creating an experiment from a template.
    /// </summary>
    internal class NewExperimentfromTemplate : DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueSingleValue<string>>
    {
        public override string GetDescriptionString()
        {
            // Like SaveExperimentAsTemplate, this passes the new value before the old one, in
            // slots {2} and {3}.
            return string.Format(Properties.Resources.STRING_MESSAGE_NEWEXPERIMENTFROMTEMPLATE, m_recordKey.Key1, m_recordKey.Key2, m_newValue.Value, m_oldValue.Value);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_NEWEXPERIMENTFROMTEMPLATE;
        }
    }


    /// <summary>
    /// Records a plain save that carries no value change. OperateID selects the experiment or
    /// compensation wording, and unknown IDs give empty text.
    /// </summary>
    internal class SaveExperiment : DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            if (OperateID == EnumOperateID.Experiment_Save)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_SAVEEXPERIMENT, m_recordKey.Key1, m_recordKey.Key2);
            }
            if (OperateID == EnumOperateID.Experiment_SaveCompensation)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_SAVECOMPENSATIONEXPERIMENT, m_recordKey.Key1, m_recordKey.Key2);
            }
            return string.Empty;
        }

        public override string GetOperationString()
        {
            if (OperateID == EnumOperateID.Experiment_Save)
            {
                return Properties.Resources.STRING_OPERATION_SAVEEXPERIMENT;
            }
            if (OperateID == EnumOperateID.Experiment_SaveCompensation)
            {
                return Properties.Resources.STRING_OPERATION_SAVECOMPENSATIONEXPERIM;
            }
            return string.Empty;
        }
    }


    /// <summary>
    /// Records opening an experiment or a compensation experiment. Its constructor marks the entry
    /// valid, which SaveExperiment and NewExperiment do not do.
    /// </summary>
    internal class OpenExperiment : DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueNullValue>
    {
        public OpenExperiment()
        {
            m_isValid = true;
        }

        public override string GetDescriptionString()
        {
            if (OperateID == EnumOperateID.Experiment_Open)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_OPENEXPERIMENT, m_recordKey.Key1, m_recordKey.Key2);
            }
            if (OperateID == EnumOperateID.Experiment_OpenCompensation)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_OPENCOMPENSATIONEXPERIMENT, m_recordKey.Key1, m_recordKey.Key2);
            }
            return string.Empty;
        }

        public override string GetOperationString()
        {
            if (OperateID == EnumOperateID.Experiment_Open)
            {
                return Properties.Resources.STRING_OPERATION_OPENEXPERIMENT;
            }
            if (OperateID == EnumOperateID.Experiment_OpenCompensation)
            {
                return Properties.Resources.STRING_OPERATION_OPENCOMPENSATIONEXPERIM;
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// Records creating a new experiment or compensation experiment, formatting both key strings.
    /// Any other OperateID gives empty description and operation text.
    /// </summary>
    internal class NewExperiment : DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            if (OperateID == EnumOperateID.Experiment_New)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_NEWEXPERIMENT, m_recordKey.Key1, m_recordKey.Key2);
            }
            if (OperateID == EnumOperateID.Experiment_NewCompensation)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_NEWCOMPENSATIONEXPERIMENT, m_recordKey.Key1, m_recordKey.Key2);
            }
            return string.Empty;
        }

        public override string GetOperationString()
        {
            if (OperateID == EnumOperateID.Experiment_New)
            {
                return Properties.Resources.STRING_OPERATION_NEWEXPERIMENT;
            }
            if (OperateID == EnumOperateID.Experiment_NewCompensation)
            {
                return Properties.Resources.STRING_OPERATION_NEWCOMPENSATIONEXPERIM;
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// The menu clicked log to duplicate a tube.
    /// </summary>
    internal class DuplicateTube : DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueNullValue>
    {
        /// <summary>
        /// Formats the two key strings in order; a duplicated tube carries no value change.
        /// </summary>
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.STRING_MESSAGE_DUPLICATETUBE,
                                    m_recordKey.Key1, m_recordKey.Key2);
                
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_DUPLICATETUBE;
        }
    }

    /// <summary>
    /// The menu clicked log to delete a tube.
    /// </summary>
    internal class DeleteTube : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueNullValue>
    {
        /// <summary>
        /// Formats only the one key string for the deleted tube.
        /// </summary>
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.STRING_MESSAGE_DELETETUBE, m_recordKey.Key);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_DELETETUBE;
        }
    }
}
