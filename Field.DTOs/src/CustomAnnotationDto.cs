/*
 * Holds one annotation on a drawing version as unbounded XFDF markup, with optional external Guids
 * and the linked entity, extending BaseDto.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class CustomAnnotationDto : BaseDto
    {
        public long DrawingVersionId { get; set; }
        [MaxLength(int.MaxValue)]
        public string XFDF { get; set; }

        public Guid? ExternalMarkupId { get; set; }
        public Guid? AnnotationId { get; set; }
        public long EntityId { get; set; }
        public int EntityType { get; set; }
    }
}
