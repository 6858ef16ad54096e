/*
 * Message severities with fixed values: Information 0, Warning 1, Error 2.
 */
namespace BeldeVel
{
    public enum MessageLevel
    {
        Information = 0,
        Warning = 1,
        Error = 2,
    }
}
