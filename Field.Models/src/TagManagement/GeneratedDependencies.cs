/*
 * Defines two SQLite-mapped models, Tag and Relationship, that inherit SyncModelBase and each keep
 * their column values in private backing fields. Every property setter returns early when the new
 * value equals the stored one, and otherwise stores it and calls the inherited OnPropertyChanged
 * with the property's name. No state is shared between the two classes, and no call order is
 * needed: instances are plain mutable objects. The two types define equality differently. Tag
 * matches on ClientId and Name only, while Relationship matches on its identifiers, scope ids and
 * entity types.
 */
using System;
using SQLite;

namespace Field.Models.TagManagement
{
    /// <summary>
    /// The Table attribute binds this class to the SQLite table named "Tag", so each mapped public
    /// property below becomes a column of that table.
    /// </summary>
    [SQLite.Table("Tag")]
    public class Tag : Field.Models.SyncModelBase, System.IEquatable<Field.Models.TagManagement.Tag>, Field.Models.Interfaces.IProjectItemModel, Field.Models.Interfaces.IAuditedModel
    {
        /// <summary>
        /// Holds the same text as the Table attribute above, so if the table is renamed both must
        /// change together.
        /// </summary>
        public const string TableName = "Tag";

        /// <summary>
        /// Every backing field is hidden from the debugger, so watch windows show the public
        /// properties rather than listing each value twice.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private long _id;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private string _name;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private int _actionAuthorization;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private int _enterpriseId;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private long _businessUnitId;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private int _projectId;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private long _parentId;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private bool _isDeleted;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private System.Nullable<System.Guid> _deletedByGlobalUserId;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private System.Nullable<System.DateTimeOffset> _deletedDateTime;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private System.Nullable<System.Guid> _updatedByGlobalUserId;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private System.Nullable<System.DateTimeOffset> _updatedDateTime;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private System.Nullable<System.Guid> _createdByGlobalUserId;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private System.Nullable<System.DateTimeOffset> _createdDateTime;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private bool _isSelected;

        /// <summary>
        /// The early return means assigning the current value raises no notification. For example,
        /// if Id is 5, setting it to 5 again is a no-op, while setting it to 6 stores 6 and raises
        /// one change for "Id".
        /// </summary>
        public long Id { get => _id; set { if (_id == value) return; _id = value; OnPropertyChanged(nameof(Id)); } }

        /// <summary>
        /// The comparison is ordinal, so "tag" and "Tag" count as different and raise a change.
        /// Assigning null over null returns early.
        /// </summary>
        public string Name { get => _name; set { if (string.Equals(_name, value, System.StringComparison.Ordinal)) return; _name = value; OnPropertyChanged(nameof(Name)); } }

        public int ActionAuthorization { get => _actionAuthorization; set { if (_actionAuthorization == value) return; _actionAuthorization = value; OnPropertyChanged(nameof(ActionAuthorization)); } }

        public int EnterpriseId { get => _enterpriseId; set { if (_enterpriseId == value) return; _enterpriseId = value; OnPropertyChanged(nameof(EnterpriseId)); } }

        public long BusinessUnitId { get => _businessUnitId; set { if (_businessUnitId == value) return; _businessUnitId = value; OnPropertyChanged(nameof(BusinessUnitId)); } }

        public int ProjectId { get => _projectId; set { if (_projectId == value) return; _projectId = value; OnPropertyChanged(nameof(ProjectId)); } }

        public long ParentId { get => _parentId; set { if (_parentId == value) return; _parentId = value; OnPropertyChanged(nameof(ParentId)); } }

        public bool IsDeleted { get => _isDeleted; set { if (_isDeleted == value) return; _isDeleted = value; OnPropertyChanged(nameof(IsDeleted)); } }

        /// <summary>
        /// Nullable.Equals treats two nulls as equal and a null versus a value as unequal. The
        /// comparison reads the property getter, which simply returns the backing field, so it sees
        /// the current stored value.
        /// </summary>
        public System.Nullable<System.Guid> DeletedByGlobalUserId { get => _deletedByGlobalUserId; set { if (System.Nullable.Equals<System.Guid>(DeletedByGlobalUserId, value)) return; _deletedByGlobalUserId = value; OnPropertyChanged(nameof(DeletedByGlobalUserId)); } }

        public System.Nullable<System.DateTimeOffset> DeletedDateTime { get => _deletedDateTime; set { if (System.Nullable.Equals<System.DateTimeOffset>(DeletedDateTime, value)) return; _deletedDateTime = value; OnPropertyChanged(nameof(DeletedDateTime)); } }

