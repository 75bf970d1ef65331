/*
 * Groups one submittal with its package, document type, spec section and status code, plus lists
 * of contacts, distribution groups, attachments, additional approvers, additional reviewers and
 * participants.
 */
using System.Collections.Generic;

namespace Field.DTOs
{
    public class ExpandedSubmittalDto
    {
        public SubmittalDto SubmittalDto { get; set; }
        public PackageDto PackageDto { get; set; }
        public List<ContactDto> ContactDtos { get; set; }
        public List<DistributionGroupDto> DistributionGroupDtos { get; set; }
        public DocumentTypeDto DocumentTypeDto { get; set; }
        public SpecSectionDto SpecSectionDto { get; set; }
        public StatusCodeDto StatusCodeDto { get; set; }
        public List<AttachmentDto> AttachmentDtos { get; set; }
        /// <summary>
        /// Approvers and reviewers are kept in separate lists with distinct element types.
        /// </summary>
        public List<AdditionalApproverDto> AdditionalApproverDtos { get; set; }
        public List<AdditionalReviewerDto> AdditionalReviewerDtos { get; set; }
        public List<ParticipantDto> ParticipantDtos { get; set; }
    }
}
