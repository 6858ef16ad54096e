/*
 * Records a well's mix on/off flag and mix time. It compares two mix settings and renders one as
 * record text.
 */
using System;
using TelviVel.Properties;

namespace TelviVel.RecordInfo
{
    /// <summary>
    /// 设置好的 WELL 混匀参数记录类
    /// </summary>
    public class RecordValueWellMix : IRecordValue
    {
        /// <summary>
        /// 混匀标记
        /// </summary>
        public bool IsMix;

        /// <summary>
        /// 混匀时间
        /// </summary>
        public float MixTime;

        /// <summary>
        /// 比较两个混匀设置是否一样
        /// </summary>
        /// <param name="mixLeft">第一个混匀设置</param>
        /// <param name="mixRight">第二个混匀设置</param>
        /// <returns>相同返回 true，不同返回 false</returns>
        public static bool IsEquals(RecordValueWellMix mixLeft, RecordValueWellMix mixRight)
        {
            // Both arguments must be non-null. The mix time matters only when mixing is on, so two
            // settings with mixing off are equal regardless of their times.
            if (mixLeft.IsMix != mixRight.IsMix)
                return false;

            if (mixLeft.IsMix && Math.Abs(mixLeft.MixTime - mixRight.MixTime) > 0f)
                return false;

            return true;
        }

        /// <summary>
        /// 获取拼接好的混匀参数信息
        /// </summary>
        /// <returns>混匀参数信息拼接的字符串</returns>
        public string GetMixString()
        {
            string strMix;

            if (IsMix)
            {
                // MixTime is divided by 1000 in float arithmetic before formatting, e.g. 1500
                // gives 1.5.
                strMix = string.Format(Resources.STRING_TEXT_WELLMIX, MixTime / 1000);
            }
            else
            {
                strMix = Resources.STRING_TEXT_WELLNOMIX;
            }

            return strMix;
        }
    }
}
