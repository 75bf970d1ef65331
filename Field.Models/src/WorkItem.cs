/*
 * Stores a work item as a row in a SQLite table named after the class, with every setter going
 * through ModelBase's SetProperty. WorkflowStatus is kept as text, and the computed
 * WorkflowItemState reads it as an integer; the status setter raises a second change notice so
 * both stay in step. MapFromDto builds a new item from a WorkItemDto, and Copy overwrites this
 * item from another one. Equality and hashing use only Id. WorkItemProperties and CustomModuleName
 * are not table columns, so they have to be filled apart from the row itself.
 */
using System;
using System.Collections.Generic;
using Field.DTOs;
using Field.Models.Interfaces;
using SQLite;

namespace Field.Models
{
    /// <summary>
    /// The TableName constant is nameof(WorkItem), so the SQLite table is named "WorkItem".
    /// </summary>
    [Table(TableName)]
    public class WorkItem : ModelBase, IEquatable<WorkItem>, IProjectItemModel
    {
        public const string TableName = nameof(WorkItem);

        private long id;
        private Guid userId;
        private string entityId;
        private int entityTypeId;
        private int enterpriseId;
        private int projectId;
        private int? companyId;
        private long businessUnitId;
        private string organizationId;
        private string workflowStatus;
        private DateTimeOffset? dueDate;
        private bool closed;
        private DateTimeOffset createdDate;
        private DateTimeOffset? updatedDate;
        private string projectCode;
        private string projectDescription;

        private List<WorkItemProperty> workItemProperties;


        /// <summary>
        /// Not a column; it is computed on every read. For example, "3" gives 3, while null, "" or
        /// "Open" give 0 because int.TryParse fails.
        /// </summary>
        [Ignore]
        public int WorkflowItemState => int.TryParse(WorkflowStatus, out var state)
            ? state
            : 0;

        private string customModuleName;
        
        public long Id
        {
            get => id;
            set => SetProperty(ref id, value);
        }

        public Guid UserId
        {
            get => userId;
            set => SetProperty(ref userId, value);
        }

        public string EntityId
        {
            get => entityId;
            set => SetProperty(ref entityId, value);
        }

        public int EntityTypeId
        {
            get => entityTypeId;
            set => SetProperty(ref entityTypeId, value);
        }

        public int EnterpriseId
        {
            get => enterpriseId;
            set => SetProperty(ref enterpriseId, value);
        }

        public int ProjectId
        {
            get => projectId;
            set => SetProperty(ref projectId, value);
        }

        public int? CompanyId
        {
            get => companyId;
            set => SetProperty(ref companyId, value);
        }

        public long BusinessUnitId
        {
            get => businessUnitId;
            set => SetProperty(ref businessUnitId, value);
        }

        public string OrganizationId
        {
            get => organizationId;
            set => SetProperty(ref organizationId, value);
        }

        public string WorkflowStatus
        {
            get => workflowStatus;
            set
            {
                // SetProperty returns true only when it stores a different value. Only then is the
                // WorkflowItemState notice raised; without it, anything bound to WorkflowItemState
                // would keep the old number.
                if (SetProperty(ref workflowStatus, value))
                {
                    OnPropertyChanged(nameof(WorkflowItemState));
                }
            }
        }

        public DateTimeOffset? DueDate
        {
            get => dueDate;
            set => SetProperty(ref dueDate, value);
        }

        public bool Closed
        {
            get => closed;
            set => SetProperty(ref closed, value);
        }

        public DateTimeOffset CreatedDate
        {
            get => createdDate;
            set => SetProperty(ref createdDate, value);
        }

        public DateTimeOffset? UpdatedDate
        {
            get => updatedDate;
            set => SetProperty(ref updatedDate, value);
        }

        public string ProjectCode
        {
            get => projectCode;
            set => SetProperty(ref projectCode, value);
        }

        public string ProjectDescription
        {
            get => projectDescription;
            set => SetProperty(ref projectDescription, value);
        }

        /// <summary>
        /// Not stored in this table. Copy assigns the list by reference, and MapFromDto leaves it
        /// null.
        /// </summary>
        [Ignore]
        public List<WorkItemProperty> WorkItemProperties
        {
            get => workItemProperties;
            set => SetProperty(ref workItemProperties, value);
        }

        /// <summary>
        /// Not a column, and neither MapFromDto nor Copy sets it, so it keeps its value through a
        /// Copy.
        /// </summary>
        [Ignore]
        public string CustomModuleName
        {
            get => customModuleName;
            set => SetProperty(ref customModuleName, value);
        }

        /// <summary>
        /// Copies the DTO's stored fields one by one. ClientId, WorkItemProperties and
        /// CustomModuleName are left at their defaults, and a null dto throws a
        /// NullReferenceException on the first read.
        /// </summary>
        public static WorkItem MapFromDto(WorkItemDto dto)
        {
            var workItem = new WorkItem
            {
                Id = dto.Id,
                UserId = dto.UserId,
                EntityId = dto.EntityId,
                EntityTypeId = dto.EntityTypeId,
                EnterpriseId = dto.EnterpriseId,
                ProjectId = dto.ProjectId ?? default(int),
                CompanyId = dto.CompanyId,
                BusinessUnitId = dto.BusinessUnitId,
                OrganizationId = dto.OrganizationId,
                WorkflowStatus = dto.WorkflowStatus,
                DueDate = dto.DueDate,
                Closed = dto.Closed,
                CreatedDate = dto.CreatedDate,
                UpdatedDate = dto.UpdatedDate,
                ProjectCode = dto.ProjectCode,
                ProjectDescription = dto.ProjectDescription
            };

            return workItem;
        }

        /// <summary>
        /// Overwrites every stored field, including ClientId, through the setters, so each field
        /// that actually changes raises its notice. CustomModuleName is not copied.
        /// WorkItemProperties ends up as the same list instance as other's, so a change through
        /// either item is seen by both.
        /// </summary>
        public void Copy(WorkItem other)
        {
            ClientId = other.ClientId;
            Id = other.Id;
            UserId = other.UserId;
            EntityId = other.EntityId;
            EntityTypeId = other.EntityTypeId;
            EnterpriseId = other.EnterpriseId;
            ProjectId = other.ProjectId;
            CompanyId = other.CompanyId;
            BusinessUnitId = other.BusinessUnitId;
            OrganizationId = other.OrganizationId;
            // Going through the setter also refreshes WorkflowItemState for listeners when the
            // status differs.
            WorkflowStatus = other.WorkflowStatus;
            DueDate = other.DueDate;
            Closed = other.Closed;
            CreatedDate = other.CreatedDate;
            UpdatedDate = other.UpdatedDate;
            ProjectCode = other.ProjectCode;
            ProjectDescription = other.ProjectDescription;
            WorkItemProperties = other.WorkItemProperties;
        }

        public override bool Equals(object obj)
        {
            return obj is WorkItem other && Equals(other);
        }

        /// <summary>
        /// Two items with the same Id are equal even if every other field differs. The other item
        /// must not be null, because other.Id is read directly.
        /// </summary>
        public bool Equals(WorkItem other)
        {
            return other.Id == Id;
        }

        /// <summary>
        /// Built from Id alone, to match Equals. An item stored in a hash set or dictionary must
        /// keep the same Id while it is there.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

    }
}
