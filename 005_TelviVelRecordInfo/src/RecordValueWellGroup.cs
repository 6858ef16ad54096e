/*
 * Records the custom sample group a well belongs to, by name and colour, with an equality test and
 * a text form for the record.
 */
using System.Drawing;
using TelviVel.Properties;

namespace TelviVel.RecordInfo
{
    /// <summary>
    /// 操作 WELL 所在的自定义样本组的记录类
    /// </summary>
    public class RecordValueWellGroup : IRecordValue
    {
        /// <summary>
        /// 自定义样本组名称
        /// </summary>
        public string GroupName = string.Empty;

        /// <summary>
        /// 自定义样布组颜色
        /// </summary>
        public Color GroupColor = Color.Empty;

        /// <summary>
        /// 比较两个样本组的信息是否相同
        /// </summary>
        /// <param name="groupLeft">第一个样品组</param>
        /// <param name="groupRight">第二个样本组</param>
        /// <returns>相同返回 True ，不相同返回 False</returns>
        public static bool IsEquals(RecordValueWellGroup groupLeft, RecordValueWellGroup groupRight)
        {
            // Names compare ordinally, so case matters. Color.Equals also tells a named colour
            // apart from an unnamed one with the same ARGB value.
            if (!string.Equals(groupLeft.GroupName, groupRight.GroupName, global::System.StringComparison.Ordinal))
                return false;

            if (!(groupLeft.GroupColor.Equals(groupRight.GroupColor)))
                return false;

            return true;
        }

        /// <summary>
        /// 拼接当前对象的信息
        /// </summary>
        /// <returns>当前对象组信息拼接的字符串</returns>
        public string GetGroupString()
        {
            string group;
            // A null or empty name yields the empty-marker resource and the colour is ignored.
            // Otherwise the colour is written with Color.ToString(), such as Color [Red].
            if (string.IsNullOrEmpty(GroupName))
            {
                group = Resources.STRING_EMPTY;
            }
            else
            {
                group = string.Format(Resources.STRING_TEXT_WELLGROUPINFO, GroupName, GroupColor.ToString());
            }

            return group;
        }
    }
}
