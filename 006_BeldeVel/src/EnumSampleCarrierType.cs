/*
 * Sample carrier kinds with fixed values 0 to 11 and End at 12. Plate96 and Well384 are aliases
 * that share the values 1 and 4 of the members they name.
 */
namespace BeldeVel
{
    public enum EnumSampleCarrierType
    {
        None = 0,
        Plate_Well_96_flat = 1,
        Plate_Well_96_V = 2,
        Plate_Well_96_U = 3,
        Plate_Well_384 = 4,
        Plate_Deep_Well_96 = 5,
        Plate_Custom_96 = 6,
        FourWell = 7,
        EightWell = 8,
        Well96_BD = 9,
        Well96_BEC = 10,
        Well96_Centrifuge = 11,
        End = 12,
        Plate96 = Plate_Well_96_flat,
        Well384 = Plate_Well_384,
    }
}
