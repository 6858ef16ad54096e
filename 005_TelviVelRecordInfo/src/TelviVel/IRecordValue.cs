namespace TelviVel
{
    /// <summary>
    /// This is the old or new value a log entry records around its key.
    /// </summary>
    public interface IRecordValue
    {
    }
}
