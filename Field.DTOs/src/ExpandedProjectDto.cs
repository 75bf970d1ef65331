/*
 * Pairs a list of projects with a list of companies.
 */
using System.Collections.Generic;

namespace Field.DTOs
{
    public class ExpandedProjectDto
    {
        public List<ProjectDto> ProjectDtos { get; set; }
        public List<CompanyDto> CompanyDtos { get; set; }
    }
}
