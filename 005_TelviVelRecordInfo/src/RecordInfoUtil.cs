/*
 * Converts enum values, flags and numbers from instrument and analysis settings into display
 * strings taken from the project resources, for use in operation record text. Every method is a
 * static, stateless lookup: a flag test or a switch picks one resource string, and a few methods
 * feed the supplied values into a resource format pattern. Methods that take an int cast it to the
 * matching enum before switching. The cast does not validate, so any unnamed value lands in the
 * default branch. Unmatched values yield either a dedicated unknown resource or string.Empty,
 * depending on the method, so callers must be ready for an empty result.
 */
using ZenmeTia;
using CTG_Entities;
using BeldeVel;

namespace TelviVel.RecordInfo
{
    /// <summary>
    /// Holds no fields, so its methods share no state and can be called in any order. Each result
    /// depends only on the arguments and the resource culture in effect.
    /// </summary>
    public class RecordInfoUtil
    {
        /// <summary>
        /// 获取门类型名称字符串
        /// </summary>
        /// <param name="graphType">门类型</param>
        /// <param name="composeGateFlag">组合门标志</param>
        /// <returns>门类型名称字符串</returns>
        public static string GetGateTypeString(ZalriVel.GraphType graphType, bool composeGateFlag)
        {
            // 组合门
            if (composeGateFlag == true)
                return Properties.Resources.STRING_GATETYPE_COMPOSEGATE;

            // Reached only when composeGateFlag is false, because a compose gate returns its own
            // name whatever graphType says. GraphType values without a case here return the
            // unknown-gate resource rather than an empty string.
            switch (graphType)
            {
                case ZalriVel.GraphType.Rectangle:
                    return Properties.Resources.STRING_GATETYPE_RECTANGLE;
                case ZalriVel.GraphType.Polygon:
                    return Properties.Resources.STRING_GATETYPE_POLYGON;
                case ZalriVel.GraphType.Quadrant:
                    return Properties.Resources.STRING_GATETYPE_QUADRANT;
                case ZalriVel.GraphType.LineSegment:
                    return Properties.Resources.STRING_GATETYPE_LINESEGMENT;
                case ZalriVel.GraphType.Lasso:
                    // Lasso maps to the resource keyed as a lasso tool, the one case here whose
                    // key differs from the enum member name.
                    return Properties.Resources.STRING_GATETYPE_LASSOTOOL;
                case ZalriVel.GraphType.Vertical:
                    return Properties.Resources.STRING_GATETYPE_VERTICAL;
                case ZalriVel.GraphType.Hinged:
                    return Properties.Resources.STRING_GATETYPE_HINGED;
                case ZalriVel.GraphType.AutoLineSegment:
                    return Properties.Resources.STRING_GATETYPE_AUTOLINESEGMENT;
                case ZalriVel.GraphType.AutoPolygon:
                    return Properties.Resources.STRING_GATETYPE_AUTOPOLYGON;
                default:
                    return Properties.Resources.STRING_GATETYPE_UNKNOWN;
            }
        }

