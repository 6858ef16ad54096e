/*
 * Laser identifiers: None is -1, Laser_1 to Laser_6 are 0 to 5, and Laser_COUNT is 6.
 */
namespace BeldeVel
{
    public enum EnumLaser_ID
    {
        None = -1,
        Laser_1,
        Laser_2,
        Laser_3,
        Laser_4,
        Laser_5,
        Laser_6,
        Laser_COUNT,

    }

}
