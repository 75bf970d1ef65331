using System;
using System.Collections.Generic;
using Field.DTOs;
using Field.DTOs.ChangeManagement.Attachments;
using Newtonsoft.Json;

namespace Field.Models
{
    /// <summary>
    /// This is a plain data shape without change tracking, and its equality rests on ClientId
    /// alone.
    /// </summary>
    public class PCOAttachment : IEquatable<PCOAttachment>
    {
        public string ContentType { get; set; }

        public Guid Id { get; set; }

        public Guid ClientId { get; set; }

        public string Name { get; set; }

        public int Size { get; set; }

        public Guid StorageId { get; set; }

        public string ThumbnailUrl { get; set; }

        public Guid UploadedUserId { get; set; }

        public string UploadedUserName { get; set; }

        public string UploadedUserOrganization { get; set; }

        public DateTime UploadedDateTime { get; set; }

        public int Version { get; set; }

        public Guid ChangeOrderId { get; set; }

        public int EnterpriseId { get; set; }

        public long ProjectId { get; set; }

        /// <summary>
        /// Builds the cached Attachment from a server record. The server Id fills ClientId, Id and
        /// AttachmentId alike, so a later delete parses Id back to the same Guid.
        /// </summary>
        public static Attachment MapFromDto(PcoAttachmentDto dto)
        {
            var entitiesIdentifiers = new Dictionary<AttachmentEntityType, string>
            {
                {AttachmentEntityType.PCO, dto.ChangeOrderId.ToString()}
            };

            // ProjectId narrows from long to int here. GetExtension returns the extension with its
            // dot, so ".pdf" is stored as "pdf". EntityIdentifiers becomes JSON keyed by the enum
            // name, such as {"PCO":"<change order id>"}.
            return new Attachment
            {
                ClientId = dto.Id,
                Id = dto.Id.ToString(),
                AttachmentId = dto.Id.ToString(),
                EnterpriseId = dto.EnterpriseId,
                ProjectId = (int) dto.ProjectId,
                FileName = dto.Name,
                FileType = MimeTypes.MimeTypeMap.GetExtension(dto.ContentType, false).TrimStart('.'),
                FileSize = dto.Size,
                CreatedById = dto.UploadedUserId,
                CreatedDateTime = dto.UploadedDateTime,
                EntityType = AttachmentEntityType.PCO,
                EntityIdentifiers = JsonConvert.SerializeObject(entitiesIdentifiers),
                EntityId = dto.ChangeOrderId.ToString(),
                ThumbnailUrl = dto.ThumbnailUrl,
                ItemClientId = dto.ChangeOrderId, 
                StorageId = dto.StorageId, 
                Version = dto.Version
            };
        }

        #region Mapping Methods

        /// <summary>
        /// Maps the cache <see cref="Attachment"/> object to an instance of the create DTO used to post to the
        /// storage service.
        /// </summary>
        /// <param name="attachment">The source object that will be mapped to the target DTO</param>
        /// <returns><see cref="PcoAttachmentCreateDto"/></returns>
        public static PcoAttachmentCreateDto MapToCreateDto(Attachment attachment)
        {
            var entitiesIdentifiers = attachment.GetHydratedEntityIdentifiers();

            // The client id goes out as Id, so the stored record and the cached copy share one
            // identifier. FileType is kept without a dot and is mapped back to a content type
            // here.
            return new PcoAttachmentCreateDto
            {
                ContentType = MimeTypes.MimeTypeMap.GetMimeType(attachment.FileType),
                FileBytes = attachment.FileBytes,
                Id = attachment.ClientId,
                Name = attachment.FileName,
                Size = attachment.FileSize
            };
        }

        /// <summary>
        /// Maps the create response DTO returned by the storage service to an instance of the cache
        /// <see cref="Attachment"/> object.
        /// </summary>
        /// <param name="dto">The source object that will be mapped to the target object</param>
        /// <returns><see cref="Attachment"/></returns>
        public static Attachment MapFromCreateDto(PcoAttachmentCreateResponseDto dto)
        {
            // Mirrors MapFromDto field for field, so a field added to one mapping belongs in the
            // other too.
            var entitiesIdentifiers = new Dictionary<AttachmentEntityType, string>
            {
                {AttachmentEntityType.PCO, dto.ChangeOrderId.ToString()}
            };

            return new Attachment
            {
                ClientId = dto.Id,
                Id = dto.Id.ToString(),
                AttachmentId = dto.Id.ToString(),
                EnterpriseId = dto.EnterpriseId,
                ProjectId = (int) dto.ProjectId,
                FileName = dto.Name,
                FileType = MimeTypes.MimeTypeMap.GetExtension(dto.ContentType, false).TrimStart('.'),
                FileSize = dto.Size,
                CreatedById = dto.UploadedUserId,
                CreatedDateTime = dto.UploadedDateTime,
                EntityType = AttachmentEntityType.PCO,
                EntityIdentifiers = JsonConvert.SerializeObject(entitiesIdentifiers),
                EntityId = dto.ChangeOrderId.ToString(),
                ThumbnailUrl = dto.ThumbnailUrl,
                ItemClientId = dto.ChangeOrderId, 
                StorageId = dto.StorageId, 
                Version = dto.Version
            };
        }

        /// <summary>
        /// Maps the cache <see cref="Attachment"/> object to an instance of the delete DTO used to delete on
        /// the storage service.
        /// </summary>
        /// <param name="attachment">The source object that will be mapped to the target DTO</param>
        /// <returns><see cref="PcoAttachmentDeleteDto"/></returns>
        public static PcoAttachmentDeleteDto MapToDeleteDto(Attachment attachment)
        {
            // Attachment.Id is a string, and when it doesn't parse as a Guid, ClientId is sent
            // instead. Records built by MapFromDto or MapFromCreateDto always parse, because their
            // Id is the Guid's own text.
            return new PcoAttachmentDeleteDto
            {
                Id = Guid.TryParse(attachment.Id, out var id) ? id : attachment.ClientId
            };
        }

        /// <summary>
        /// other must not be null. ChangeOrderId isn't compared, so the same ClientId under two
        /// change orders counts as one attachment.
        /// </summary>
        public bool Equals(PCOAttachment other)
        {
            if (ClientId == other.ClientId)
                return true;
            return false;
        }

        /// <summary>
        /// Override of Equals () method to define what it means for two objects to be equal.
        /// </summary>
        /// <param name="obj">The object that we are comparing to.</param>
        /// <returns>A flag indicating whether or not the two objects are equal.</returns>
        public override bool Equals(object obj)
        {
            if (obj is PCOAttachment &&
                Equals((PCOAttachment) obj))
                return true;
            return false;
        }

        /// <summary>
        /// GetHashCode override. 
        /// </summary>
        /// <returns>The Hash Code for this attachment.</returns>
        public override int GetHashCode()
        {
            return ClientId.GetHashCode();
        }

        #endregion
    }
}
