/*
 * A comment on some object, built on BaseDto's ids and audit fields. It holds the text in both
 * plain and HTML form, the author Guid, the comment time, a description, and the kind of entity it
 * targets.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Field.DTOs.Interfaces;

namespace Field.DTOs
{
    public class CommentDto : BaseDto
    {
        public long ObjectId { get; set; }
        public int ObjectTypeId { get; set; }
        [MaxLength(int.MaxValue)]
        public string Comment { get; set; }
        [MaxLength(int.MaxValue)]
        public string CommentHTML { get; set; } //V3
        /// <summary>
        /// Declares its own nullable ClientId, which hides BaseDto's non-nullable ClientId; the
        /// property that code sees depends on whether it holds the object as CommentDto or as
        /// BaseDto.
        /// </summary>
        public Guid? ClientId { get; set; }
        public long EntityId { get; set; }
        public Guid GlobalUserId { get; set; }
        public DateTimeOffset CommentTime { get; set; }
        public CommentEntityType EntityType { get; set; }
        [MaxLength(255)]
        public string Description { get; set; }
        
    }

   
}
