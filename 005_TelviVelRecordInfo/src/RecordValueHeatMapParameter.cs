/*
 * Records one heat map indicator setting: an expression, a label and an optional custom min/max
 * range. It offers an exact field-by-field equality test and builds a one-line text from a
 * resource pattern for the operation record.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo
{
    /// <summary>
    /// 热图参数的操作记录类
    /// </summary>
    public class RecordValueHeatMapParameter : IRecordValue
    {
        /// <summary>
        /// 指标的表达式
        /// </summary>
        public string Expression = string.Empty;

        /// <summary>
        /// 指标的标记
        /// </summary>
        public string Label = string.Empty;

        /// <summary>
        /// 是否使用自定义范围
        /// </summary>
        public bool UseCustomRange;

        /// <summary>
        /// 自定义范围的最小值
        /// </summary>
        public double MinValue;

        /// <summary>
        /// 自定义范围的最大值
        /// </summary>
        public double MaxValue;

        /// <summary>
        /// 比较两个热图指标的参数设置是否一样
        /// </summary>
        /// <param name="parameterLeft">第一个热图设置的指标</param>
        /// <param name="parameterRight">第二个热图设置的指标</param>
        /// <returns>相同返回 true 不相同返回 false</returns>
        public static bool IsEquals(RecordValueHeatMapParameter parameterLeft, RecordValueHeatMapParameter parameterRight)
        {
            // Both arguments must be non-null, since their fields are read without a check.
            // Strings compare ordinally, so case matters and two null strings count as equal.
            if (!string.Equals(parameterLeft.Expression, parameterRight.Expression, global::System.StringComparison.Ordinal))
                return false;

            if (!string.Equals(parameterLeft.Label, parameterRight.Label, global::System.StringComparison.Ordinal))
                return false;

            if (parameterLeft.UseCustomRange != parameterRight.UseCustomRange)
                return false;

            // Any nonzero difference fails, so this is exact equality; a NaN difference compares
            // false and does not fail the check. The range is compared even when UseCustomRange is
            // false.
            if (global::System.Math.Abs(parameterLeft.MinValue - parameterRight.MinValue) > 0d)
                return false;

            if (global::System.Math.Abs(parameterLeft.MaxValue - parameterRight.MaxValue) > 0d)
                return false;

            return true;
        }

        /// <summary>
        /// 拼接当前对象的信息
        /// </summary>
        /// <returns>当前对象参数信息拼接的字符串</returns>
        public string GetParameterString()
        {
            string useCustomRenge = UseCustomRange ? Resources.BOOLSTRING_TRUE : Resources.BOOLSTRING_FALSE;
            // The pattern receives the expression, the label, the true/false resource text, the
            // minimum and the maximum, in that order.
            return string.Format(Resources.STRING_TEXT_HEATMAPPARAMETERINFO, Expression, Label, useCustomRenge, MinValue, MaxValue);
        }
    }
}
