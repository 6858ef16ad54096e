namespace DORLAFEN_Patterns.TimeStamp
{
    /// <summary>
    /// Interface class declare to accept timestamp function
    /// # What is Timestamp?: Is time value. you can know when object was changed
    /// </summary>
    public interface ITimeStamp
    {
        /// <summary>
        /// Get Timestamp value
        /// </summary>
        TimeStamp TimeStamp { get; }
    }
}
