/*
 * Flattens one submittal into a single read model: identity and revision, text fields, state and
 * priority, a date for each workflow step and each due date, and the assignee, submitter, reviewer
 * and approver, each as assignment id, type, name and organization. It also holds extra reviewers,
 * approvers and participants, lookup references with their display text, scope ids and
 * attachments.
 */
using System;
using System.Collections.Generic;

namespace Field.DTOs
{
	public class SubmittalViewModelDto
	{
		/// <summary>
		/// Sets Attachments to an empty list, so items can be added to a new instance without a
		/// null check; a caller or deserializer can still replace it with null.
		/// </summary>
		public SubmittalViewModelDto()
		{
			Attachments = new List<AttachmentViewModelDto>();
		}

		public long Id { get; set; }
		public int Revision { get; set; }
		public string Number { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public int State { get; set; }
		public short Priority { get; set; }
		public bool IsPublic { get; set; }
		/// <summary>
		/// The step and due dates are nullable and may be absent; CreatedDateTime is not nullable
		/// and stays DateTimeOffset.MinValue if it is never set.
		/// </summary>
		public DateTimeOffset? IssuedDate { get; set; }
		public DateTimeOffset? SubmittedDate { get; set; }
		public DateTimeOffset? InReviewDate { get; set; }
		public DateTimeOffset? ApprovedDate { get; set; }
		public DateTimeOffset? RejectedDate { get; set; }
		public DateTimeOffset? ClosedDate { get; set; }
		public DateTimeOffset CreatedDateTime { get; set; }
		public short? LeadDays { get; set; }
		public string Reference { get; set; }
		public DateTimeOffset? IssueDueDate { get; set; }
		public DateTimeOffset? SubmitterDueDate { get; set; }
		public DateTimeOffset? ReviewerDueDate { get; set; }
		public DateTimeOffset? ApproverDueDate { get; set; }
		public DateTimeOffset? DueOnSiteDate { get; set; }
		public DateTimeOffset? AssigneeDueDate { get; set; }
		public Guid? IssuerUserId { get; set; }
		public Guid? AssignedToAssignmentId { get; set; }
		public int? AssignedToAssignmentType { get; set; }
		public string AssignedToName { get; set; }
		public string AssignedToOrganization { get; set; }
		public Guid? SubmitterAssignmentId { get; set; }
		public int? SubmitterAssignmentType { get; set; }
		public string SubmitterName { get; set; }
		public string SubmitterOrganization { get; set; }
		public Guid? ReviewerAssignmentId { get; set; }
		public int? ReviewerAssignmentType { get; set; }
		public string ReviewerName { get; set; }
		public string ReviewerOrganization { get; set; }
		public Guid? ApproverAssignmentId { get; set; }
		public int? ApproverAssignmentType { get; set; }
		public string ApproverName { get; set; }
		public string ApproverOrganization { get; set; }
		/// <summary>
		/// Extra reviewers, approvers and participants are held as single strings of names and ids
		/// rather than as collections; this class does not enforce any format for them.
		/// </summary>
		public string AdditionalReviewerNames { get; set; }
		public string AdditionalReviewerIds { get; set; }
		public string AdditionalApproverNames { get; set; }
		public string AdditionalApproverIds { get; set; }
		public string SubmittalParticipantNames { get; set; }
		public string SubmittalParticipantIds { get; set; }
		/// <summary>
		/// Each optional reference id is paired with a description or code string that is set
		/// separately.
		/// </summary>
		public long? DocumentTypeId { get; set; }
		public string DocumentTypeDescription { get; set; }
		public long? SpecSectionId { get; set; }
		public string SpecSectionCode { get; set; }
		public long? PackageId { get; set; }
		public string PackageDescription { get; set; }
		public long? StatusCodeId { get; set; }
		public string StatusCodeDescription { get; set; }
		public int EnterpriseId { get; set; }
		public long BusinessUnitId { get; set; }
		public long ProjectId { get; set; }
		public Guid SubmittalAssociationId { get; set; }
		public ICollection<AttachmentViewModelDto> Attachments { get; set; }
		public int ActionAuthorization { get; set; }
	}
}
