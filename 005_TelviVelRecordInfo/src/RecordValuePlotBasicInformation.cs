/*
 * Keeps a plot's background, grid and axis-background settings, plus histogram mode and
 * transparency, so a change can be logged. IsEquals compares two snapshots field by field, and
 * GetBasicInformationString renders one as text. Both use the histogram fields only for the
 * Histogram and Histogram_MultiTube plot types.
 */
using System.Drawing;

namespace TelviVel.RecordInfo
{
    public class RecordValuePlotBasicInformation : IRecordValue
    {
        /// <summary>
        /// Each color matters for display only when its flag is on: GetBasicInformationString
        /// prints it only then, but IsEquals compares the colors regardless of the flags.
        /// </summary>
        public bool IsDrawGraphBackground = false;
        public Color GraphBackgroundColor = Color.White;
        public bool IsShowGrid = false;
        public Color GridColor = Color.White;
        public bool IsDrawAxisBackground = false;
        public Color AxisBackgroundColor = Color.White;
        /// <summary>
        /// Stored as int; GetBasicInformationString casts it back to EnumHistogramGraphMode.
        /// </summary>
        public int HistogramGraphMode = (int)EnumHistogramGraphMode.Null;//-1默认为
        public int HistogramTransparency = 0;


        /// <summary>
        /// Returns false at the first field that differs. Color.Equals also compares whether a
        /// color is a named known color, so Color.White and the same ARGB made by Color.FromArgb
        /// count as different. For plot types other than the two histogram types, differing
        /// histogram values are ignored.
        /// </summary>
        public static bool IsEquals(
            RecordValuePlotBasicInformation parameterLeft,
            RecordValuePlotBasicInformation parameterRight,
            int plotType)
        {

            //背景环境
            if (!parameterLeft.IsDrawGraphBackground.Equals(parameterRight.IsDrawGraphBackground))
            {
                return false;
            }
            if (!parameterLeft.GraphBackgroundColor.Equals(parameterRight.GraphBackgroundColor))
            {
                return false;
            }
            //网格
            if (!parameterLeft.IsShowGrid.Equals(parameterRight.IsShowGrid))
            {
                return false;
            }
            if (!parameterLeft.GridColor.Equals(parameterRight.GridColor))
            {
                return false;
            }
            //坐标轴
            if (!parameterLeft.IsDrawAxisBackground.Equals(parameterRight.IsDrawAxisBackground))
            {
                return false;
            }
            if (!parameterLeft.AxisBackgroundColor.Equals(parameterRight.AxisBackgroundColor))
            {
                return false;
            }
            //直方图
            if (plotType == (int)EnumPlotType.Histogram || plotType == (int)EnumPlotType.Histogram_MultiTube)
            {
                if (!parameterLeft.HistogramGraphMode.Equals(parameterRight.HistogramGraphMode))
                {
                    return false;
                }
                if (!parameterLeft.HistogramTransparency.Equals(parameterRight.HistogramTransparency))
                {
                    return false;
                }
            }

            return true;
        }

        public string GetBasicInformationString(EnumPlotType plotType)
        {
            string resultText;

            // Each part starts as the not-used text and is replaced by the color's ToString output
            // only when its flag is set.
            string graphBackgroundText = Properties.Resources.STRING_USED_FALSE;
            string gridText = Properties.Resources.STRING_USED_FALSE;
            string axisText = Properties.Resources.STRING_USED_FALSE;
            if (IsDrawGraphBackground)
            {
                graphBackgroundText = GraphBackgroundColor.ToString();
            }
            if (IsShowGrid)
            {
                gridText = GridColor.ToString();
            }
            if (IsDrawAxisBackground)
            {
                axisText = AxisBackgroundColor.ToString();
            }
            if (plotType == EnumPlotType.Histogram ||
                plotType == EnumPlotType.Histogram_MultiTube)
            {
                string mode = RecordInfoUtil.GetHistogramGraphModeString((EnumHistogramGraphMode)HistogramGraphMode);
                // The histogram format takes five arguments: the three parts, the mode text and
                // the transparency number.
                resultText = string.Format(Properties.Resources.STRING_TEXT_HISTOGRAMPLOTBASICINFO,
                    graphBackgroundText,
                    gridText,
                    axisText,
                    mode,
                    HistogramTransparency);
            }
            else
            {
                // Other plot types use a three-argument format with no histogram details.
                resultText = string.Format(Properties.Resources.STRING_TEXT_DOTPLOTBASICINFO,
                    graphBackgroundText,
                    gridText,
                    axisText);
            }

            return resultText;
        }
    }
}
