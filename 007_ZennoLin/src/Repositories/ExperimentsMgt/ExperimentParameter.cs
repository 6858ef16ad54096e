/*
 * Carries the values needed to add one experiment storage record and checks them once, in the
 * constructor, so an instance never holds an empty id or a blank name, file name or checksum.
 * Every property has a private setter, so the checked values can't change afterwards. Optional
 * arguments default to no template, a retention period of -1 and not validated.
 */
using System;
using ZennoLin.Internal.DbSchema.Entities;
using ZennoLin.Repositories.Internal;
using ZennoLin.Repositories.ExperimentsMgt.Internal.Utils;

namespace ZennoLin.Repositories.ExperimentsMgt
{
    /// <summary>
    /// Contains parameters for adding an experiment storage object to DB.
    /// </summary>
    public class ExperimentParameter
    {
        public ExperimentParameter(
            Guid experimentId,
            string experimentName,
            string experimentFileName,
            string experimentChecksum, 
            long experimentConcretePathId,
            long? experimentVirtualDirId,
            Guid? experimentTemplateId = default(Guid?), 
            int retentionPeriod = -1,
            bool validated = false)
        {
            // Guid.Empty counts as a missing id and raises ArgumentNullException, just as a null
            // or whitespace string does below.
            if (experimentId == Guid.Empty)
            {
                throw new ArgumentNullException("experimentId");
            }

            if (string.IsNullOrWhiteSpace(experimentName))
            {
                throw new ArgumentNullException("experimentName");
            }

            if (string.IsNullOrWhiteSpace(experimentFileName))
            {
                throw new ArgumentNullException("experimentFileName");
            }

            if (string.IsNullOrWhiteSpace(experimentChecksum))
            {
                throw new ArgumentNullException("experimentChecksum");
            }

            // A template id is optional: null passes, but a given Guid.Empty is rejected.
            if (experimentTemplateId.HasValue 
                && (experimentTemplateId == null || experimentTemplateId == Guid.Empty))
            {
                throw new ArgumentNullException("experimentTemplateId");
            }            
            
            ExperimentId = experimentId;
            ExperimentName = experimentName;
            ExperimentFileName = experimentFileName;
            ExperimentConcretePathId = experimentConcretePathId;
            ExperimentVirtualDirId = experimentVirtualDirId;
            ExperimentChecksum = experimentChecksum;
            TemplateId = experimentTemplateId;
            RetentionPeriod = retentionPeriod;
            Validated = validated;
        }

        public Guid ExperimentId { get; private set; }
        public string ExperimentName { get; private set; }
        public string ExperimentFileName { get; private set; }
        /// <summary>
        /// The concrete path id is required and is not range-checked here, while the virtual
        /// directory id may be null.
        /// </summary>
        public long ExperimentConcretePathId { get; private set; }
        public long? ExperimentVirtualDirId { get; private set; }
        public string ExperimentChecksum { get; private set; }
        public Guid? TemplateId { get; private set; }
        public int RetentionPeriod { get; private set; }
        public bool Validated { get; private set; }
    }
}
