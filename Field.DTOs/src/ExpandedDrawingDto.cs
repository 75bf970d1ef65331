/*
 * Extends a drawing item with its discipline, its current version and revision in expanded form,
 * and the full collections of its versions and revisions.
 */
using System.Collections.Generic;

namespace Field.DTOs
{
    public class ExpandedDrawingDto : DrawingItemDto
    {
        public DrawingDisciplineDto DrawingDiscipline { get; set; }
        public ExpandedDrawingVersionDto CurrentVersion { get; set; }
        public ExpandedDrawingRevisionDto CurrentRevision { get; set; }
        public ICollection<ExpandedDrawingVersionDto> DrawingVersions { get; set; }
        public ICollection<ExpandedDrawingRevisionDto> DrawingRevisions { get; set; }
    }
}
