/*
 * Holds the key objects that say what an audit record refers to. Each one derives from
 * RecordKeyBase, which implements IRecordKey and adds only an OperateMode. Most keys are public
 * field or property bags that callers fill in before a record is written. A few build display text
 * from Properties.Resources: the joined gate names, the carrier type name and the QC task item
 * list. The signature, role and order keys keep private collections behind add methods that ignore
 * repeats. They hand out read-only views of those same collections, so items added later also show
 * through a view taken earlier.
 */
using System;
using System.Collections.Generic;
using ZalriVel;

namespace TelviVel.RecordInfo
{
    /// <summary>
    /// RecordKeyNull空类型
    /// </summary>
    public class RecordKeyNull : RecordKeyBase
    {
        /// <summary>
        /// Parameterless and empty, so a record keyed by this type carries only the inherited
        /// OperateMode.
        /// </summary>
        public RecordKeyNull()
        {
        }
    }

    /// <summary>
    /// RecordKeySingleString
    /// </summary>
    public class RecordKeySingleString : RecordKeyBase
    {
        /// <summary>
        /// Single text key that starts empty rather than null; RecordKeyModifySignatureRole and
        /// RecordKeyModifySignatureOrder inherit it.
        /// </summary>
        public string Key = string.Empty;
    }

    /// <summary>
    /// RecordKeyDoubleString
    /// </summary>
    public class RecordKeyDoubleString : RecordKeyBase
    {
        /// <summary>
        /// Two independent text keys, both starting empty rather than null.
        /// </summary>
        public string Key1 = string.Empty;
        public string Key2 = string.Empty;
    }



    /// <summary>
    /// Identifies a heat map scale change by heat map name and parameter name, with the
    /// percent-mode flag before and after; both flags default to true.
    /// </summary>
    public class RecordKeyHeatMapScaleValue : RecordKeyBase
    {
        public string HeatMapName = string.Empty;
        public string ParameterName = string.Empty;
        public bool OldUsePercentMode = true;
        public bool NewUsePercentMode = true;
    }

    /// <summary>
    /// Scale-change key that names the parameter by integer index instead of by name and adds the
    /// one-color mode flag.
    /// </summary>
    public class RecordKeyHeatMapScaleValue2 : RecordKeyBase
    {
        public int ParameterIndex = 0; //0
        public string HeatMapName = string.Empty;
        public bool OneColorMode = true;
        public bool OldUsePercentMode = true;
        public bool NewUsePercentMode = true;
    }

    /// <summary>
    /// CGatingStrategyAPI::SetHeatMapParam
    /// </summary>
    public class RecordKeyHeatMapParam : RecordKeyBase
    {
        /// <summary>
        /// Heat map parameter key with index, heat map name and one-color mode, but no before and
        /// after flags.
        /// </summary>
        public int ParameterIndex = 0;
        public string HeatMapName = string.Empty;
        public bool OneColorMode = true;
    }

    /// <summary>
    /// RecordKeyGateInfo
    /// </summary>
    public class RecordKeyGateInfo : RecordKeyBase
    {
        /// <summary>
        /// Gate names in order, read by Name for display; the field starts as an empty list.
        /// </summary>
        public List<string> GateNameList = new List<string>();
        public GraphType GateType = GraphType.Null;//SET_GATETYPE
        public string TubeName = string.Empty;
        public int PlotType = (int)EnumPlotType.Null;//类型为EnumPlotType
        public string OwnerPlotXAxleName = string.Empty;
        public string OwnerPlotYAxleName = string.Empty;
        //AutoGate
        public bool AutoRecalculateAutoGateFlag = false;
        // Compensation Edit --polygon tailor
        public bool IsComposeGate = false;
        /// <summary>
        /// Builds the joined text by putting the resource separator before every name except the
        /// first. For {"G1","G2","G3"} it gives G1, separator, G2, separator, G3, with no trailing
        /// separator. An empty list gives an empty string, and the text is rebuilt on every read.
        /// </summary>
        public string Name
        {
            get {
                string oldDiscription = string.Empty;
                for (int i = 0; i < GateNameList.Count; i++)
                {
                    string gateName = GateNameList[i];
                    if (i > 0)//除第一个添加门名后加逗号分隔
                    {
                        oldDiscription += Properties.Resources.STRING_TEXT_COMMASYMBOL;
                    }
                    oldDiscription += gateName;
                }
                return oldDiscription;
            }
        }
    }

