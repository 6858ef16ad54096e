/*
 * Wraps an experiment database entity and exposes its fields for an audit session. An instance
 * either wraps an existing entity through the internal constructor or builds a new Experiment from
 * validated parameters. Every public getter reads through DbEntity on each call. IsNew and
 * HasSavedRecords carry the session state the repositories track.
 */
using ZennoLin.Internal.DbSchema.Entities;
using ZennoLin.Utils;
using System;

namespace ZennoLin.Repositories.ExperimentAuditTrail
{
	public class ExperimentAuditSession
	{
		private IExperiment _DbEntity;
		internal IExperiment DbEntity
		{
			get { return _DbEntity; }
			set { _DbEntity = value; }
		}

		/// <summary>
		/// This constructor only rejects a null entity; it takes no other fields from the caller.
		/// HasSavedRecords starts false here, as it does in the other constructor.
		/// </summary>
		internal ExperimentAuditSession(IExperiment dbEntity, bool isNew = false)
		{
			if (dbEntity == null)
			{
				throw new ArgumentNullException(nameof(dbEntity));
			}

			_DbEntity = dbEntity;
			IsNew = isNew;
			HasSavedRecords = false;
		}

		public ExperimentAuditSession(Guid experimentUniqueId, string experimentName, string experimentFileName, long experimentConcretePathId,
			long? expeirmentVirtualDirId, bool isNew, string experimentChecksum = null, string experimentDescription = null,
			Guid? expeirmentTemaplateId = null, int retentionPeriod = -1, bool validated = false)
		{
			// An empty Guid counts as a missing id and is rejected the same way as null.
			if (experimentUniqueId == Guid.Empty)
			{
				throw new ArgumentNullException(nameof(experimentUniqueId));
			}

			// The template id is optional: null is accepted, but a supplied Guid.Empty is
			// rejected.
			if (expeirmentTemaplateId.HasValue && expeirmentTemaplateId.Value == Guid.Empty)
			{
				throw new ArgumentNullException(nameof(expeirmentTemaplateId));
			}

			// The file name must contain a non-whitespace character. The name, description and
			// checksum are not checked.
			if (string.IsNullOrWhiteSpace(experimentFileName))
			{
				throw new ArgumentNullException(nameof(experimentFileName));
			}

			// Ids are stored in their database string form through ToDbIdString. RetentionPeriod
			// keeps the caller's value, which is -1 when none is given.
			_DbEntity = new Experiment()
			{
				Id = experimentUniqueId.ToDbIdString(),
				Name = experimentName,
				FileName = experimentFileName,
				Description = experimentDescription,
				ConcretePathId = experimentConcretePathId,
				VirtualDirId = expeirmentVirtualDirId,
				Checksum = experimentChecksum,
				TemplateId = expeirmentTemaplateId == null ? null : expeirmentTemaplateId.Value.ToDbIdString(),
				RetentionPeriod = retentionPeriod,
				Validated = validated
			};
			IsNew = isNew;
			HasSavedRecords = false;
		}

		/// <summary>
		/// Because these getters read the current DbEntity, they reflect any later replacement of
		/// that entity through the internal setter.
		/// </summary>
		public Guid ExperimentId { get { return DbEntity.Id.ToGuidFromDbId(); } }

		public string ExperimentName { get { return DbEntity.Name; } }

		public string ExperimentFileName { get { return DbEntity.FileName; } }

		public string ExperimentDescription { get { return DbEntity.Description; } }

		/// <summary>
		/// ConcretePathId is nullable on the entity. Calling .Value throws
		/// InvalidOperationException when it holds no value.
		/// </summary>
		public long ExperimentConcretePathId { get { return DbEntity.ConcretePathId.Value; } }

		public long? ExpeirmentVirtualDirId { get { return DbEntity.VirtualDirId; } }

		public string ExperimentChecksum { get { return DbEntity.Checksum; } }

		public Guid? ExperimentTemplateId
		{
			get
			{
				// A converted id equal to Guid.Empty is reported as no template. This matches the
				// constructor rule that a supplied template id is never empty.
				var teamplateIdGuid = DbEntity.TemplateId.ToGuidFromDbId();
				return teamplateIdGuid == Guid.Empty ? null : new Guid?(teamplateIdGuid);
			}
		}

		public bool IsNew { get; private set; }
		public int RetentionPeriod { get { return DbEntity.RetentionPeriod; } }
		public bool Validated { get { return DbEntity.Validated; } }

		internal bool HasSavedRecords { get; set; }

		public override string ToString()
		{
			return $"Experiment Id: {ExperimentId}, Name: {ExperimentName}, FileName: {ExperimentFileName}, Description: {ExperimentDescription}, ConcretePathId: {ExperimentConcretePathId}, VirtualDirId: {ExpeirmentVirtualDirId}, Checksum: {ExperimentChecksum}, IsNew: {IsNew}, Template: {ExperimentTemplateId}";
		}
	}
}
