/*
 * Extends a drawing revision with its drawing, its drawing set and its versions.
 */
using System.Collections.Generic;

namespace Field.DTOs
{
    public class ExpandedDrawingRevisionDto : DrawingRevisionDto
    {
        public DrawingItemDto Drawing { get; set; }
        public DrawingSetDto DrawingSet { get; set; }
        public ICollection<DrawingVersionDto> DrawingVersions { get; set; }
    }
}
