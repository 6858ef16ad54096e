/*
 * Converts the three supported EnumLaserType values to their display text and back. Both
 * directions throw NotImplementedException for anything else, so a round trip works only for those
 * three values.
 */
using System;

namespace BeldeVel
{
    /// <summary>
    ///  激光类型与文本的转换
    /// </summary>
    public class DALVEVIK_LaserTypeHelper
    {
        const string Text_Integrated_PD = "Integrated PD";
        const string Text_Independent_PD = "Independent PD";
        const string Text_Coherent_355 = "Coherent 355";

        public static string TypeToString(EnumLaserType type)
        {
            string rtn = string.Empty;

            switch (type)
            {
                case EnumLaserType.Type_Integrated_PD:
                    rtn = Text_Integrated_PD;
                    break;
                case EnumLaserType.Type_Independent_PD:
                    rtn = Text_Independent_PD;
                    break;
                case EnumLaserType.Type_Coherent_355:
                    rtn = Text_Coherent_355;
                    break;
                default:
                    // Any other value, including Type_, throws instead of returning text.
                    throw new NotImplementedException("TypeToString: " + type.ToString());
            }

            return rtn;
        }

        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static EnumLaserType StringToType(string str)
        {
            // 最初设置
            EnumLaserType rtn = EnumLaserType.Type_;

            // Matching is exact and case-sensitive, so "integrated pd" throws. A null string also
            // falls to default and throws.
            switch (str)
            {
                case Text_Integrated_PD:
                    rtn = EnumLaserType.Type_Integrated_PD;
                    break;
                case Text_Independent_PD:
                    rtn = EnumLaserType.Type_Independent_PD;
                    break;
                case Text_Coherent_355:
                    rtn = EnumLaserType.Type_Coherent_355;
                    break;
                default:
                    throw new NotImplementedException("StringToType: " + str);
            }

            return rtn;
        }
    }
}
