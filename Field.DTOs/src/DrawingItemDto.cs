/*
 * Describes one drawing sheet: sheet name and number, file name, status, discipline, and ids for
 * the current version and revision, with soft-delete and audit fields. ExpandedDrawingDto extends
 * it with the objects those ids refer to. It is also the element type for drawing lists in
 * ExpandedDrawingDisciplineDto and ExpandedProjectDrawingsDto.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class DrawingItemDto
    {
        public long Id { get; set; }
        public int ActionAuthorization { get; set; }
        public long EnterpriseId { get; set; }
        public long BusinessUnitId { get; set; }
        public long ProjectId { get; set; }
        [MaxLength(255)]
        public string SheetName { get; set; }
        [MaxLength(255)]
        public string SheetNumber { get; set; }
        [MaxLength(255)]
        public string FileName { get; set; }
        [MaxLength(25)]
        public string Status { get; set; }
        public long? DrawingDisciplineId { get; set; }
        public long? CurrentVersionId { get; set; }
        public long? CurrentRevisionId { get; set; }
        public Guid ExternalId { get; set; }
        public bool IsDeleted { get; set; }
        public Guid? DeletedByGlobalUserId { get; set; }
        public DateTimeOffset? DeletedDateTime { get; set; }
        public Guid CreatedByGlobalUserId { get; set; }
        public DateTimeOffset CreatedDateTime { get; set; }
        public Guid? UpdatedByGlobalUserId { get; set; }
        public DateTimeOffset? UpdatedDateTime { get; set; }
        public long? DrawingAreaId { get; set; }
        [MaxLength(int.MaxValue)]
        public string ThumbnailUrl { get; set; }
        /// <summary>
        /// This is a count only; the related items themselves are not carried.
        /// </summary>
        public int RelatedItemsCount { get; set; }
    }
}
