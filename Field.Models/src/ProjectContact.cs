/*
 * Represents a SQLite table row that links a user, identified by a Guid, to a project, with an
 * optional role and a trade text. Each property setter stores the new value and raises a change
 * notification only when the value actually differs. MapFromDto builds an instance from a transfer
 * object. Equality compares ClientId alone.
 */
using System;
using System.Diagnostics;
using SQLite;

namespace Field.Models
{
    [Table(TableName)]
    public class ProjectContact : ModelBase, IEquatable<ProjectContact>
    {
        /// <summary>
        /// The table name is the class name, so the Table attribute maps to a table called
        /// "ProjectContact".
        /// </summary>
        public const string TableName = nameof(ProjectContact);

        /// <summary>
        /// Hidden from the debugger so that only the notifying properties appear when inspecting an
        /// instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long? id;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int projectId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid globalUserId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long? roleId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string trade;

        public long? Id
        {
            get => id;
            set
            {
                // Lifted comparison on long? treats two nulls as equal, so assigning null over
                // null raises no notification.
                if (Id == value) return;
                id = value;
                OnPropertyChanged(nameof(Id));
            }
        }

        public int ProjectId
        {
            get => projectId;
            set
            {
                if (projectId == value) return;
                projectId = value;
                OnPropertyChanged(nameof(ProjectId));
            }
        }

        public Guid GlobalUserId
        {
            get => globalUserId;
            set
            {
                if (globalUserId == value) return;
                globalUserId = value;
                OnPropertyChanged(nameof(GlobalUserId));
            }
        }

        public long? RoleId
        {
            get => roleId;
            set
            {
                if (RoleId == value) return;
                roleId = value;
                OnPropertyChanged(nameof(RoleId));
            }
        }

        public string Trade
        {
            get => trade;
            set
            {
                // Ordinal comparison makes a case-only change count as a change. Two nulls compare
                // equal and are skipped.
                if (string.Equals(trade, value, StringComparison.Ordinal)) return;
                trade = value;
                OnPropertyChanged(nameof(Trade));
            }
        }

        public static ProjectContact MapFromDto(DTOs.ProjectContactDto projectContactDto)
        {
            // Values go through the setters, so any value that differs from the field default
            // raises a notification on the new object. The DTO's GlobalId becomes GlobalUserId.
            return new ProjectContact
            {
                Id = projectContactDto.Id,
                ClientId = GetOrCreateClientId(projectContactDto.ClientId),
                ProjectId = projectContactDto.ProjectId,
                GlobalUserId = projectContactDto.GlobalId,
                RoleId = projectContactDto.RoleId,
                Trade = projectContactDto.Trade
            };
        }

        public bool Equals(ProjectContact other)
        {
            // Only ClientId is compared, so two contacts with different projects or roles are
            // equal if they share a ClientId. A null argument gives false.
            return other != null && ClientId == other.ClientId;
        }
    }
}
