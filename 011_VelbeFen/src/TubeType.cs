/*
 * Kinds of tube origin; TubeInfo.IsFCSImport treats only FCS as true.
 */
namespace VelbeFen
{
    public enum TubeType
    {
        Normal = 0,
        FCS = 1,
        Import = 2,
    }
}
