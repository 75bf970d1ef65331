/*
 * Carries the input for one workflow step: a status code, a target assignment and participant
 * assignments, question, suggestion and comment text each in plain and HTML form, a response
 * client id, and attachments of no fixed type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
	public class WorkflowActionDto
	{
		public long? StatusCodeId { get; set; }

		/// <summary>
		/// The obsolete Guid-based fields sit beside their assignment-based replacements; nothing
		/// here converts one to the other, so readers may need to check both.
		/// </summary>
		[Obsolete("ToGlobaluserId is deprecated, use ToAssignment instead")]
		public Guid? ToGlobalUserId { get; set; }

		public AssignmentDto ToAssignment { get; set; }

		[Obsolete("ParticipantGlobalUserIds is deprecated, use ParticipantAssignments instead")]
		public List<Guid> ParticipantGlobalUserIds { get; set; }

		public List<AssignmentDto> ParticipantAssignments { get; set; }

		[MaxLength(int.MaxValue)]
		public string Question { get; set; }

		[MaxLength(int.MaxValue)]
		public string Suggestion { get; set; }

		[MaxLength(int.MaxValue)]
		public string Comment { get; set; }

		[MaxLength(int.MaxValue)]
		public string QuestionHTML { get; set; }

		[MaxLength(int.MaxValue)]
		public string SuggestionHTML { get; set; }

		[MaxLength(int.MaxValue)]
		public string CommentHTML { get; set; }

		public Guid? ResponseClientId { get; set; }

		public object Attachments { get; set; }
	}
}
