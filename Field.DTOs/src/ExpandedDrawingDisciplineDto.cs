/*
 * Extends a drawing discipline with the drawing items under it.
 */
using System.Collections.Generic;

namespace Field.DTOs
{
    public class ExpandedDrawingDisciplineDto : DrawingDisciplineDto
    {
        public IEnumerable<DrawingItemDto> Drawings { get; set; }
    }
}
