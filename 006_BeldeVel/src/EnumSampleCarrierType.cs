namespace BeldeVel
{
    /// <summary>
    /// Plate types. End is one past the last real type.
    /// </summary>
    public enum EnumSampleCarrierType
    {
        None = 0,
        Plate_Well_96_flat = 1,
        Plate_Well_96_V = 2,
        Plate_Well_96_U = 3,
        Plate_Well_384 = 4,
        Plate_Deep_Well_96 = 5,
        Plate_Custom_96 = 6,
        End = 7,
    }
}
