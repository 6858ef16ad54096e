namespace ZenmeTia
{
    /// <summary>
    /// 孔类型
    /// </summary>
    public enum EnumWellType
    {
        /// <summary>
        /// 空或未知类型
        /// </summary>
        Empty,
        /// <summary>
        /// 检样用的管
        /// </summary>
        Sample,
        /// <summary>
        /// 清洗液
        /// </summary>
        CleaningAgent,
        /// <summary>
        /// 纯水
        /// </summary>
        DeionizedWater
    }
}
