/*
 * Sampling modes 0 to 3; SemiAuto and PlateLoader alias Semi_Automatic and Full_Automatic.
 */
namespace BeldeVel
{
    public enum EnumSamplingMode
    {
        Manual = 0,
        Semi_Automatic = 1,
        Full_Automatic = 2,
        Unknown = 3,
        SemiAuto = Semi_Automatic,
        PlateLoader = Full_Automatic,
    }
}
