/*
 * Tube plate kinds with fixed values; End is 3, following TubeRack_24.
 */
namespace BeldeVel
{
    public enum TubePlateType
    {

        None = 0,
        Plate_Well_96_flat = 1,
        TubeRack_24 = 2,
        End = 3,
    }
}