        /// <summary>
        /// 获取操作模式名称字符串
        /// </summary>
        /// <param name="operateMode">操作模式</param>
        /// <returns>操作模式名称字符串</returns>
        public static string GetOperateModeString(EnumOperateMode operateMode)
        {
            // Five modes are named. Any other EnumOperateMode value returns string.Empty, unlike
            // gate types, which fall back to an unknown resource.
            switch (operateMode)
            {
                case EnumOperateMode.Collect:
                    return Properties.Resources.STRING_OPERATEMODE_COLLECT;
                case EnumOperateMode.Analyze:
                    return Properties.Resources.STRING_OPERATEMODE_ANALYZE;
                case EnumOperateMode.CompensationMode:
                    return Properties.Resources.STRING_OPERATEMODE_COMPENSATION;
                case EnumOperateMode.QC:
                    return Properties.Resources.STRING_OPERATEMODE_QC;
                case EnumOperateMode.LJ:
                    return Properties.Resources.STRING_OPERATEMODE_LJ;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 获取使用标记名称字符串
        /// </summary>
        /// <param name="used">使用标记</param>
        /// <returns>使用标记名称字符串</returns>
        public static string GetUsedString(bool used)
        {
            // The flag maps straight to one of two resource strings.
            if (used == true)
                return Properties.Resources.STRING_USED_TRUE;
            else
                return Properties.Resources.STRING_USED_FALSE;
        }

        /// <summary>
        /// 获取同步标记名称字符串
        /// </summary>
        /// <param name="sync">同步标记</param>
        /// <returns>同步标记名称字符串</returns>
        public static string GetSyncString(bool sync)
        {
            if (sync == true)
                return Properties.Resources.STRING_SYNC_TRUE;
            else
                return Properties.Resources.STRING_SYNC_FALSE;
        }

        /// <summary>
        /// 根据给定的图类型返回一个对应名称字符串类型的图操作记录信息
        /// </summary>
        /// <param name="plotType">指定的图类型</param>
        /// <returns>信息的名称字符串</returns>
        public static string GetPlotTypeName(int plotType)
        {
            // Starts as string.Empty, and the default branch keeps it empty for any int outside
            // the named EnumPlotType members, for example a negative number.
            string strPlotType = string.Empty;
            // The int is cast without an Enum.IsDefined check, so an unknown number does not
            // throw; it simply matches no case.
            switch ((EnumPlotType)plotType)
            {
                case EnumPlotType.Histogram:
                    strPlotType = Properties.Resources.STRING_PLOTTYPE_HISTOGRAM;
                    break;
                case EnumPlotType.Dot:
                    strPlotType = Properties.Resources.STRING_PLOTTYPE_DOT;
                    break;
                // The two density variants map to different resources: gray to the density text
                // and color to the pseudocolor text.
                case EnumPlotType.Density_Gray:
                    strPlotType = Properties.Resources.STRING_PLOTTYPE_DENSITY;
                    break;
                case EnumPlotType.Density_Color:
                    strPlotType = Properties.Resources.STRING_PLOTTYPE_PSEUDOCOLOR;
                    break;
                // Both multi-tube plot types use the multi-sample resources.
                case EnumPlotType.Histogram_MultiTube:
                    strPlotType = Properties.Resources.STRING_PLOTTYPE_MULTISAMPLEHISTOGRAM;
                    break;
                case EnumPlotType.Contour:
                    strPlotType = Properties.Resources.STRING_PLOTTYPE_CONTOUR;
                    break;
                case EnumPlotType.Dot_MultiTube:
                    strPlotType = Properties.Resources.STRING_PLOTTYPE_MULTISAMPLEDOT;
                    break;
                default:
                    strPlotType = string.Empty;
                    break;
            }
            return strPlotType;
        }

        /// <summary>
        /// 根据给定的维护项返回一个对应名称字符串类型的维护操作记录信息
        /// </summary>
        /// <param name="maintenanceItem">指定的维护项</param>
        /// <returns>信息的名称字符串</returns>
        public static string GetMaintenanceItem(int maintenanceItem)
        {
            // Unlike the other lookups this switch has no default, so any value other than the
            // three maintenance types returns the initial string.Empty.
            string strModifyInfo = string.Empty;
            switch ((EnumMaintenanceType)maintenanceItem)
            {
                case EnumMaintenanceType.WashingLiquid:
                    strModifyInfo = Properties.Resources.STRING_MESSAGE_WASHINGLIQUID;
                    break;
                case EnumMaintenanceType.SheathFilter:
                    strModifyInfo = Properties.Resources.STRING_MESSAGE_SHEATHFILTER;
                    break;
                case EnumMaintenanceType.PumpPipe:
                    strModifyInfo = Properties.Resources.STRING_MESSAGE_PUMPPIPE;
                    break;
            }
            return strModifyInfo;
        }

        /// <summary>
        /// 获取孔类型名称字符串
        /// </summary>
        /// <param name="type">孔类型</param>
        /// <returns>孔类型名称字符串</returns>
        public static string GetWellTypeString(EnumWellType type)
        {
            // EnumWellType.Empty has its own resource, which is not the string.Empty returned for
            // unmatched values; a caller that tests for an empty result catches only the latter.
            switch (type)
            {
                case EnumWellType.Empty:
                    return Properties.Resources.STRING_WELLTYPE_EMPTY;
                case EnumWellType.Sample:
                    return Properties.Resources.STRING_WELLTYPE_SAMPLE;
                case EnumWellType.CleaningAgent:
                    return Properties.Resources.STRING_WELLTYPE_CLEANINGAGENT;
                case EnumWellType.DeionizedWater:
                    return Properties.Resources.STRING_WELLTYPE_DEIONIZEDWATER;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 根据坐标轴偏移量比较坐标轴使用什么轴类型
        /// </summary>
        /// <param name="type">坐标类型</param>
        /// <returns>坐标轴类型名称字符串</returns>
        public static string GetAsixTypeString(bool type)
        {
            // true selects the logarithmic axis text and false the linear one; no other axis types
            // are distinguished.
            if (type == true)
                return Properties.Resources.STRING_AXISTYPE_LOG;
            else
                return Properties.Resources.STRING_AXISTYPE_LINEAR;
        }

        /// <summary>
        /// 根据坐标轴轴的偏移量和默认偏移量比较获取使用什么偏移量的坐标类型
        /// </summary>
        /// <param name="auto">是否默认偏移量</param>
        /// <param name="alpha">当前坐标轴偏移量</param>
        /// <returns>轴偏移量名称字符串</returns>
        public static string GetAsixAlphaString(bool auto, double alpha)
        {
            // When auto is true, alpha is ignored. Otherwise alpha is written with two decimals
            // using the current culture's separator and placed into the custom pattern, e.g. 1.5
            // becomes 1.50.
            if (auto == true)
                return Properties.Resources.STRING_AXISALPHA_AUTO;
            else
                return string.Format(Properties.Resources.STRING_AXISALPHA_CUSTOM, alpha.ToString("f2"));
        }

        /// <summary>
        /// 获取阈值名称字符串与阈值值得特征针对名称字符串
        /// </summary>
        /// <param name="manual">阈值类型</param>
        /// <param name="threshold">阈值值</param>
        /// <param name="heigaht">阈值的特征标记</param>
        /// <returns>阈值名称字符串与阈值值得特征针对名称字符串</returns>
        public static string GetThresholdTypeString(bool manual, int threshold, bool heigaht)
        {
            // An automatic threshold returns a fixed resource, so threshold and heigaht are
            // ignored in that case.
            if (manual == false)
                return Properties.Resources.STRING_THRESHOLD_AUTO;

            string signal = string.Empty;
            // true picks the height signal text and false the area text, the same convention as
            // IsHeight in the threshold record.
            if (heigaht == true)
            {
                signal = Properties.Resources.STRING_HEIGHT;
            }
            else
            {
                signal = Properties.Resources.STRING_AREA;
            }

            // The pattern receives the number and then the signal text. For example, manual =
            // true, threshold = 10000 and heigaht = false formats 10000 with the area resource.
            return string.Format(Properties.Resources.STRING_THRESHOLD_MANUAL, threshold, signal);
        }

        /// <summary>
        /// 比较两个通道的门阈值是什么逻辑关系
        /// </summary>
        /// <param name="primary">第一个通道</param>
        /// <param name="second">第二个通道</param>
        /// <param name="logic">门阈值计算逻辑</param>
        /// <returns>比较后的字符串信息</returns>
        public static string GetTriggerString(string primary, int logic, string second)
        {
            // Starts empty, so a logic value other than None, And or Or matches no case and the
            // method returns an empty string.
            string triggers = string.Empty;
            switch ((EnumTriggerLogic)logic)
            {
                case EnumTriggerLogic.None:
                    {
                        // None ignores second entirely and fills the logic and second slots with
                        // empty strings.
                        triggers = string.Format(Properties.Resources.STRING_TRIGGER, primary, string.Empty, string.Empty);
                        break;
                    }
                case EnumTriggerLogic.And:
                case EnumTriggerLogic.Or:
                    {
                        // And or Or with a null or empty second channel name is written exactly
                        // like None.
                        if (string.IsNullOrEmpty(second))
                        {
                            triggers = string.Format(Properties.Resources.STRING_TRIGGER, primary, string.Empty, string.Empty);
                        }
                        else
                        {
                            // The logic slot gets the enum member name from ToString(), e.g. And
                            // or Or. That text is not taken from the resources and so is not
                            // localized.
                            triggers = string.Format(Properties.Resources.STRING_TRIGGER, primary, ((EnumTriggerLogic)logic).ToString(), second);
                        }
                        break;
                    }
            }
            // Trim strips any whitespace the pattern leaves at either end when its slots are
            // filled with empty strings.
            return triggers.Trim();
        }

        /// <summary>
        /// 获取热图中值的模式
        /// </summary>
        /// <param name="isPercentMode">是否以百分比模式显示</param>
        /// <returns>热图中使用的百分比或者绝对值</returns>
        public static string GetHeatMapValueModeString(bool isPercentMode)
        {
            // true gives the percentage-mode text and false the fixed-value text.
            if (isPercentMode == true)
                return Properties.Resources.STRING_TEXT_HEATMAPPERCENTVALUEMODE;
            else
                return Properties.Resources.STRING_TEXT_HEATMAPFIXDEMODE;
        }

        /// <summary>
        /// 获取热图中色块的使用模式信息
        /// </summary>
        /// <param name="oneColorMode">热图中色块的模式</param>
        /// <returns>热图中色块的模式信息</returns>
        public static string GetHeatMapColorModeString(bool oneColorMode)
        {
            // true gives the single-colour text and false the multi-colour text.
            if (oneColorMode == true)
                return Properties.Resources.STRING_TEXT_HEATMAP_ONECOLOR;
            else
                return Properties.Resources.STRING_TEXT_HEATMAP_MULTICOLOR;
        }

        /// <summary>
        /// 根据给定的设置类型返回一个对应的设置操作类型名称字符串
        /// </summary>
        /// <param name="type">指定的设置类型</param>
        /// <returns>名称字符串</returns>
        public static string GetOptionTypeString(EnumOptionType type)
        {
            // Nine option types are named; any other value returns string.Empty.
            switch (type)
            {
                case EnumOptionType.Experiment:
                    return Properties.Resources.STRING_OPTIONTYPE_EXPERIMENT;
                case EnumOptionType.Tube:
                    return Properties.Resources.STRING_OPTIONTYPE_TUBE;
                case EnumOptionType.Plot:
                    return Properties.Resources.STRING_OPTIONTYPE_PLOT;
                case EnumOptionType.PageSetup:
                    return Properties.Resources.STRING_OPTIONTYPE_PAGESETUP;
                case EnumOptionType.PlateLoader:
                    return Properties.Resources.STRING_OPTIONTYPE_PLATELOADER;
                case EnumOptionType.Acquisition:
                    return Properties.Resources.STRING_OPTIONTYPE_ACQUISITION;
                case EnumOptionType.QC:
                    return Properties.Resources.STRING_OPTIONTYPE_QC;
                case EnumOptionType.FCSExporting:
                    return Properties.Resources.STRING_OPTIONTYPE_FCS;
                case EnumOptionType.Gate:
                    return Properties.Resources.STRING_OPTIONTYPE_GATE;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 获取布样模式名称字符串
        /// </summary>
        /// <param name="mode">布样模式</param>
        /// <returns>布样模式名称字符串</returns>
        public static string GetSamplingModeString(EnumSamplingMode mode)
        {
            // Unmatched sampling modes return the unknown-mode resource instead of an empty
            // string.
            switch (mode)
            {
                case EnumSamplingMode.Manual:
                    return Properties.Resources.STRING_TEXT_SAMPLINGMODE_MANUAL;
                case EnumSamplingMode.SemiAuto:
                    return Properties.Resources.STRING_TEXT_SAMPLINGMODE_SEMIAUTO;
                case EnumSamplingMode.PlateLoader:
                    return Properties.Resources.STRING_TEXT_SAMPLINGMODE_PLATELOADER;
                default:
                    return Properties.Resources.STRING_TEXT_SAMPLINGMODE_UNKNOW;
            }
        }

        /// <summary>
        /// 获取直方图显示模式名称字符串
        /// </summary>
        /// <param name="mode">直方图显示模式</param>
        /// <returns>直方图显示模式名称字符串</returns>
        public static string GetHistogramGraphModeString(EnumHistogramGraphMode mode)
        {
            switch (mode)
            {
                case EnumHistogramGraphMode.Border:
                    return Properties.Resources.STRING_TEXT_HISTOGRAM_BORDER;
                case EnumHistogramGraphMode.Fill:
                    return Properties.Resources.STRING_TEXT_HISTOGRAM_FILL;
                case EnumHistogramGraphMode.BorderAndFill:
                    return Properties.Resources.STRING_TEXT_HISTOGRAM_BORDERFILL;
                default:
                    return Properties.Resources.STRING_TEXT_SAMPLINGMODE_UNKNOW;
            }
        }
    }
}
