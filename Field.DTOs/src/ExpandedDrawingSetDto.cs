/*
 * Extends a drawing set with its drawing revisions.
 */
using System.Collections.Generic;

namespace Field.DTOs
{
    public class ExpandedDrawingSetDto : DrawingSetDto
    {
        public ICollection<DrawingRevisionDto> DrawingRevisions { get; set; }
    }
}
