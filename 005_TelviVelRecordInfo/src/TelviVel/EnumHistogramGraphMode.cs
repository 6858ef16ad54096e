namespace TelviVel
{
    /// <summary>
    /// 直方图显示模式
    /// </summary>
    public enum EnumHistogramGraphMode
    {
        /// <summary>
        /// 未设置
        /// </summary>
        Null = -1,

        /// <summary>
        /// 边界显示
        /// </summary>
        Border,

        /// <summary>
        /// 填充
        /// </summary>
        Fill,

        /// <summary>
        /// 边界并且填充
        /// </summary>
        BorderAndFill,
    }
}