        public System.Nullable<System.Guid> UpdatedByGlobalUserId { get => _updatedByGlobalUserId; set { if (System.Nullable.Equals<System.Guid>(UpdatedByGlobalUserId, value)) return; _updatedByGlobalUserId = value; OnPropertyChanged(nameof(UpdatedByGlobalUserId)); } }

        public System.Nullable<System.DateTimeOffset> UpdatedDateTime { get => _updatedDateTime; set { if (System.Nullable.Equals<System.DateTimeOffset>(UpdatedDateTime, value)) return; _updatedDateTime = value; OnPropertyChanged(nameof(UpdatedDateTime)); } }

        public System.Nullable<System.Guid> CreatedByGlobalUserId { get => _createdByGlobalUserId; set { if (System.Nullable.Equals<System.Guid>(CreatedByGlobalUserId, value)) return; _createdByGlobalUserId = value; OnPropertyChanged(nameof(CreatedByGlobalUserId)); } }

        public System.Nullable<System.DateTimeOffset> CreatedDateTime { get => _createdDateTime; set { if (System.Nullable.Equals<System.DateTimeOffset>(CreatedDateTime, value)) return; _createdDateTime = value; OnPropertyChanged(nameof(CreatedDateTime)); } }

        /// <summary>
        /// The Ignore attribute leaves IsSelected out of the table's columns, so selection lives
        /// only in memory and is not saved. Changes to it still go through OnPropertyChanged like
        /// the mapped properties.
        /// </summary>
        [SQLite.Ignore]
        public bool IsSelected { get => _isSelected; set { if (_isSelected == value) return; _isSelected = value; OnPropertyChanged(nameof(IsSelected)); } }

        /// <summary>
        /// Two tags are equal when the inherited ClientId matches and the names match exactly,
        /// because string == is ordinal and case-sensitive. Id and the audit fields are not
        /// compared, so two instances with Ids 3 and 0 but the same ClientId and Name compare
        /// equal. A null argument yields false.
        /// </summary>
        public bool Equals(Tag other) => other != null && ClientId == other.ClientId && Name == other.Name;
    }
}

namespace Field.Models.RelationshipManagement
{
    /// <summary>
    /// The Table attribute binds this class to the SQLite table named "Relationship".
    /// </summary>
    [SQLite.Table("Relationship")]
    public class Relationship : Field.Models.SyncModelBase, System.IEquatable<Field.Models.RelationshipManagement.Relationship>, Field.Models.Interfaces.IProjectItemModel, Field.Models.Interfaces.IAuditedModel
    {
        public const string TableName = "Relationship";

        /// <summary>
        /// Backing fields follow the same pattern as Tag's and are hidden from the debugger. Unlike
        /// Tag, there is no unmapped property here, so every public property below is a column.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private long _id;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private int _enterpriseId;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private long _businessUnitId;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private int _projectId;
        /// <summary>
        /// Each end of the link is held twice: as a long id here and _relatedEntityId, and as a
        /// Guid in _entityClientId and _relatedEntityClientId. The EntityType fields record what
        /// kind of item each end is.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private long _entityId;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private System.Guid _entityClientId;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private long _relatedEntityId;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private System.Guid _relatedEntityClientId;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private Field.DTOs.Enums.EntityType _entityType;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private Field.DTOs.Enums.EntityType _relatedEntityType;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private System.Nullable<System.DateTimeOffset> _updatedDateTime;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private System.Nullable<System.Guid> _updatedByGlobalUserId;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private System.Nullable<System.DateTimeOffset> _deletedDateTime;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private System.Nullable<System.Guid> _deletedByGlobalUserId;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private System.Nullable<System.Guid> _createdByGlobalUserId;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private bool _isDeleted;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private System.Nullable<System.DateTimeOffset> _createdDateTime;

        public long Id { get => _id; set { if (_id == value) return; _id = value; OnPropertyChanged(nameof(Id)); } }

        public int EnterpriseId { get => _enterpriseId; set { if (_enterpriseId == value) return; _enterpriseId = value; OnPropertyChanged(nameof(EnterpriseId)); } }

        public long BusinessUnitId { get => _businessUnitId; set { if (_businessUnitId == value) return; _businessUnitId = value; OnPropertyChanged(nameof(BusinessUnitId)); } }

        public int ProjectId { get => _projectId; set { if (_projectId == value) return; _projectId = value; OnPropertyChanged(nameof(ProjectId)); } }

        public long EntityId { get => _entityId; set { if (_entityId == value) return; _entityId = value; OnPropertyChanged(nameof(EntityId)); } }

