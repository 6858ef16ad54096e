/*
 * Process-wide static fields that describe the connected cytometer: name, model, serial number,
 * DAQ and SPI version numbers, dongle presence and key, and machine type. All code shares one
 * copy, and each value stays empty, zero or false (the type defaults to the four-laser model)
 * until something assigns it.
 */
using BeldeVel.HardWare;

namespace BeldeVel
{
    /// <summary>
    /// 创建流式客户端的时候提供的基本信息
    /// </summary>
    public class DALVEVIK_CytometerBaseInfo
    {
        public static string Name = string.Empty;
        public static string Model = string.Empty;
        public static string SerialNo = string.Empty;
        public static int DAQ_MajorVer = 0;
        public static int DAQ_MinorVer = 0;
        public static int DAQ_InnerVer = 0;
        public static int DAQ_CompileVer = 0;
        public static int DAQ_MinorBoardVer = 0;

        public static int DAQ_MinorBoardBVer = 0;
        public static int SPI_MajorVer = 0;
        public static int SPI_MinorVer = 0;
        public static int SPI_ThirdVer = 0;
        public static bool IsDongleExist = false;
        public static string DongleKey = string.Empty;

        /// <summary>
        /// 机器类型定义
        /// </summary>
        public static CytometerType CytometerType = CytometerType.DALVEVIK_Cytometer_4Laser;
    }
}
