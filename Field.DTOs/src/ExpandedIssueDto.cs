/*
 * Groups an issue with its related records: contacts, distribution groups, attachments and
 * participants as lists, and a single document type, spec section and status code, plus a
 * SyncAction value.
 */
using System.Collections.Generic;
using Field.DTOs.Enums;

namespace Field.DTOs
{
    public class ExpandedIssueDto
    {
        public IssueDto IssueDto { get; set; }
        public List<ContactDto> ContactDtos { get; set; }
        public List<DistributionGroupDto> DistributionGroupDtos { get; set; }
        public DocumentTypeDto DocumentTypeDto { get; set; }
        public SpecSectionDto SpecSectionDto { get; set; }
        public StatusCodeDto StatusCodeDto { get; set; }
        public List<AttachmentDto> AttachmentDtos { get; set; }
        public List<ParticipantDto> ParticipantDtos { get; set; }
        public SyncAction SyncAction { get; set; }
    }
}
