/*
 * Lists the kinds of grid cell: well, row label, column label, other.
 */
namespace ZenmeTia
{
    public enum EnumCellType
    {
        Well,
        RowLabel,
        ColLabel,
        Other
    }
}
