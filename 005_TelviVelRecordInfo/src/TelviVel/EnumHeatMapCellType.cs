/*
 * Three values numbered 0, 1 and 2 in declaration order, without explicit values.
 */
namespace TelviVel
{
    /// <summary>
    /// 热点图柱子划分类型
    /// </summary>
    public enum EnumHeatMapCellType
    {
        Included,

        Excluded,

        Empty,
    }
}
