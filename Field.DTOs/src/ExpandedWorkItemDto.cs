/*
 * Pairs a list of RFIs with a list of projects.
 */
using System.Collections.Generic;

namespace Field.DTOs
{
    public class ExpandedWorkItemDto
    {
        public List<RfiDto> RfiDtos { get; set; }
        public List<ProjectDto> ProjectDtos { get; set; }
    }
}
