/*
 * Records a well's backflush on/off flag and backflush time. It compares two such settings and
 * renders one as record text from resource patterns.
 */
using TelviVel.Properties;
using System;

namespace TelviVel.RecordInfo
{
    /// <summary>
    /// 设置好的 WELL 回冲参数记录类
    /// </summary>
    public class RecordValueWellBackflush : IRecordValue
    {
        /// <summary>
        /// 回冲标记
        /// </summary>
        public bool IsBackflush;

        /// <summary>
        /// 回冲时间
        /// </summary>
        public float BackflushTime;

        /// <summary>
        /// 比较两个回冲设置是否一样
        /// </summary>
        /// <param name="backflushLeft">第一个回冲设置</param>
        /// <param name="backflushRight">第二个回冲设置</param>
        /// <returns>相同返回 true，不相同返回 false</returns>
        public static bool IsEquals(RecordValueWellBackflush backflushLeft, RecordValueWellBackflush backflushRight)
        {
            // Both arguments must be non-null. The time is compared only when backflush is on, so
            // two disabled settings are equal whatever their stored times; otherwise any nonzero
            // time difference counts as a change.
            if (backflushLeft.IsBackflush != backflushRight.IsBackflush)
                return false;

            if (backflushLeft.IsBackflush && Math.Abs(backflushLeft.BackflushTime - backflushRight.BackflushTime) > 0f)
                return false;

            return true;
        }

        /// <summary>
        /// 拼接当前对象的信息
        /// </summary>
        /// <returns>当前对象信息拼接的字符串</returns>
        public string GetBackflushString()
        {
            string strSetBackflush;

            if (IsBackflush)
            {
                // The stored time is divided by 1000 as a float before formatting, e.g. 2500
                // becomes 2.5.
                strSetBackflush = string.Format(Resources.STRING_TEXT_WELLBACKFLUSHTIME, BackflushTime / 1000);
            }
            else
            {
                strSetBackflush = Resources.STRING_TEXT_WELLNOBACKFLUSHTIME;
            }

            return strSetBackflush;
        }
    }
}
