/*
 * Holds one submittal revision: number, title, descriptive text in plain and HTML form, five
 * people slots, due and milestone dates, state values, scope ids, audit stamps and three
 * collections of participants and extra approvers and reviewers. Each people slot appears as an
 * obsolete contact id plus an assignment made of a nullable id, a short type and a nested
 * AssignmentDto. Nothing in the type computes or checks one property from another.
 */
using Field.DTOs.Interfaces;

using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class SubmittalDto
    {
        public long Id { get; set; }

        public Guid? ClientId { get; set; }

        public long ActionAuthorization { get; set; }

        /// <summary>
        /// An int here, while RfiDto uses long for Revision.
        /// </summary>
        public int Revision { get; set; }

        /// <summary>
        /// Limited to 25 characters once validated, while RfiDto allows 60 for its Number.
        /// </summary>
        [MaxLength(25)]
        public string Number { get; set; }

        [MaxLength(120)]
        public string Title { get; set; }

        [MaxLength(int.MaxValue)]
        public string Description { get; set; }

        [MaxLength(int.MaxValue)]
        public string DescriptionHTML { get; set; }

        [MaxLength(int.MaxValue)]
        public string Reference { get; set; }

        [MaxLength(int.MaxValue)]
        public string Notes { get; set; }

        [MaxLength(int.MaxValue)]
        public string NotesHTML { get; set; }

        /// <summary>
        /// Has no obsolete or assignment counterpart, unlike the other people slots.
        /// </summary>
        public Guid? IssuerContactId { get; set; }

        /// <summary>
        /// The obsolete contact ids below each name an assignment replacement in their message;
        /// uses still compile with a warning.
        /// </summary>
        [Obsolete("ItemOwnerContactId is deprecated, use ItemOwnerAssignment instead")]
        public Guid? ItemOwnerContactId { get; set; }

        /// <summary>
        /// Id, type and nested assignment are set independently; the type is a non-nullable short
        /// that reads as zero when the id is null.
        /// </summary>
        public Guid? ItemOwnerAssignmentId { get; set; }

        public short ItemOwnerAssignmentType { get; set; }

        public AssignmentDto ItemOwnerAssignment {get;set;}

        [Obsolete("DownstreamContactId is deprecated, use DownsteamAssignment instead")]
        public Guid? DownstreamContactId { get; set; }

        public Guid? DownstreamAssignmentId { get; set; }

        public short DownstreamAssignmentType { get; set; }
        public AssignmentDto DownstreamAssignment { get; set; }

        [Obsolete("UpstreamContactId is deprecated, use UpsteamAssignment instead")]
        public Guid? UpstreamContactId { get; set; }

        public Guid? UpstreamAssignmentId { get; set; }

        public short UpstreamAssignmentType { get; set; }
        public AssignmentDto UpstreamAssignment { get; set; }

        [Obsolete("AssignedFromContactId is deprecated, use AssignedFromAssignment instead")]
        public Guid? AssignedFromContactId { get; set; }

        public Guid? AssignedFromAssignmentId { get; set; }

        public short AssignedFromAssignmentType { get; set; }

        public AssignmentDto AssignedFromAssignment { get; set; }

        [Obsolete("AssignedToContactId is deprecated, use AssignedToAssignment instead")]
        public Guid? AssignedToContactId { get; set; }

        public Guid? AssignedToAssignmentId { get; set; }

        public short AssignedToAssignmentType { get; set; }
        public AssignmentDto AssignedToAssignment { get; set; }

        /// <summary>
        /// Due dates are nullable and unrelated to each other here; nothing checks their order.
        /// </summary>
        public DateTimeOffset? IssueDueDate { get; set; }

        public DateTimeOffset? SubmitterDueDate { get; set; }

        public DateTimeOffset? ReviewerDueDate { get; set; }

        public DateTimeOffset? ApproverDueDate { get; set; }

        public DateTimeOffset? DueOnSiteDate { get; set; }

        public DateTimeOffset? AssigneeDueDate { get; set; }

        /// <summary>
        /// Milestone dates stay null until set; nothing here ties them to State.
        /// </summary>
        public DateTimeOffset? IssuedDate { get; set; }

        public DateTimeOffset? SubmittedDate { get; set; }

        public DateTimeOffset? InReviewDate { get; set; }

        public DateTimeOffset? ApprovedDate { get; set; }

        public DateTimeOffset? RespondedDate { get; set; }

        public DateTimeOffset? RejectedDate { get; set; }

        public DateTimeOffset? ClosedDate { get; set; }

        /// <summary>
        /// Nullable short, so missing lead time differs from zero days; values beyond 32767 do not
        /// fit.
        /// </summary>
        public short? LeadDays { get; set; }

        /// <summary>
        /// State values are raw ints with no enum; PreviousState is nullable so a missing prior
        /// state differs from zero.
        /// </summary>
        public int? PreviousState { get; set; }

        public int State { get; set; }

        /// <summary>
        /// Stored next to Revision; nothing here ensures only one revision has it set.
        /// </summary>
        public bool IsCurrentRevision { get; set; }


        public bool IsPublic { get; set; }
        public long? SpecSectionId { get; set; }
        /// <summary>
        /// Optional link ids; DocumentTypeId and StatusCodeId are int? here while RfiDto uses long?
        /// for both.
        /// </summary>
        public int? PackageId { get; set; }

        public int? DocumentTypeId { get; set; }

        public int? StatusCodeId { get; set; }

        public int EnterpriseId { get; set; }


        /// <summary>
        /// Global enterprise and project ids are optional companions to the required local ids.
        /// </summary>
        public int? GlobalEnterpriseId { get; set; }

        public Guid? OrganizationId { get; set; }

        /// <summary>
        /// BusinessUnitId is a long while CompanyId is an optional int.
        /// </summary>
        public long BusinessUnitId { get; set; }

        public int? CompanyId { get; set; }

        public int ProjectId { get; set; }
        public int? GlobalProjectId { get; set; }

        public Guid CreatedByContactId { get; set; }

        public DateTimeOffset CreatedDateTime { get; set; }

        public Guid UpdatedByContactId { get; set; }

        public DateTimeOffset UpdatedDateTime { get; set; }

        /// <summary>
        /// The three collections are IEnumerable, so they may be null or a lazy sequence that runs
        /// again on every enumeration.
        /// </summary>
        public IEnumerable<ParticipantDto> SubmittalParticipants { get; set; }
        public IEnumerable<AdditionalApproverDto> SubmittalAdditionalApprovers { get; set; }
        public IEnumerable<AdditionalReviewerDto> SubmittalAdditionalReviewers { get; set; }
        /// <summary>
        /// An int here, while RfiDto uses short for Priority.
        /// </summary>
        public int Priority { get; set; }
    }
}