    /// <summary>
    /// RecordKeyLastSignatureInfo
    /// </summary>
    public class RecordKeyElectronicSignature:RecordKeyBase
    {
        /// <summary>
        /// All signature details are plain strings, including the date and time, so their format is
        /// whatever the filling code writes; IsFinal defaults to false.
        /// </summary>
        public bool IsFinal = false;
        public string OperatorName = string.Empty;
        public string OperatorDisplayName = string.Empty;
        public string SignatureUserName = string.Empty;
        public string SignatureUserDisplayName = string.Empty;
        public string SignatureDateTime = string.Empty;
        public string SignatureComment = string.Empty;
        public string SignatureName = string.Empty;
    }

    /// <summary>
    /// RecordKeyPlotInfo
    /// </summary>
    public class RecordKeyPlotInfo:RecordKeyBase
    {
        /// <summary>
        /// Plot key made of plot type (as int), tube name and the two axis names.
        /// </summary>
        public int PlotType = (int)EnumPlotType.Null;//类型为EnumPlotType
        public string TubeName = string.Empty;
        public string XAxisName = string.Empty;
        public string YAxisName = string.Empty;
    }

    /// <summary>
    /// RecordKeyIntegeNumber
    /// </summary>
    public class RecordKeySingleInt : RecordKeyBase
    {
        /// <summary>
        /// Defaults to -1 rather than 0, so an unset key differs from a real 0.
        /// </summary>
        public int Key = -1;
    }

    /// <summary>
    /// RecordKeySampleCarrierWell
    /// </summary>
    public class RecordKeySampleCarrierWell : RecordKeySampleCarrier
    {
        /// <summary>
        /// Adds a well name to the inherited carrier name and carrier type.
        /// </summary>
        public string Well = string.Empty;//MSG_WELLNAME SET_WELLCONTEXT
    }

    /// <summary>
    /// 补偿
    /// </summary>
    public class RecordKeyCompensation : RecordKeyBase
    {
        public string TubeName = string.Empty;
        public string XChannelName = string.Empty;//作为widget_parameter_index
        public string YChannelName = string.Empty;
    }

    /// <summary>
    /// RecordKeyOption
    /// </summary>
    public class RecordKeyOption : RecordKeyBase
    {
        public EnumOptionType OptionType = EnumOptionType.Null;//成像设置等
    }

    /// <summary>
    /// RecordKeyQC
    /// </summary>
    public class RecordKeyQC : RecordKeyBase
    {
        /// <summary>
        /// QCDate starts at DateTime.MinValue until it is assigned.
        /// </summary>
        public string LotID = string.Empty;
        public string TaskItem = string.Empty;
        public string FilePath = string.Empty;
        public DateTime QCDate = DateTime.MinValue;

        /// <summary>
        /// Fills TaskItem from a list of sample names. A null list leaves TaskItem unchanged, and a
        /// single name is stored as it is. For several names, each is passed through the
        /// STRING_SAMPLE format and appended to whatever TaskItem already holds. The result is then
        /// trimmed and its last character removed. An empty list appends nothing and skips the
        /// trimming.
        /// </summary>
        public void SetTaskItem(List<string> listTaskItems)
        {
            if (listTaskItems != null)
            {
                if (listTaskItems.Count == 1)
                {
                    TaskItem = listTaskItems[0];
                }
                else
                {
                    foreach (string sample in listTaskItems)
                    {
                        TaskItem += string.Format(Properties.Resources.STRING_SAMPLE, sample);
                    }
                    // Keeps Substring from running on an empty string, where Length - 1 would be
                    // -1 and throw.
                    if (listTaskItems.Count > 0 && !string.IsNullOrEmpty(TaskItem))
                    {
                        TaskItem = TaskItem.Trim();
                        TaskItem = TaskItem.Substring(0, TaskItem.Length - 1);  //去掉逗号
                    }
                }
            }
        }
    }

