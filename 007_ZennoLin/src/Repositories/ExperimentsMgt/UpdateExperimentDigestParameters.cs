/*
 * Records which experiment digest fields a caller wants changed. Each property setter stores the
 * value and raises a matching Is2Update flag, and the flags, not the values, tell the receiver
 * what to write. The flag is raised on any assignment, so setting a property to null or to its
 * current value still marks it for update, while a property never assigned stays out. Flags start
 * false and can't be cleared once raised, and IsEmpty lets the receiver skip work when nothing was
 * set.
 */
using System;
using System.Runtime.CompilerServices;

namespace ZennoLin.Repositories.ExperimentsMgt
{
    /// <summary>
    /// Type of parameter to use in <see cref="IExperimentMgtRepository.UpdateExperimentsDigest"/>
    /// </summary>
    public class UpdateExperimentDigestParameters
    {
        public UpdateExperimentDigestParameters()
        {
            Is2UpdateName = false;
            Is2UpdateExperimentConcretePathId = false;
            Is2UpdateExperimentVirtualDirectoryId = false;
            Is2UpdateRetentionPeriod = false;
            Is2UpdateValidated = false;
            Is2UpdateChecksum = false;
            Is2UpdateUtcDateTimeModified = false;
            Is2UpdateLastModifierUserId = false;
        }

        /// <summary>
        /// Once assigned, null is a real value to write: RetentionPeriod = null leaves
        /// Is2UpdateRetentionPeriod true with a null value.
        /// </summary>
        public int? RetentionPeriod
        {
            get { return _retentionPeriod; }
            set
            {
                Is2UpdateRetentionPeriod = true;
                _retentionPeriod = value;
            }
        }

        public bool? Validated
        {
            get { return _validated; }
            set
            {
                Is2UpdateValidated = true;
                _validated = value;
            }
        }

        public string Name
        {
            get { return _Name; }
            set
            {
                Is2UpdateName = true;
                _Name = value;
            }
        }

        public long? ExperimentConcretePathId
        {
            get { return _ExperimentConcretePathId; }
            set
            {
                Is2UpdateExperimentConcretePathId = true;
                _ExperimentConcretePathId = value;
            }
        }

        public long? ExperimentVirtualDirectoryId
        {
            get { return _ExperimentVirtualDirectoryId; }
            set
            {
                Is2UpdateExperimentVirtualDirectoryId = true;
                _ExperimentVirtualDirectoryId = value;
            }
        }

        public string Checksum
        {
            get { return _Checksum; }
            set
            {
                // The check runs before the flag is set, so a blank checksum throws and leaves
                // both the flag and the earlier value unchanged.
                if (string.IsNullOrWhiteSpace(value))
                {
                    throw new ArgumentNullException("value");
                }

                Is2UpdateChecksum = true;
                _Checksum = value;
            }
        }
        
        /// <summary>
        /// Not nullable: until assigned it reads DateTime.MinValue, so its value means something
        /// only when Is2UpdateUtcDateTimeModified is true.
        /// </summary>
        public DateTime UtcDateTimeModified { 
            get { return _UtcDateTimeModified; } 
            set
            {
                Is2UpdateUtcDateTimeModified = true;
                _UtcDateTimeModified = value;
            }
        }
        
        /// <summary>
        /// Reads 0 until assigned; rely on Is2UpdateLastModifierUserId rather than on the value to
        /// know whether it was set.
        /// </summary>
        public long LastModifierUserId { get { return _LastModifierUserId; } 
            set
            {
                Is2UpdateLastModifierUserId = true;
                _LastModifierUserId = value;
            }
        }
        
        public bool Is2UpdateName { get; private set; }
        public bool Is2UpdateExperimentConcretePathId { get; private set; }
        public bool Is2UpdateExperimentVirtualDirectoryId { get; private set; }
        public bool Is2UpdateChecksum { get; private set; }
        public bool Is2UpdateRetentionPeriod { get; private set; }
        public bool Is2UpdateValidated { get; private set; }
        public bool Is2UpdateUtcDateTimeModified { get; private set; }
        public bool Is2UpdateLastModifierUserId { get; private set; }

        /// <summary>
        /// True only while no setter has succeeded; after Name = "x" it is false.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return !Is2UpdateName && !Is2UpdateExperimentConcretePathId && !Is2UpdateExperimentVirtualDirectoryId
                    && !Is2UpdateChecksum 
                    && !Is2UpdateRetentionPeriod && !Is2UpdateValidated
                    && !Is2UpdateUtcDateTimeModified && !Is2UpdateLastModifierUserId;
            }
        }

        private string _Name;

        private long? _ExperimentConcretePathId;

        private long? _ExperimentVirtualDirectoryId;

        private string _Checksum;

        private int? _retentionPeriod;

        private bool? _validated;

        private DateTime _UtcDateTimeModified;

        private long _LastModifierUserId;

    }
}
