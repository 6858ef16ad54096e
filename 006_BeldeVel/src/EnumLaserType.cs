/*
 * Laser types numbered from 0; COUNT is 3, the number of members before it.
 */
namespace BeldeVel
{
    public enum EnumLaserType
    {
        Type_Independent_PD,
        Type_Integrated_PD,
        Type_Coherent_355 ,
        COUNT,
        Type_ ,
    }
}
