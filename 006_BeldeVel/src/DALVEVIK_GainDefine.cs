namespace BeldeVel
{
    /// <summary>
    /// Shared static limits; being non-const, any assignment changes them for the whole process.
    /// </summary>
    public class DALVEVIK_GainDefine
    {
        /// <summary>
        /// 用户观察用途的增益，非采集校正
        /// </summary>
        public static int GainMaxUser = 3000;

        /// <summary>
        /// 对应到设备的增益，使用于 DAQ，FlowCore，使用
        /// </summary>
        public static int GainMax = 1500;
        public static int GainMin = 1;

        /// <summary>
        /// 检测器的最大值
        /// </summary>
        public static int DetectorMax = 4095;
        /// <summary>
        /// 检测器的最小值
        /// </summary>
        public static int DetectorMin = 0;
    }
}
