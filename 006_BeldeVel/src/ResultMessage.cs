namespace BeldeVel
{

    /// <summary>
    /// ResultMessage
    /// </summary>
    public sealed class ResultMessage
    {
        /// <summary>
        /// Immutable: both fields are set only in the constructor.
        /// </summary>
        private readonly MessageLevel level;

        private readonly string message = string.Empty;

        /// <summary>
        /// ctor ResultMessage
        /// </summary>
        /// <param name="message"></param>
        /// <param name="level"></param>
        public ResultMessage(string message, MessageLevel level)
        {
            this.message = message;

            this.level = level;
        }

        /// <summary>
        /// ctor ResultMessage
        /// </summary>
        /// <param name="message"></param>
        public ResultMessage(string message)
            : this(message, MessageLevel.Information)
        {
        }

        /// <summary>
        /// Message
        /// </summary>
        public string Message
        {
            get { return this.message; }
        }

        /// <summary>
        /// message level for UI
        /// </summary>
        public MessageLevel Level
        {
            get { return this.level; }
        }
    }
}
