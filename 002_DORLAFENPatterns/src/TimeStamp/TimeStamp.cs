using System;
using System.Threading;

namespace DORLAFEN_Patterns.TimeStamp
{
    using uint32 = System.UInt32;

    /// <summary>
    /// Description: TimeStamp class declare some function to manage timestamp of some object which in need to save tracking log
    /// </summary>
    public class TimeStamp
    {
        /// <summary>
        /// Value of timestamp of object
        /// </summary>
        private uint32 m_TimeStamp;
        /// <summary>
        /// Default constructor
        /// </summary>
        public TimeStamp()
        {
            // A fresh object reads 0, which is below any stamp Modify hands out while the counter
            // starts at 0.
            m_TimeStamp = 0;
        }

        /// <summary>
        /// Copy constructor for Timestamp class
        /// </summary>
        public TimeStamp(TimeStamp timeStamp)
        {
            // Copies the value only; the copy does not follow later Modify calls on the source.
            m_TimeStamp = timeStamp.m_TimeStamp;
        }

        /// <summary>
        /// Value of global timestamp, is used to update value of timestamp
        /// </summary>
        private static int globalTimeStamp;
        /// <summary>
        /// Get/Set global time stamp variable
        /// </summary>
        public static int GlobalTime
        {
            get { return TimeStamp.globalTimeStamp; }
            // Setting this lower than stamps already handed out lets new stamps compare below
            // older ones.
            set { TimeStamp.globalTimeStamp = value; }
        }
        /// <summary>
        /// Get time stamp of object
        /// </summary>
        public uint32 Time
        {
            get
            {
                return m_TimeStamp;
            }
        }

        /// <summary>
        /// Change time stamp of object. 
        /// Interlocked is used to ensure the consistence of value
        /// </summary>
        public void Modify()
        {
            // Each call takes the next value of the shared counter, so a later Modify on any
            // object gives a strictly higher stamp until the int wraps; after int.MaxValue the
            // cast gives values above 2^31 and then 0 again.
            m_TimeStamp = (uint32)Interlocked.Increment(ref TimeStamp.globalTimeStamp);
        }

        /// <summary>
        /// Operator { greater }
        /// </summary>
        public static bool operator >(TimeStamp ts1, TimeStamp ts2)
        {
            // Comparison is by raw value; a null operand throws.
            return ((TimeStamp)ts1).Time > ((TimeStamp)ts2).Time ? true : false;
        }

        /// <summary>
        /// Operator { less }
        /// </summary>
        public static bool operator <(TimeStamp ts1, TimeStamp ts2)
        {
            return ((TimeStamp)ts1).Time < ((TimeStamp)ts2).Time ? true : false;
        }

        /// <summary>
        /// Operator { greater or equal }
        /// </summary>
        public static bool operator >=(TimeStamp ts1, TimeStamp ts2)
        {
            return ((TimeStamp)ts1).Time >= ((TimeStamp)ts2).Time ? true : false;
        }

        /// <summary>
        /// Operator { less or equal }
        /// </summary>
        public static bool operator <=(TimeStamp ts1, TimeStamp ts2)
        {
            return ((TimeStamp)ts1).Time <= ((TimeStamp)ts2).Time ? true : false;
        }

    }
}
