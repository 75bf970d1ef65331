/*
 * Extends a drawing version with its drawing, revision and blob, its custom annotation records,
 * and a separate unbounded annotations string.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class ExpandedDrawingVersionDto : DrawingVersionDto
    {
        public DrawingItemDto Drawing { get; set; }
        public DrawingRevisionDto DrawingRevision { get; set; }
        public BlobDto Blob { get; set; }
        public List<CustomAnnotationDto> CustomAnnotations { get; set; }
        [MaxLength(int.MaxValue)]
        public string Annotations { get; set; }
    }
}
