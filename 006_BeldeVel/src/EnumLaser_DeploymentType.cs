/*
 * Laser deployment layouts for 3, 4 or 6 lasers, numbered 0 to 2.
 */
namespace BeldeVel
{
    public enum EnumLaser_DeploymentType
    {
        Type_3Lasers,
        Type_4Lasers,
        Type_6Lasers,
        Type_,
    }
}
