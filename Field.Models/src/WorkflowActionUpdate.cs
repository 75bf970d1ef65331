/*
 * Records a workflow action on an RFI or an issue as a row in a SQLite table named after the
 * class. It holds the target entity and its type, the assignment the action moves to, the workflow
 * state as an int, comment text and HTML, and issue-only fields: responsible assignment, response,
 * status code, due date and a notify flag. The Rfi and Issue constructors fill in only the entity
 * link, the current assignment and the state; the other fields stay at their defaults. MapToDto
 * and MapToIssueDto turn a row into the outgoing DTO shapes, with the issue form carrying the
 * extra fields. Identity is ClientId, so several updates for one entity stay distinct.
 */
using System;
using System.Collections.Generic;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Models.Enums;
using SQLite;

namespace Field.Models
{
    [Table(TableName)]
    public class WorkflowActionUpdate : ModelBase, IEquatable<WorkflowActionUpdate>
    {
        public const string TableName = nameof(WorkflowActionUpdate);

        private long entityId;
        private WorkItemEntityType entityType;
        private Guid? toAssignmentId;
        private AssignmentType toAssignmentType;
        private int workflowState;
        private string comment;
        private string commentHtml;

        private Guid? responsibleAssignmentId;
        private AssignmentType responsibleAssignmentType;
        private string response;
        private long? statusCodeId;
        private DateTimeOffset? dueDate;
        private bool notifyRecipients;

        // Participants
        private List<Guid> participantGlobalUserIds;

        public long EntityId
        {
            get => entityId;
            set => SetProperty(ref entityId, value);
        }

        public WorkItemEntityType EntityType
        {
            get => entityType;
            set => SetProperty(ref entityType, value);
        }

        public Guid? ToAssignmentId
        {
            get => toAssignmentId;
            set => SetProperty(ref toAssignmentId, value);
        }

        public AssignmentType ToAssignmentType
        {
            get => toAssignmentType;
            set => SetProperty(ref toAssignmentType, value);
        }

        public int WorkflowState
        {
            get => workflowState;
            set => SetProperty(ref workflowState, value);
        }

        public string Comment
        {
            get => comment;
            set => SetProperty(ref comment, value);
        }

        public string CommentHtml
        {
            get => commentHtml;
            set => SetProperty(ref commentHtml, value);
        }

        public Guid? ResponsibleAssignmentId
        {
            get => responsibleAssignmentId;
            set => SetProperty(ref responsibleAssignmentId, value);
        }

        public AssignmentType ResponsibleAssignmentType
        {
            get => responsibleAssignmentType;
            set => SetProperty(ref responsibleAssignmentType, value);
        }

        public string Response
        {
            get => response;
            set => SetProperty(ref response, value);
        }

        public long? StatusCodeId
        {
            get => statusCodeId;
            set => SetProperty(ref statusCodeId, value);
        }

        public DateTimeOffset? DueDate
        {
            get => dueDate;
            set => SetProperty(ref dueDate, value);
        }

        public bool NotifyRecipients
        {
            get => notifyRecipients;
            set => SetProperty(ref notifyRecipients, value);
        }


        /// <summary>
        /// Not a column, and neither mapping method sends it, so it has to be handled separately
        /// from this row.
        /// </summary>
        [Ignore]
        public List<Guid> ParticipantGlobalUserIds
        {
            get => participantGlobalUserIds;
            set => SetProperty(ref participantGlobalUserIds, value);
        }

        /// <summary>
        /// Sends only the comment, its HTML and the target assignment; EntityId, WorkflowState and
        /// the issue-only fields are not included. A null action throws on the first property read.
        /// </summary>
        public static WorkflowActionDto MapToDto(WorkflowActionUpdate action)
        {
            var dto = new WorkflowActionDto
            {
                Comment = action.Comment,
                CommentHTML = action.CommentHtml,
                ToAssignment = !action.ToAssignmentId.HasValue ? null : new AssignmentDto
                {
                    Id = action.ToAssignmentId.Value,
                    Type = (short)action.ToAssignmentType
                },
            };

            return dto;
        }

        /// <summary>
        /// Same as MapToDto, plus the due date, the notify flag, the status code and the
        /// responsible assignment. Response and WorkflowState are not carried over.
        /// </summary>
        public static IssueWorkflowActionDto MapToIssueDto(WorkflowActionUpdate action)
        {
            var dto = new IssueWorkflowActionDto
            {
                Comment = action.Comment,
                CommentHTML = action.CommentHtml,
                ToAssignment = !action.ToAssignmentId.HasValue ? null : new AssignmentDto
                {
                    Id = action.ToAssignmentId.Value,
                    Type = (short)action.ToAssignmentType
                },
                DueByDate = action.DueDate,
                NotifyRecipients = action.NotifyRecipients,
                ResponsibleAssignment = !action.ResponsibleAssignmentId.HasValue ? null : new AssignmentDto
                {
                    Id = action.ResponsibleAssignmentId.Value,
                    Type = (short)action.ResponsibleAssignmentType
                },
                StatusCodeId = action.StatusCodeId,
            };

            return dto;
        }

        /// <summary>
        /// Declaring the other constructors removes C#'s implicit parameterless one. This keeps it,
        /// and SQLite-net needs it to create objects when reading rows.
        /// </summary>
        public WorkflowActionUpdate()
        {
        }

        /// <summary>
        /// Rejects null up front, then copies the RFI's id, current assignment and workflow state,
        /// and marks the entity type as Rfi.
        /// </summary>
        public WorkflowActionUpdate(Rfi rfi)
        {
            if (rfi == null)
                throw new ArgumentNullException(nameof(rfi));

            EntityId = rfi.Id;
            EntityType = WorkItemEntityType.Rfi;
            ToAssignmentId = rfi.ToAssignmentId;
            ToAssignmentType = rfi.ToAssignmentType;
            // The RFI's workflow state enum is stored as its underlying int.
            WorkflowState = (int) rfi.WorkflowState;
        }
        /// <summary>
        /// Mirrors the Rfi constructor, but reads the state from Issue.State and marks the entity
        /// type as Issue.
        /// </summary>
        public WorkflowActionUpdate(Issue issue)
        {
            if (issue == null)
                throw new ArgumentNullException(nameof(issue));

            EntityId = issue.Id;
            EntityType = WorkItemEntityType.Issue;
            ToAssignmentId = issue.ToAssignmentId;
            ToAssignmentType = issue.ToAssignmentType;
            WorkflowState = (int)issue.State;
        }

        /// <summary>
        /// Compares only ClientId, so two updates for the same entity and state are still
        /// different. The other update must not be null.
        /// </summary>
        public bool Equals(WorkflowActionUpdate other)
        {
            return ClientId == other.ClientId;
        }

        public override bool Equals(object obj)
        {
            return obj is WorkflowActionUpdate other && Equals(other);
        }

        /// <summary>
        /// Uses the same key as Equals, so equal updates hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return ClientId.GetHashCode();
        }
    }


}
