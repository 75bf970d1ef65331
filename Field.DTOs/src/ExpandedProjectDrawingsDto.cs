/*
 * Groups drawings, revisions and versions as three flat collections instead of nesting them.
 */
using System.Collections.Generic;

namespace Field.DTOs
{
    public class ExpandedProjectDrawingsDto
    {
        public ICollection<DrawingItemDto> Drawings { get; set; }
        public ICollection<DrawingRevisionDto> DrawingRevisions { get; set; }
        public ICollection<DrawingVersionDto> DrawingVersions { get; set; }
    }
}
