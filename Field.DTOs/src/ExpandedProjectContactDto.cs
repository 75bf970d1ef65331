/*
 * Returns project contacts alongside organization, contact and distribution group lists in one
 * payload.
 */
using System.Collections.Generic; 
 
namespace Field.DTOs 
{ 
    public class ExpandedProjectContactDto 
    { 
        public List<ProjectContactDto> ProjectContactDtos { get; set; }
        public List<OrganizationDto> OrganizationDtos { get; set; }
        public List<ContactDto> ContactDtos { get; set; }
        public List<DistributionGroupDto> DistributionGroupDtos { get; set; }
    } 
}
