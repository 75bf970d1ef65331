/*
 * Maps one row of the SQLite table DrawingProjectSettings to a bindable object. Each column has a
 * private backing field and a public property whose setter returns early when the incoming value
 * equals the stored one; otherwise it stores the value and then calls OnPropertyChanged with the
 * property's name, so a notification follows only a real change. Besides Id, enterprise, optional
 * project, Features text and DrawingParserType, the class carries deleted, updated and created
 * audit columns, all nullable, and it implements IAuditedModel.
 */
using Field.Models.Interfaces;
using Field.Strings;
using SQLite;
using System;
using System.Diagnostics;
using BRITETEC.DrawingMgmt.Parsing.Models;

namespace Field.Models.Drawings
{
    /// <summary>
    /// The Table attribute names the SQLite table, and TableName holds the same string, so renaming
    /// the table means changing both.
    /// </summary>
    [Table("DrawingProjectSettings")]
    public class DrawingProjectSettings : ModelBase, IAuditedModel
    {
        public const string TableName = "DrawingProjectSettings";

        /// <summary>
        /// Every backing field is hidden from the debugger's variable view, so a watch window shows
        /// each value once, through its property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int actionAuthorization;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int enterpriseId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64? projectId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string features;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DrawingParserType drawingParserType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isDeleted;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid? deletedByGlobalUserId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTimeOffset? deletedDateTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid? updatedByGlobalUserId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTimeOffset? updatedDateTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid? createdByGlobalUserId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTimeOffset? createdDateTime;

        public int Id
        {
            get => id;

            set
            {
                // Assigning the current value, such as 7 when Id is already 7, returns here with
                // no OnPropertyChanged call. Every setter assigns the field before notifying, so
                // code reading the property during the notification sees the new value.
                if (id == value)
                    return;
                id = value;
                OnPropertyChanged(nameof(Id));
            }
        }

        public int ActionAuthorization
        {
            get => actionAuthorization;

            set
            {
                if (actionAuthorization == value)
                    return;
                actionAuthorization = value;
                OnPropertyChanged(nameof(ActionAuthorization));
            }
        }

        public int EnterpriseId
        {
            get => enterpriseId;

            set
            {
                if (enterpriseId == value)
                    return;
                enterpriseId = value;
                OnPropertyChanged(nameof(EnterpriseId));
            }
        }

        public Int64? ProjectId
        {
            get => projectId;

            set
            {
                // Nullable.Equals treats two nulls as equal and a null against any number as
                // different. Clearing ProjectId from 42 to null stores and notifies, while null to
                // null does nothing.
                if (Nullable.Equals<Int64>(projectId, value))
                    return;
                projectId = value;
                OnPropertyChanged(nameof(ProjectId));
            }
        }


        public string Features
        {
            get => features;

            set
            {
                // The comparison ignores case, so changing Features from "abc" to "ABC" counts as
                // no change: the old casing stays stored and nothing is raised. Null equals null,
                // but null and "" differ.
                if (string.Equals(features, value, StringComparison.OrdinalIgnoreCase))
                    return;
                features = value;
                OnPropertyChanged(nameof(Features));
            }
        }

        public DrawingParserType DrawingParserType
        {
            get => drawingParserType;

            set
            {
                if (drawingParserType == value)
                    return;
                drawingParserType = value;
                OnPropertyChanged(nameof(DrawingParserType));
            }
        }

        public bool IsDeleted
        {
            get => isDeleted;

            set
            {
                // Setting IsDeleted leaves DeletedByGlobalUserId and DeletedDateTime untouched, so
                // the caller must assign those separately.
                if (isDeleted == value)
                    return;
                isDeleted = value;
                OnPropertyChanged(nameof(IsDeleted));
            }
        }

        public Guid? DeletedByGlobalUserId
        {
            get => deletedByGlobalUserId;

            set
            {
                if (Nullable.Equals<Guid>(deletedByGlobalUserId, value))
                    return;
                deletedByGlobalUserId = value;
                OnPropertyChanged(nameof(DeletedByGlobalUserId));
            }
        }

        public DateTimeOffset? DeletedDateTime
        {
            get => deletedDateTime;

            set
            {
                // DateTimeOffset equality compares the UTC instant and ignores the offset. 10:00
                // +00:00 and 11:00 +01:00 are equal, so assigning the second after the first keeps
                // the first value and its offset. UpdatedDateTime and CreatedDateTime behave the
                // same way.
                if (Nullable.Equals<DateTimeOffset>(deletedDateTime, value))
                    return;
                deletedDateTime = value;
                OnPropertyChanged(nameof(DeletedDateTime));
            }
        }


        public Guid? UpdatedByGlobalUserId
        {
            get => updatedByGlobalUserId;

            set
            {
                if (Nullable.Equals<Guid>(updatedByGlobalUserId, value))
                    return;
                updatedByGlobalUserId = value;
                OnPropertyChanged(nameof(UpdatedByGlobalUserId));
            }
        }

        public DateTimeOffset? UpdatedDateTime
        {
            get => updatedDateTime;

            set
            {
                if (Nullable.Equals<DateTimeOffset>(updatedDateTime, value))
                    return;
                updatedDateTime = value;
                OnPropertyChanged(nameof(UpdatedDateTime));
            }
        }

        public Guid? CreatedByGlobalUserId
        {
            get => createdByGlobalUserId;

            set
            {
                if (Nullable.Equals<Guid>(createdByGlobalUserId, value))
                    return;
                createdByGlobalUserId = value;
                OnPropertyChanged(nameof(CreatedByGlobalUserId));
            }
        }


        public DateTimeOffset? CreatedDateTime
        {
            get => createdDateTime;

            set
            {
                if (Nullable.Equals<DateTimeOffset>(createdDateTime, value))
                    return;
                createdDateTime = value;
                OnPropertyChanged(nameof(CreatedDateTime));
            }
        }
    }
}