        /// <summary>
        /// Guid values are compared with ==, which compares their full value, so only a genuinely
        /// different Guid raises a change.
        /// </summary>
        public System.Guid EntityClientId { get => _entityClientId; set { if (_entityClientId == value) return; _entityClientId = value; OnPropertyChanged(nameof(EntityClientId)); } }

        public long RelatedEntityId { get => _relatedEntityId; set { if (_relatedEntityId == value) return; _relatedEntityId = value; OnPropertyChanged(nameof(RelatedEntityId)); } }

        public System.Guid RelatedEntityClientId { get => _relatedEntityClientId; set { if (_relatedEntityClientId == value) return; _relatedEntityClientId = value; OnPropertyChanged(nameof(RelatedEntityClientId)); } }

        /// <summary>
        /// Enum values compare by their underlying number, so reassigning the same EntityType
        /// raises nothing.
        /// </summary>
        public Field.DTOs.Enums.EntityType EntityType { get => _entityType; set { if (_entityType == value) return; _entityType = value; OnPropertyChanged(nameof(EntityType)); } }

        public Field.DTOs.Enums.EntityType RelatedEntityType { get => _relatedEntityType; set { if (_relatedEntityType == value) return; _relatedEntityType = value; OnPropertyChanged(nameof(RelatedEntityType)); } }

        /// <summary>
        /// Uses the same nullable comparison as Tag: null to null is a no-op, and null to a value
        /// raises a change for "UpdatedDateTime".
        /// </summary>
        public System.Nullable<System.DateTimeOffset> UpdatedDateTime { get => _updatedDateTime; set { if (System.Nullable.Equals<System.DateTimeOffset>(UpdatedDateTime, value)) return; _updatedDateTime = value; OnPropertyChanged(nameof(UpdatedDateTime)); } }

        public System.Nullable<System.Guid> UpdatedByGlobalUserId { get => _updatedByGlobalUserId; set { if (System.Nullable.Equals<System.Guid>(UpdatedByGlobalUserId, value)) return; _updatedByGlobalUserId = value; OnPropertyChanged(nameof(UpdatedByGlobalUserId)); } }

        public System.Nullable<System.DateTimeOffset> DeletedDateTime { get => _deletedDateTime; set { if (System.Nullable.Equals<System.DateTimeOffset>(DeletedDateTime, value)) return; _deletedDateTime = value; OnPropertyChanged(nameof(DeletedDateTime)); } }

        public System.Nullable<System.Guid> DeletedByGlobalUserId { get => _deletedByGlobalUserId; set { if (System.Nullable.Equals<System.Guid>(DeletedByGlobalUserId, value)) return; _deletedByGlobalUserId = value; OnPropertyChanged(nameof(DeletedByGlobalUserId)); } }

        public System.Nullable<System.Guid> CreatedByGlobalUserId { get => _createdByGlobalUserId; set { if (System.Nullable.Equals<System.Guid>(CreatedByGlobalUserId, value)) return; _createdByGlobalUserId = value; OnPropertyChanged(nameof(CreatedByGlobalUserId)); } }

        /// <summary>
        /// IsDeleted is stored and notified like any other column, but Equals below ignores it.
        /// </summary>
        public bool IsDeleted { get => _isDeleted; set { if (_isDeleted == value) return; _isDeleted = value; OnPropertyChanged(nameof(IsDeleted)); } }

        public System.Nullable<System.DateTimeOffset> CreatedDateTime { get => _createdDateTime; set { if (System.Nullable.Equals<System.DateTimeOffset>(CreatedDateTime, value)) return; _createdDateTime = value; OnPropertyChanged(nameof(CreatedDateTime)); } }

        /// <summary>
        /// Equality requires matching Id, EnterpriseId, BusinessUnitId, ProjectId, the inherited
        /// ClientId, both entity ids and both entity types. EntityClientId, RelatedEntityClientId,
        /// IsDeleted and all audit fields are not compared, so two instances that differ only in
        /// DeletedDateTime or in a client Guid are equal. The sides are ordered: swapping entity
        /// and related values (EntityId 1 and RelatedEntityId 2 against 2 and 1) makes the two
        /// unequal. A null argument yields false.
        /// </summary>
        public bool Equals(Relationship other) => other != null && Id == other.Id && EnterpriseId == other.EnterpriseId && BusinessUnitId == other.BusinessUnitId && ProjectId == other.ProjectId && ClientId == other.ClientId && EntityId == other.EntityId && RelatedEntityId == other.RelatedEntityId && EntityType == other.EntityType && RelatedEntityType == other.RelatedEntityType;
    }
}
