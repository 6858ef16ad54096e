/*
 * Records which columns a statistics result shows: six boolean switches for fixed columns plus an
 * ordered list of signal column names. IsEquals compares two settings and treats two nulls as
 * equal. GetColumnsString renders the enabled columns as one separator-joined line for the record
 * text. The signal list starts empty rather than null, and both methods read it without a null
 * check.
 */
using System.Collections.Generic;
using TelviVel.Properties;

namespace TelviVel.RecordInfo
{
    /// <summary>
    /// 保存结果信息的列选项改变的操作记录类
    /// </summary>
    public class RecordValueStatisticsColumnSettings : IRecordValue
    {
        /// <summary>
        /// 父门选项作为额外的信息列是否显示
        /// </summary>
        public bool ShowParentPopulationColumn;

        /// <summary>
        /// 事件数
        /// </summary>
        public bool ShowEventsColumn;

        /// <summary>
        /// 总门圈定比例
        /// </summary>
        public bool ShowPercentOfTotalColumn;

        /// <summary>
        /// 父门圈定比例
        /// </summary>
        public bool ShowPercentOfParentColumn;

        /// <summary>
        /// 每微升中的事件数
        /// </summary>
        public bool ShowEventsOfEveryMicrolitre;

        /// <summary>
        /// 每个珠子中的事件数
        /// </summary>
        public bool ShowEventsOfEveryBeads;

        /// <summary>
        /// 统计结果上显示的信号列
        /// </summary>
        public List<string> SignalStatisticsColumnList = new List<string>();

        /// <summary>
        /// 比较两个设置的列信息是否一至
        /// </summary>
        /// <param name="settingsLeft">第一个列设置信息</param>
        /// <param name="settingsRight">第二个列设置信息</param>
        /// <returns>相同返回 True 不同返回 False</returns>
        public static bool IsEquals(RecordValueStatisticsColumnSettings settingsLeft, RecordValueStatisticsColumnSettings settingsRight)
        {
            // Two null settings are equal. One null against a non-null falls through to the final
            // return false, and the fields are compared only when both exist.
            if (settingsLeft == null && settingsRight == null)
                return true;

            if (settingsLeft != null && settingsRight != null)
            {
                if (settingsLeft.ShowParentPopulationColumn != settingsRight.ShowParentPopulationColumn)
                    return false;

                if (settingsLeft.ShowEventsColumn != settingsRight.ShowEventsColumn)
                    return false;

                if (settingsLeft.ShowPercentOfTotalColumn != settingsRight.ShowPercentOfTotalColumn)
                    return false;

                if (settingsLeft.ShowPercentOfParentColumn != settingsRight.ShowPercentOfParentColumn)
                    return false;

                if (settingsLeft.ShowEventsOfEveryMicrolitre != settingsRight.ShowEventsOfEveryMicrolitre)
                    return false;

                if (settingsLeft.ShowEventsOfEveryBeads != settingsRight.ShowEventsOfEveryBeads)
                    return false;

                // Equal counts, then a membership test of each left item in the right list, make
                // the comparison ignore order. It can still pass with duplicates: left [A, A] and
                // right [A, B] both count 2, and every left item is found in the right list.
                if (settingsLeft.SignalStatisticsColumnList.Count != settingsRight.SignalStatisticsColumnList.Count)
                {
                    return false;
                }
                else
                {
                    for (int i = 0; i < settingsLeft.SignalStatisticsColumnList.Count; i++)
                    {
                        // Contains uses string equality, so names must match exactly, including
                        // case.
                        if (!settingsRight.SignalStatisticsColumnList.Contains(settingsLeft.SignalStatisticsColumnList[i]))
                            return false;
                    }
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取显示的列信息拼接的字符串
        /// </summary>
        /// <returns>列信息拼接的字符串</returns>
        public string GetColumnsString()
        {
            // The population column name always comes first because no switch guards it. The other
            // columns follow in the fixed order of the checks below, and the signal names come
            // last in list order.
            string strColumns = Resources.STRING_STATISTICSCOLUMNNAME_TEXT_POPULATION;

            if (ShowParentPopulationColumn)
            {
                // The separator is added only when something is already present, so no leading
                // separator appears even if the population resource were empty.
                if (!string.IsNullOrEmpty(strColumns))
                    strColumns += Resources.STRING_TEXT_COMMASYMBOL;

                strColumns += Resources.STRING_STATISTICSCOLUMNNAME_TEXT_PARENTPOPULATION;
            }

            if (ShowEventsColumn)
            {
                if (!string.IsNullOrEmpty(strColumns))
                    strColumns += Resources.STRING_TEXT_COMMASYMBOL;

                strColumns += Resources.STRING_STATISTICSCOLUMNNAME_TEXT_EVENTS;
            }

            if (ShowPercentOfTotalColumn)
            {
                if (!string.IsNullOrEmpty(strColumns))
                    strColumns += Resources.STRING_TEXT_COMMASYMBOL;

                strColumns += Resources.STRING_STATISTICSCOLUMNNAME_TEXT_PERCENTOFTOTAL;
            }

            if (ShowPercentOfParentColumn)
            {
                if (!string.IsNullOrEmpty(strColumns))
                    strColumns += Resources.STRING_TEXT_COMMASYMBOL;

                strColumns += Resources.STRING_STATISTICSCOLUMNNAME_TEXT_PERCENTOFPARENT;
            }

            if (ShowEventsOfEveryMicrolitre)
            {
                if (!string.IsNullOrEmpty(strColumns))
                    strColumns += Resources.STRING_TEXT_COMMASYMBOL;

                strColumns += Resources.STRING_STATISTICSCOLUMNNAME_TEXT_EVENTSOFEVERYMICROLITRE;
            }

            if (ShowEventsOfEveryBeads)
            {
                if (!string.IsNullOrEmpty(strColumns))
                    strColumns += Resources.STRING_TEXT_COMMASYMBOL;

                strColumns += Resources.STRING_STATISTICSCOLUMNNAME_TEXT_EVENTSOFEVERYBEADS;
            }

            // Example: with only ShowEventsColumn set and the list holding one name S, the result
            // is the population text, a separator, the events text, a separator, then S.
            foreach (string strSignal in SignalStatisticsColumnList)
            {
                if (!string.IsNullOrEmpty(strColumns))
                    strColumns += Resources.STRING_TEXT_COMMASYMBOL;

                strColumns += strSignal;
            }
            return strColumns;
        }
    }
}
