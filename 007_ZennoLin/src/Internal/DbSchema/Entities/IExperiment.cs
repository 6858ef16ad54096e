/*
 * Read-only view of an experiment record, exposing only getters. ConcretePathId and VirtualDirId
 * are nullable, so an experiment may have neither location id set; timestamps are stored in UTC.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ZennoLin.Internal.DbContxt;
using System.Data.Entity.Spatial;
using System.Data.Common;

namespace ZennoLin.Internal.DbSchema.Entities
{
    internal interface IExperiment
    {
        string Id { get; }
        string Name { get; }
        string FileName { get; }
        string Description { get; }
        long? ConcretePathId { get; }
        long? VirtualDirId { get; }
        string TemplateId { get; }

        string Checksum { get; }

        int RetentionPeriod { get; }
        bool Validated { get; }
        
        long CreaterUserId { get; }
        long LastModifierUserId { get; }

        DateTime UtcTimestampCreation { get; }
        DateTime UtcTimestampLastModified { get; }
    }
}
