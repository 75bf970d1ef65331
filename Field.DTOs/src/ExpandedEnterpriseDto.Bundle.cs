/*
 * Pairs enterprise records with expanded project bundles, each of which carries project and
 * company lists.
 */
using System.Collections.Generic;

namespace Field.DTOs
{
    public class ExpandedEnterpriseDto
    {
        public List<EnterpriseDto> EnterpriseDtos { get; set; }
        public List<ExpandedProjectDto> ExpandedProjectDtos { get; set; }
    }
}
