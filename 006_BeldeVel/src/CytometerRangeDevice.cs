using System;
using TelroVel;

namespace BeldeVel
{
    /// <summary>
    /// 流式数量定义
    /// </summary>
    public class CytometerRangeDevice
    {
        /// <summary>
        /// 设备面积值最大
        /// </summary>
        public static int RangeDeviceMax_A = Convert.ToInt32(Math.Pow(2, 24)) - 1;
        /// <summary>
        /// 设备面积值最小
        /// </summary>
        public static int RangeDeviceMin_A = 0;
        /// <summary>
        /// 设备高度值最大
        /// </summary>
        public static int RangeDeviceMax_H = Convert.ToInt32(Math.Pow(2, 20)) - 1;
        /// <summary>
        /// 设备高度值最小
        /// </summary>
        public static int RangeDeviceMin_H = 0;
        /// <summary>
        /// 软件显示面积最大值
        /// </summary>
        public static int RangeSoftWareMax_A = Convert.ToInt32(Math.Pow(2, 24)) - 1;
        /// <summary>
        /// 软件显示高度最大值
        /// </summary>
        public static int RangeSoftWareMax_H = Convert.ToInt32(Math.Pow(2, 24)) - 1;
    }
}
