/*
 * Describes one workflow step on an issue: a target status or state, new to, responsible and
 * participant assignments, a comment in plain and HTML form, attachments, a due date and whether
 * recipients are notified.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Field.DTOs;
using Field.DTOs.Enums;

namespace Field.DTOs
{
    public class IssueWorkflowActionDto
    {
        /// <summary>
        /// If using this Object to transition state, you must pass StatusCodeId or state
        /// </summary>
        public long? StatusCodeId { get; set; }
        /// <summary>
        /// Each deprecated GlobalUserId member is paired with an AssignmentDto replacement for the
        /// same role.
        /// </summary>
        [Obsolete("ToGlobalUserId is deprecated, use ToAssignment instead")]
        public Guid? ToGlobalUserId { get; set; }
        public AssignmentDto ToAssignment { get; set; }
        [Obsolete("ResponsibleGlobalUserId is deprecated, use ResponsibleAssignment instead")]
        public Guid? ResponsibleGlobalUserId { get; set; }
        public AssignmentDto ResponsibleAssignment { get; set; }
        [Obsolete("ParticipantGlobalUserIds is deprecated, use ParticipantAssignments instead")]
        public List<Guid> ParticipantGlobalUserIds { get; set; }
        public List<AssignmentDto> ParticipantAssignments { get; set; }
        [MaxLength(int.MaxValue)]
        public string Comment { get; set; }
        [MaxLength(int.MaxValue)]
        public string CommentHTML { get; set; }
        /// <summary>
        /// Attachments is typed object, so this class does not fix its shape.
        /// </summary>
        public object Attachments { get; set; }
        /// <summary>
        /// State is a non-nullable int, so an omitted value arrives as 0.
        /// </summary>
        public int State { get; set; }
        public DateTimeOffset? DueByDate { get; set; }
        public bool NotifyRecipients { get; set; }
    }
}
