/*
 * Laser power states with fixed values: Normal 0, Warning 1, Error 2.
 */
namespace BeldeVel
{
    public enum EnumLaserPowerStatus
    {
        Normal = 0,
        Warning = 1,
        Error = 2,
    }
}
