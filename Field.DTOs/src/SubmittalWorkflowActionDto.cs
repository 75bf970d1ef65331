/*
 * Carries the input for one submittal workflow step: an optional status code and state, upstream,
 * downstream and owner assignments, submitter and approver due dates, a comment in plain and HTML
 * form, a notify flag, and lists of participant, extra reviewer and extra approver assignments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
	public class SubmittalWorkflowActionDto
	{
		public long? StatusCodeId { get; set; }

		public BaseAssignmentDto UpstreamAssignment { get; set; }

		public BaseAssignmentDto DownstreamAssignment { get; set; }

		public BaseAssignmentDto ItemOwnerAssignment { get; set; }

		public int? State { get; set; }

		public DateTimeOffset? SubmitterDueDate { get; set; }

		public DateTimeOffset? ApproverDueDate { get; set; }

		[MaxLength(int.MaxValue)]
		public string Comment { get; set; }

		[MaxLength(int.MaxValue)]
		public string CommentHTML { get; set; }

		public bool NotifyRecipients { get; set; }

		public List<BaseAssignmentDto> ParticipantAssignments { get; set; }

		public List<BaseAssignmentDto> AdditionalReviewerAssignments { get; set; }

		public List<BaseAssignmentDto> AdditionalApproverAssignments { get; set; }
	}
}
