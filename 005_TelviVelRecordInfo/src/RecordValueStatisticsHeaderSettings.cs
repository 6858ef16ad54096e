/*
 * Records which of ten header items a statistics result displays, each as a boolean switch.
 * IsEquals compares two settings flag by flag, using the same null rules as the column settings:
 * two nulls are equal and a single null is not. GetShowHeadersNameString joins the names of the
 * enabled items with the separator resource. When no item is enabled it returns the empty-marker
 * resource instead of an empty string.
 */
namespace TelviVel.RecordInfo
{
    /// <summary>
    /// 统计结果信息部分的头信息状态的设置
    /// </summary>
    public class RecordValueStatisticsHeaderSettings : IRecordValue
    {
        /// <summary>
        /// 实验名称是否使用
        /// </summary>
        public bool ShowExperimentName;

        /// <summary>
        /// 样本管名称是否使用
        /// </summary>
        public bool ShowTubeName;

        /// <summary>
        /// 样本ID是否使用
        /// </summary>
        public bool ShowSampleID;

        /// <summary>
        /// 采样时间是否显示
        /// </summary>
        public bool ShowRecordTime;

        /// <summary>
        /// 实际上样体积是否使用
        /// </summary>
        public bool ShowVolume;

        /// <summary>
        /// 实验的丢弃率是否显示
        /// </summary>
        public bool ShowAbortRate;

        /// <summary>
        /// 实验的表达式是否显示
        /// </summary>
        public bool ShowExpression;

        /// <summary>
        /// 实验的注释信息是否显示
        /// </summary>
        public bool ShowComment;

        /// <summary>
        /// 质控信息是否显示
        /// </summary>
        public bool ShowACInfo;

        /// <summary>
        /// 操作者信息是否显示
        /// </summary>
        public bool ShowOperator;

        /// <summary>
        /// 比较两个用户的设置是否相同
        /// </summary>
        /// <param name="settingsLeft">第一个用户设置信息</param>
        /// <param name="settingsRight">第二个用户设置信息</param>
        /// <returns>相同返回 true 不同返回 false</returns>
        public static bool IsEquals(RecordValueStatisticsHeaderSettings settingsLeft, RecordValueStatisticsHeaderSettings settingsRight)
        {
            // Two nulls count as equal. If exactly one argument is null, the method falls through
            // to the final return false.
            if (settingsLeft == null && settingsRight == null)
                return true;

            if (settingsLeft != null && settingsRight != null)
            {
                // All ten flags must match. The first difference returns false, and the order of
                // these checks does not change the result.
                if (settingsLeft.ShowExperimentName != settingsRight.ShowExperimentName)
                    return false;

                if (settingsLeft.ShowTubeName != settingsRight.ShowTubeName)
                    return false;

                if (settingsLeft.ShowSampleID != settingsRight.ShowSampleID)
                    return false;

                if (settingsLeft.ShowRecordTime != settingsRight.ShowRecordTime)
                    return false;

                if (settingsLeft.ShowVolume != settingsRight.ShowVolume)
                    return false;

                if (settingsLeft.ShowAbortRate != settingsRight.ShowAbortRate)
                    return false;

                if (settingsLeft.ShowExpression != settingsRight.ShowExpression)
                    return false;

                if (settingsLeft.ShowComment != settingsRight.ShowComment)
                    return false;

                if (settingsLeft.ShowACInfo != settingsRight.ShowACInfo)
                    return false;

                if (settingsLeft.ShowOperator != settingsRight.ShowOperator)
                    return false;

                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取显示的头信息拼接字符串
        /// </summary>
        /// <returns>头信息拼拼接字符串</returns>
        public string GetShowHeadersNameString()
        {
            // Names accumulate in a fixed order: experiment name, tube name, sample ID, record
            // time, volume, abort rate, AC info, expression, comment, operator.
            string strNames = string.Empty;
            // The experiment name needs no separator check because nothing can precede it.
            if (ShowExperimentName)
                strNames += Properties.Resources.STRING_STATISTICSHEADER_TEXT_EXPERIMENTNAME;

            if (ShowTubeName)
            {
                // Each later item adds the separator only if an earlier item was added, so the
                // text never starts with one. For example, with ShowTubeName and ShowOperator set,
                // the result is the tube text, a separator and the operator text.
                if (!string.IsNullOrEmpty(strNames))
                    strNames += Properties.Resources.STRING_TEXT_COMMASYMBOL;

                strNames += Properties.Resources.STRING_STATISTICSHEADER_TEXT_TUBENAME;
            }

            if (ShowSampleID)
            {
                if (!string.IsNullOrEmpty(strNames))
                    strNames += Properties.Resources.STRING_TEXT_COMMASYMBOL;

                strNames += Properties.Resources.STRING_STATISTICSHEADER_TEXT_SAMPLEID;
            }

            if (ShowRecordTime)
            {
                if (!string.IsNullOrEmpty(strNames))
                    strNames += Properties.Resources.STRING_TEXT_COMMASYMBOL;

                strNames += Properties.Resources.STRING_STATISTICSHEADER_TEXT_RECORDTIME;
            }

            if (ShowVolume)
            {
                if (!string.IsNullOrEmpty(strNames))
                    strNames += Properties.Resources.STRING_TEXT_COMMASYMBOL;

                strNames += Properties.Resources.STRING_STATISTICSHEADER_TEXT_VOLUME;
            }

            if (ShowAbortRate)
            {
                if (!string.IsNullOrEmpty(strNames))
                    strNames += Properties.Resources.STRING_TEXT_COMMASYMBOL;

                strNames += Properties.Resources.STRING_STATISTICSHEADER_TEXT_ABORTRATE;
            }

            // AC info is checked here, ahead of expression and comment, so it appears before them
            // in the output although its field is declared after them.
            if (ShowACInfo)
            {
                if (!string.IsNullOrEmpty(strNames))
                    strNames += Properties.Resources.STRING_TEXT_COMMASYMBOL;

                strNames += Properties.Resources.STRING_STATISTICSHEADER_TEXT_ACINFO;
            }

            if (ShowExpression)
            {
                if (!string.IsNullOrEmpty(strNames))
                    strNames += Properties.Resources.STRING_TEXT_COMMASYMBOL;

                strNames += Properties.Resources.STRING_STATISTICSHEADER_TEXT_EXPRESSION;
            }

            if (ShowComment)
            {
                if (!string.IsNullOrEmpty(strNames))
                    strNames += Properties.Resources.STRING_TEXT_COMMASYMBOL;

                strNames += Properties.Resources.STRING_STATISTICSHEADER_TEXT_COMMENT;
            }

            if (ShowOperator)
            {
                if (!string.IsNullOrEmpty(strNames))
                    strNames += Properties.Resources.STRING_TEXT_COMMASYMBOL;

                strNames += Properties.Resources.STRING_STATISTICSHEADER_TEXT_OPERATOR;
            }

            // When no switch is on, the text would be empty, so the empty-marker resource is
            // returned instead.
            if (string.IsNullOrEmpty(strNames))
                strNames = Properties.Resources.STRING_EMPTY;

            return strNames;
        }
    }
}
