namespace ZennoLin.Repositories.ExperimentsMgt
{
    using System;


    /// <summary>
    /// The exception indicates that the path is invalid.
    /// </summary>
    [Serializable]
    public class PathInvalidException : Exception
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public PathInvalidException() 
            : base()
        { }


        /// <summary>
        /// Constructor with description message.
        /// </summary>
        /// <param name="message">Description message.</param>
        public PathInvalidException(string message) 
            : base(message)
        { }


        /// <summary>
        /// Constructor to wrap exception with default message.
        /// </summary>
        /// <param name="inner">The exception to be wrapped.</param>
        public PathInvalidException(Exception inner) 
            : this("Invalid path, details please refer to the inner exception.", inner)
        { }


        /// <summary>
        /// Constructor to wrap exception with specified message.
        /// </summary>
        /// <param name="message">Description message.</param>
        /// <param name="inner">The exception to be wrapped.</param>
        public PathInvalidException(string message, Exception inner) 
            : base(message, inner)
        { }
    }



    /// <summary>
    /// The exception indicates that the to-be-created path is already existed.
    /// </summary>
    [Serializable]
    public class PathAlreadyExistsException : Exception
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public PathAlreadyExistsException()
            : this("The editing path already exists.")
        { }


        /// <summary>
        /// Constructor with description message.
        /// </summary>
        /// <param name="message">Description message.</param>
        public PathAlreadyExistsException(string message)
            : base(message)
        { }


        /// <summary>
        /// Constructor to wrap exception with specified message.
        /// </summary>
        /// <param name="message">Description message.</param>
        /// <param name="inner">The exception to be wrapped.</param>
        public PathAlreadyExistsException(string message, Exception inner)
            : base(message, inner)
        { }

    }



    /// <summary>
    /// The exception indicates that the to-be-edited path does not exist.
    /// </summary>
    [Serializable]
    public class PathDoesNotExistException : Exception
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public PathDoesNotExistException()
            : this("The editing path does not exists.")
        { }


        /// <summary>
        /// Constructor with description message.
        /// </summary>
        /// <param name="message">Description message.</param>
        public PathDoesNotExistException(string message)
            : base(message)
        { }


        /// <summary>
        /// Constructor to wrap exception with specified message.
        /// </summary>
        /// <param name="message">Description message.</param>
        /// <param name="inner">The exception to be wrapped.</param>
        public PathDoesNotExistException(string message, Exception inner)
            : base(message, inner)
        { }
    }
}
