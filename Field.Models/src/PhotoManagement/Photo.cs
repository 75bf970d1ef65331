/*
 * Holds one photo's row for the SQLite "Photo" table, with ownership ids, audit fields, thumbnail
 * and location data. Blob and Tags carry [Ignore], so SQLite maps no column for them. Equals and
 * GetHashCode both use only the inherited ClientId. HasEffectivePermission reads
 * ActionAuthorization as PhotoAuthorization flags. Copy overwrites a chosen subset of fields from
 * another photo, plus its sync state.
 */
namespace Field.Models.PhotoManagement
{
    using System;
    using System.Collections.Generic;
    using Field.DTOs.PhotoManagement;
    using Field.Models.Interfaces;
    using SQLite;

    [Table("Photo")]
    public class Photo : SyncModelBase, IEquatable<Photo>, IProjectItemModel, IAuthorizationModel<PhotoAuthorization>, IAuditedModel
    {
        public const string TableName = "Photo";
        public const string StatusActive = "Active";
        public const string StatusInactive = "Inactive";

        public long Id { get; set; }

        public int EnterpriseId { get; set; }

        public long BusinessUnitId { get; set; }

        public int ProjectId { get; set; }

        /// <summary>
        /// Stored as an int bit mask; HasEffectivePermission casts it to PhotoAuthorization before
        /// testing bits.
        /// </summary>
        public int ActionAuthorization { get; set; }

        public long ParentId { get; set; }

        public long BlobId { get; set; }

        [Ignore]
        public PhotoBlobDto Blob { get; set; }

        public string Name { get; set; }

        public PhotoStatus Status { get; set; }

        public bool IsDeleted { get; set; }

        public Guid? DeletedByGlobalUserId { get; set; }

        public DateTimeOffset? DeletedDateTime { get; set; }

        public Guid? UpdatedByGlobalUserId { get; set; }

        public DateTimeOffset? UpdatedDateTime { get; set; }

        public Guid? CreatedByGlobalUserId { get; set; }

        public DateTimeOffset? CreatedDateTime { get; set; }

        public string ThumbnailUri { get; set; }

        public DateTime? ThumbnailUriCreationDateTime { get; set; }

        public bool HasAnnotations { get; set; }

        [Ignore]
        public List<PhotoTagRelation> Tags { get; set; }

        public string LocalThumbnailFilePath { get; set; }

        public DateTimeOffset? TakenDateTime { get; set; }

        public decimal? Longitude { get; set; }

        public decimal? Latitude { get; set; }

        public bool Equals(Photo other)
        {
            // A null other is never equal; otherwise two photos match on ClientId alone, even when
            // their Id or Name differ.
            if (other == null) return false;
            return this.ClientId == other.ClientId;
        }

        public override int GetHashCode()
        {
            // Hashes the ClientId alone, as Equals compares it alone.
            return ClientId.GetHashCode();
        }

        public bool HasEffectivePermission(PhotoAuthorization requiredPermission)
        {
            // HasFlag is true only when every bit of requiredPermission is set: with a mask of 5
            // (bits 1 and 4), asking for 4 gives true and asking for 6 gives false; asking for 0
            // is always true.
            return ((PhotoAuthorization)this.ActionAuthorization).HasFlag(requiredPermission);
        }

        public void Copy(Photo other)
        {
            // other must not be null. ActionAuthorization, BlobId, Blob, IsDeleted, ThumbnailUri,
            // Tags and the update and deletion audit fields keep their current values.
            this.Id = other.Id;
            this.EnterpriseId = other.EnterpriseId;
            this.BusinessUnitId = other.BusinessUnitId;
            this.ProjectId = other.ProjectId;
            this.ParentId = other.ParentId;
            this.Name = other.Name;
            this.Status = other.Status;
            this.CreatedByGlobalUserId = other.CreatedByGlobalUserId;
            this.CreatedDateTime = other.CreatedDateTime;
            this.ClientId = other.ClientId;
            this.HasAnnotations = other.HasAnnotations;
            this.TakenDateTime = other.TakenDateTime;
            this.Longitude = other.Longitude;
            this.Latitude = other.Latitude;
            this.LocalThumbnailFilePath = other.LocalThumbnailFilePath;
            this.CopySyncState(other);
        }
    }
}