    /// <summary>
    /// RecordKeySampleCarrier
    /// </summary>
    public class RecordKeySampleCarrier:RecordKeyBase
    {
        /// <summary>
        /// Only Plate has a meaning here; GetCarrierType maps every other carrier to None.
        /// </summary>
        public enum EnumCarrierType//类型
        {
            None = 0x00,
            Plate = 0x01,//样品架 	SET_SAMPLECARRIER
        }

        public string CarrierName = string.Empty;//样品架名称
        public EnumCarrierType CarrierType = EnumCarrierType.None;//类型

        /// <summary>
        /// Plate returns the plate text; None and any other value fall back to the unknown
        /// gate-type resource string.
        /// </summary>
        public string GetTypeName()
        {
            if (CarrierType == EnumCarrierType.Plate)
            {
                return Properties.Resources.STRING_SAMPLECARRIERTYPE_PLATE;
            }
            else
            {
                return Properties.Resources.STRING_GATETYPE_UNKNOWN;
            }
        }

        /// <summary>
        /// Collapses a BeldeVel.EnumSampleCarrierType into this key's two-value enum. The six
        /// listed well formats become Plate, and any other value becomes None.
        /// </summary>
        public static EnumCarrierType GetCarrierType(BeldeVel.EnumSampleCarrierType sampleCarrierType)
        {
            switch(sampleCarrierType)
            {
                case BeldeVel.EnumSampleCarrierType.FourWell:
                case BeldeVel.EnumSampleCarrierType.EightWell:
                case BeldeVel.EnumSampleCarrierType.Well96_BD:
                case BeldeVel.EnumSampleCarrierType.Well96_BEC:
                case BeldeVel.EnumSampleCarrierType.Well384:
                case BeldeVel.EnumSampleCarrierType.Well96_Centrifuge:
                    {
                        return EnumCarrierType.Plate;
                    }
                default:
                    {
                        return EnumCarrierType.None;
                    }
            }
        }
    }

    /// <summary>
    /// RecordKeyDBOperation
    /// </summary>
    public class RecordKeyDBOperation:RecordKeyBase
    {
        /// <summary>
        /// Defaults to true, so a record that never sets it reports success.
        /// </summary>
        public bool Result = true;
    }

    /// <summary>
    /// 打印 导出
    /// </summary>
    public class RecordKeyWorksheetPrintExport : RecordKeyBase
    {
        /// <summary>
        /// Print or export key: the tubes involved, whether the output was merged, and a free-text
        /// comment.
        /// </summary>
        public List<string> TubeNameList = new List<string>();
        public bool Merged = false;
        public string Comment = string.Empty;
    }

    /// <summary>
    /// RecordKeyCreateSignatureLevel 创建签名flow 建立新的签名打印等级
    /// </summary>
    public class RecordKeyCreateSignatureLevel : RecordKeyBase
    {
        public string LevelName { get; set; }
        public int LevelMaxSignCount { get; set; }

        /// <summary>
        /// Role names in insertion order. AddRoleName is the only way in, and it skips names
        /// already present, using the case-sensitive List.Contains.
        /// </summary>
        private readonly List<string> m_roleNameList = new List<string>();
        /// <summary>
        /// Returns the live list typed as read-only, not a copy.
        /// </summary>
        public IReadOnlyList<string> RoleNameList
        {
            get
            {
                return m_roleNameList;
            }
        }

        public void AddRoleName(string roleName)
        {
            if(!m_roleNameList.Contains(roleName))
            {
                m_roleNameList.Add(roleName);
            }
        }
    }

    /// <summary>
    /// RecordKeyModifySignatureRole 修改签名角色
    /// </summary>
    public class RecordKeyModifySignatureRole: RecordKeySingleString
    {
        /// <summary>
        /// Roles taken away, filled by AddRevokedRoleName, which ignores repeats.
        /// </summary>
        private readonly List<string> m_revokedRoleList = new List<string>();
        public IReadOnlyList<string> RevokedRoleNameList
        {
            get
            {
                return m_revokedRoleList;
            }
        }

