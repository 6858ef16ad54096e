/*
 * Choices of signal to acquire, implicitly numbered 0 to 3, with None as the default.
 */
namespace TelviVel.RecordInfo.Experiment
{
    public enum AcquireSignalType
    {
        None,
        Area,
        Height,
        Both,

    }
}
