/*
 * Stores one participant of a workflow action update as its own SQLite row, named after the class.
 * Each row holds an assignment id and type and a participant type. The
 * WorkflowActionUpdateClientId Guid ties it to a parent update's ClientId rather than to its
 * EntityId. Equality and hashing use only the row's own ClientId.
 */
using System;
using Field.Models.Enums;
using SQLite;

namespace Field.Models
{
    [Table(TableName)]
    public class WorkflowActionUpdateParticipant : ModelBase, IEquatable<WorkflowActionUpdateParticipant>
    {
        public const string TableName = nameof(WorkflowActionUpdateParticipant);

        /// <summary>
        /// Holds a Guid matching the parent update's ClientId, the same key that
        /// WorkflowActionUpdate uses for equality.
        /// </summary>
        private Guid workflowActionUpdateClientId;
        private Guid assignmentId;
        private AssignmentType assignmentType;
        private WorkflowActionUpdateParticipandType participantType;

        public Guid WorkflowActionUpdateClientId
        {
            get => workflowActionUpdateClientId;
            set => SetProperty(ref workflowActionUpdateClientId, value);
        }

        public Guid AssignmentId
        {
            get => assignmentId;
            set => SetProperty(ref assignmentId, value);
        }

        public AssignmentType AssignmentType
        {
            get => assignmentType;
            set => SetProperty(ref assignmentType, value);
        }

        public WorkflowActionUpdateParticipandType ParticipantType
        {
            get => participantType;
            set => SetProperty(ref participantType, value);
        }

        /// <summary>
        /// Two rows for the same assignment are still different when their ClientIds differ. The
        /// other row must not be null.
        /// </summary>
        public bool Equals(WorkflowActionUpdateParticipant other)
        {
            return ClientId == other.ClientId;
        }

        public override bool Equals(object obj)
        {
            return obj is WorkflowActionUpdateParticipant other && Equals(other);
        }

        public override int GetHashCode()
        {
            return ClientId.GetHashCode();
        }
    }
}
