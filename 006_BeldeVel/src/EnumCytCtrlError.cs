/*
 * Error categories for cytometer control; None is 0, which is the default value.
 */
namespace BeldeVel
{
    public enum EnumCytCtrlError
    {
        None = 0,
        Read = 1,
        Write = 2,
        Check = 3,
        CRC = 4,
        DisConnect = 5,
    }
}