        /// <summary>
        /// Roles given, filled by AddAssignedRoleName. A role can appear in both lists, because
        /// neither add method checks the other list.
        /// </summary>
        private readonly List<string> m_addedRoleList = new List<string>();
        public IReadOnlyList<string> AddedRoleNameList
        {
            get
            {
                return m_addedRoleList;
            }
        }

        public void AddRevokedRoleName(string rolename)
        {
            if(!m_revokedRoleList.Contains(rolename))
            {
                m_revokedRoleList.Add(rolename);
            }
        }

        public void AddAssignedRoleName(string roleName)
        {
            if(!m_addedRoleList.Contains(roleName))
            {
                m_addedRoleList.Add(roleName);
            }
        }
    }

    /// <summary>
    /// RecordKeyModifySignatureOrder 修改签名顺序
    /// </summary>
    public class RecordKeyModifySignatureOrder : RecordKeySingleString
    {
        /// <summary>
        /// Signature names keyed by order number before the change. AddOldSignatureOrder keeps the
        /// first name for an order and silently ignores later ones, so adding order 1 again with
        /// another name leaves the first name in place.
        /// </summary>
        private readonly Dictionary<int, string> m_oldSignOrders = new Dictionary<int, string>();
        public IReadOnlyDictionary<int, string> OldSignOrders
        {
            get
            {
                return m_oldSignOrders;
            }
        }

        /// <summary>
        /// Same first-wins rule for the orders after the change; the two dictionaries are
        /// independent of each other.
        /// </summary>
        private readonly Dictionary<int, string> m_newSignOrders = new Dictionary<int, string>();
        public IReadOnlyDictionary<int, string> NewSignOrders
        {
            get
            {
                return m_newSignOrders;
            }
        }

        public void AddOldSignatureOrder(int order,string signatureName)
        {
            if(!m_oldSignOrders.ContainsKey(order))
            {
                m_oldSignOrders.Add(order,signatureName);
            }
        }

        public void AddNewSignatureOrder(int order,string signatureName)
        {
            if(!m_newSignOrders.ContainsKey(order))
            {
                m_newSignOrders.Add(order,signatureName);
            }
        }
    }

    /// <summary>
    /// RecordKeyExportFCS 导出FCS文件
    /// </summary>
    public class RecordKeyExportFCS : RecordKeyBase
    {
        public bool IsMultipleExport { get; set; }
        /// <summary>
        /// Has no initializer, so it is null until set, unlike the list fields on the other keys.
        /// </summary>
        public List<string> TubeNames { get; set; }
        public string Path { get; set; }
        public string FileVersion { get; set; }
        public string Population { get; set; }
        public bool ExportAreaData { get; set; }
        public bool ExportHeightData { get; set; }
        public bool OriginalData { get; set; }
    }

    /// <summary>
    /// RecordKeyChangeItemBounds 工作表添加视图调整大小及修改
    /// </summary>
    public class RecordKeyChangeItemBounds :RecordKeyBase
    {
        /// <summary>
        /// Kinds of worksheet item whose bounds changed; None is 0, so a new key defaults to it.
        /// </summary>
        public enum WorksheetItemType
        {
            None = 0,
            Plot = 1,
            PopulationHierarchy = 2,//种群层级
            StatistcsView = 3,
            SignatureInfos = 4,
            LeveyJennings = 5,
            ReportText = 6,
        }
        public WorksheetItemType Type { get; set; }
        /// <summary>
        /// Holds a plot type as int, as in the plot and gate keys.
        /// </summary>
        public int PlotType { get; set; }
        public string XAxisName { get; set; }//视图下x轴参数名
        public string YAxisName { get; set; }//视图下y轴参数名
    }

    /// <summary>
    /// 记录键的基类
    /// </summary>
    public class RecordKeyBase : IRecordKey
    {
        /// <summary>
        /// The only member shared by every key; its values come from EnumOperateMode.
        /// </summary>
        public EnumOperateMode OperateMode { get; set; }
    }
}
