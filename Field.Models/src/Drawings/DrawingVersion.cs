using System;
using System.Collections.Generic;
using Field.DTOs;
using Field.Models.RelationshipManagement;
using SQLite;

namespace Field.Models.Drawings
{
	/// <summary>
	/// One uploaded version of a drawing sheet, stored in the DrawingVersion table. Annotations
	/// holds the version's markup as the server sends it; edits made on the device wait in it to
	/// be pushed. The custom annotations and relationships are loaded separately, not stored here.
	/// </summary>
	[Table(TableName)]
	public class DrawingVersion : OfflineModelBase, IEquatable<DrawingVersion>
	{
		public const string TableName = "DrawingVersion";

		public long Id { get; set; }
		public long EnterpriseId { get; set; }
		public long BusinessUnitId { get; set; }
		public long ProjectId { get; set; }
		public long DrawingId { get; set; }
		public long? DrawingRevisionId { get; set; }
		public int? VersionNumber { get; set; }
		public int DrawingVersionStatusId { get; set; }
		public long BlobId { get; set; }
		public string Status { get; set; }
		public bool IsDeleted { get; set; }
		public Guid? DeletedByGlobalUserId { get; set; }
		public DateTimeOffset? DeletedDateTime { get; set; }
		public Guid? UpdatedByGlobalUserId { get; set; }
		public DateTimeOffset? UpdatedDateTime { get; set; }
		public Guid CreatedByGlobalUserId { get; set; }
		public DateTimeOffset CreatedDateTime { get; set; }
		public string Annotations { get; set; }

		[Ignore]
		public List<CustomAnnotation> CustomAnnotations { get; set; }

		[Ignore]
		public List<Relationship> Relationships { get; set; }

		/// <summary>
		/// The client id comes from the server's ExternalId. An expanded dto also brings the
		/// version's annotations.
		/// </summary>
		public static DrawingVersion MapFromDto(DrawingVersionDto dto)
		{
			return new DrawingVersion
			{
				ClientId = GetOrCreateClientId(dto.ExternalId),
				Id = dto.Id,
				EnterpriseId = dto.EnterpriseId,
				BusinessUnitId = dto.BusinessUnitId,
				ProjectId = dto.ProjectId,
				DrawingId = dto.DrawingId,
				DrawingRevisionId = dto.DrawingRevisionId,
				VersionNumber = dto.VersionNumber,
				DrawingVersionStatusId = dto.DrawingVersionStatusId,
				BlobId = dto.BlobId,
				Status = dto.Status,
				IsDeleted = dto.IsDeleted,
				DeletedByGlobalUserId = dto.DeletedByGlobalUserId,
				DeletedDateTime = dto.DeletedDateTime,
				UpdatedByGlobalUserId = dto.UpdatedByGlobalUserId,
				UpdatedDateTime = dto.UpdatedDateTime,
				CreatedByGlobalUserId = dto.CreatedByGlobalUserId,
				CreatedDateTime = dto.CreatedDateTime,
				Annotations = (dto as ExpandedDrawingVersionDto)?.Annotations
			};
		}

		/// <summary>
		/// Copies every stored field, ClientId included; the send flags and the loaded lists stay.
		/// </summary>
		public void Copy(DrawingVersion other)
		{
			ClientId = other.ClientId;
			Id = other.Id;
			EnterpriseId = other.EnterpriseId;
			BusinessUnitId = other.BusinessUnitId;
			ProjectId = other.ProjectId;
			DrawingId = other.DrawingId;
			DrawingRevisionId = other.DrawingRevisionId;
			VersionNumber = other.VersionNumber;
			DrawingVersionStatusId = other.DrawingVersionStatusId;
			BlobId = other.BlobId;
			Status = other.Status;
			IsDeleted = other.IsDeleted;
			DeletedByGlobalUserId = other.DeletedByGlobalUserId;
			DeletedDateTime = other.DeletedDateTime;
			UpdatedByGlobalUserId = other.UpdatedByGlobalUserId;
			UpdatedDateTime = other.UpdatedDateTime;
			CreatedByGlobalUserId = other.CreatedByGlobalUserId;
			CreatedDateTime = other.CreatedDateTime;
			Annotations = other.Annotations;
		}

		public override bool Equals(object obj) => obj is DrawingVersion other && Equals(other);

		/// <summary>
		/// Equal when both Id and ClientId match, as for revisions.
		/// </summary>
		public bool Equals(DrawingVersion other) => other != null && Id == other.Id && ClientId == other.ClientId;

		public override int GetHashCode() => Id.GetHashCode();
	}
}
