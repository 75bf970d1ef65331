/*
 * Groups one RFI with its project, document type, spec section and status code, and with lists of
 * contacts, distribution groups, participants and additional responders.
 */
using System.Collections.Generic; 
 
namespace Field.DTOs 
{ 
    public class ExpandedRfiDto
    {
        public RfiDto RfiDto { get; set; }
        public ProjectDto ProjectDto { get; set; }
        public DocumentTypeDto DocumentTypeDto { get; set; }
        public SpecSectionDto SpecSectionDto { get; set; }
        public StatusCodeDto StatusCodeDto { get; set; }
        public List<ContactDto> ContactDtos { get; set; }
        public List<DistributionGroupDto> DistributionGroups { get; set; }
        public List<ParticipantDto> RfiParticipantDtos { get; set; }
        public List<RfiAdditionalResponderDto> AdditionalResponderDtos { get; set; }
    }
}
