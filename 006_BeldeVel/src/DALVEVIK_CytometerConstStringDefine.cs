using System;

namespace BeldeVel
{
    /// <summary>
    /// 需要特殊处理 Channel Name
    /// </summary>
    public class DALVEVIK_CytometerConstStringDefine
    {
        /// <summary>
        ///  FSC Channel 不允许修改名字,支持 A 和 H, H 比 A 多了最后的 H
        /// </summary>
        public const string CHANNEL_NAME_FSC = "FSC";
        /// <summary>
        /// SSC Channel 不允许修改名字, 支持 Log 和 EX 两种
        /// </summary>
        public const string CHANNEL_NAME_SSC = "SSC";

        /// <summary>
        /// SSC 暂时保留的
        /// </summary>
        public const string CHANNEL_NAME_SSC_Temp = "  SSC";


        /// <summary>
        /// SSC 小棱镜名字后缀
        /// </summary>
        public const string CHANNEL_NAME_SSC_END = " SSC";

        /// <summary>
        ///  基础 wdm 配置名字 ，供 WDM_SettingManager 特殊处理使用
        /// </summary>
        public const string BASIC_WDM_SETTING_NAME = "Basic";

        /// <summary>
        /// 是否是 FSC
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool IsFSCChannelName(string name)
        {
            // Null or any case of "FSC" is handled; only the exact letters match, so "FSC-H"
            // returns false.
            if (string.Equals(name, CHANNEL_NAME_FSC, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        ///  SSC 或 SSC 小棱镜
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool IsSSCChannelName(string name)
        {
            // Order matters: the exact "SSC" check runs first, and the suffix check below then
            // requires name to be non-null.
            if (IsPureSSCChannelName(name))
            {
                return true;
            }

            // Suffix rule: name must end with " SSC" (leading space, case-sensitive). "Violet SSC"
            // matches, "ViolétSSC" or "Violet ssc" do not; " SSC" alone also matches.
            int index = name.LastIndexOf(CHANNEL_NAME_SSC_END, StringComparison.Ordinal);
            // The length check makes this an ends-with test, so " SSC" in the middle of a name is
            // not accepted.
            if (index != -1 && index + CHANNEL_NAME_SSC_END.Length == name.Length)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 是否是纯粹的 SSC
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool IsPureSSCChannelName(string name)
        {
            if (string.Equals(name, CHANNEL_NAME_SSC, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// SSC 临时的名字
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool IsSSCTempChannelName(string name)
        {
            // The temp name is two spaces plus SSC; it also ends with " SSC", so IsSSCChannelName
            // already returns true for it.
            if (string.Equals(name, CHANNEL_NAME_SSC_Temp, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 只能是荧光
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool IsFluorescenceChannelName(string name)
        {
            // Anything that is not FSC or an SSC form counts as fluorescence, including empty
            // names; a null name throws inside IsSSCChannelName.
            if (IsFSCChannelName(name))
            {
                return false;
            }
            if (IsSSCChannelName(name))
            {
                return false;
            }

            if (IsSSCTempChannelName(name))
            {
                return false;
            }

            // eliminate others
            return true;
        }

        /// <summary>
        /// 构造 SSC 小棱镜名字
        /// </summary>
        /// <param name="wdmName"></param>
        /// <returns></returns>
        public static string ConstrucSSCName(string wdmName)
        {
            // Inverse of the suffix rule in IsSSCChannelName, e.g. "Violet" becomes "Violet SSC".
            return wdmName + CHANNEL_NAME_SSC_END;
        }
    }
}
