/*
 * Represents one drawing sheet as a row in a SQLite table and as a bindable object. Each property
 * setter stores a new value and raises a change notification, and does nothing when the value is
 * unchanged. MapFromDto builds an item from the service DTO. Copy overwrites an existing item
 * through the same setters. Equality is based on Id, ClientId and DrawingDisciplineId, while the
 * hash uses only Id, so equal items always hash alike.
 */
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Models.Enums;
using Field.Models.Interfaces;
using Field.Models.PullQueryParams;
using SQLite;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Field.Models.Drawings
{
    /// <summary>
    /// The table name is the class name taken through TableName, so renaming the class renames the
    /// table the rows are read from and written to.
    /// </summary>
    [Table(TableName)]
    public class DrawingItem : SyncModelBase, IEquatable<DrawingItem>, IProjectItemModel
    {
        public const string TableName = nameof(DrawingItem);
        /// <summary>
        /// Items are equal when Id, ClientId and DrawingDisciplineId all match; other is
        /// dereferenced without a check, so callers must pass a non-null item, as Equals(object)
        /// does after its type test.
        /// </summary>
        public bool Equals(DrawingItem other) => other.Id == Id && other.ClientId == ClientId && other.DrawingDisciplineId == DrawingDisciplineId;

        /// <summary>
        /// Backing fields are hidden from the debugger so that only the public properties appear
        /// when an item is inspected.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long idField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int enterpriseIdField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long businessUnitIdField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int projectIdField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int actionAuthorizationField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string sheetNameField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string sheetNumberField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string fileNameField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private DrawingStatus statusField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long? drawingDisciplineIdField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long? currentVersionIdField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long? currentRevisionIdField;

        /// <summary>
        /// Thumbnail and related-item count are SQLite columns filled from the DTO, unlike the
        /// grouping keys below, which are marked Ignore on their properties.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string thumbnailUrlField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int relatedItemsCountField;
        /// <summary>
        /// One declaration holds both grouping-key fields; equality checks on them use
        /// Object.Equals, so the GroupKey type's own Equals decides whether a change is raised.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private GroupKey drawingDisciplineKeyField, drawingAreaKeyField;

        /// <summary>
        /// These fields back the ignored current-revision and version details; MapFromDto never
        /// sets them, so they stay null until Copy or other code assigns them.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int? currentRevisionNumberField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string currentRevisionReferenceField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private int? currentVersionNumberField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private DateTimeOffset? issuedDateTimeField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Guid externalIdField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool isDeletedField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Guid? updatedByGlobalUserIdField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Guid? createdByGlobalUserIdField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Guid createdByContactIdField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private DateTimeOffset? createdDateTimeField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private Guid updatedByContactIdField;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private DateTimeOffset? updatedDateTimeField;
        /// <summary>
        /// Holds the revision list by reference; the setter compares references, so assigning a
        /// different list with the same contents still raises a change.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private List<DrawingRevision> drawingRevisionsField;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long? drawingAreaIdField;
        /// <summary>
        /// Each setter returns early on an equal value, so assigning the same Id raises no
        /// notification; this keeps repeated mapping or Copy calls from flooding listeners.
        /// </summary>
        public long Id { get => this.idField; set { if (idField == value) return; idField = value; this.RaisePropertyChanged(ModelProps.Id); } }
        public int EnterpriseId { get => this.enterpriseIdField; set { if (enterpriseIdField == value) return; enterpriseIdField = value; this.RaisePropertyChanged(ModelProps.EnterpriseId); } }
        public long BusinessUnitId { get => this.businessUnitIdField; set { if (businessUnitIdField == value) return; businessUnitIdField = value; this.RaisePropertyChanged(ModelProps.BusinessUnitId); } }
        public int ProjectId { get => this.projectIdField; set { if (projectIdField == value) return; projectIdField = value; this.RaisePropertyChanged(ModelProps.ProjectId); } }
        public int ActionAuthorization { get => this.actionAuthorizationField; set { if (actionAuthorizationField == value) return; actionAuthorizationField = value; this.RaisePropertyChanged(ModelProps.ActionAuthorization); } }
        /// <summary>
        /// SheetName comparison is ordinal, so "Plan" to "plan" counts as a change;
        /// RelatedRecordDisplay is raised first because its text is built from this value.
        /// </summary>
        public string SheetName { get => this.sheetNameField; set { if (String.Equals(this.sheetNameField, value, StringComparison.Ordinal)) return; sheetNameField = value; this.RaisePropertyChanged(ModelProps.RelatedRecordDisplay); this.RaisePropertyChanged(ModelProps.SheetName); } }
        /// <summary>
        /// Like SheetName, this raises RelatedRecordDisplay as well, since the sheet number is the
        /// middle part of that display text.
        /// </summary>
        public string SheetNumber { get => this.sheetNumberField; set { if (String.Equals(this.sheetNumberField, value, StringComparison.Ordinal)) return; sheetNumberField = value; this.RaisePropertyChanged(ModelProps.RelatedRecordDisplay); this.RaisePropertyChanged(ModelProps.SheetNumber); } }

        public string FileName { get => this.fileNameField; set { if (String.Equals(this.fileNameField, value, StringComparison.Ordinal)) return; fileNameField = value; this.RaisePropertyChanged(ModelProps.FileName); } }
        public DrawingStatus Status { get => this.statusField; set { if (statusField == value) return; statusField = value; this.RaisePropertyChanged(ModelProps.Status); } }
        public long? DrawingDisciplineId { get => this.drawingDisciplineIdField; set { if (drawingDisciplineIdField == value) return; drawingDisciplineIdField = value; this.RaisePropertyChanged(ModelProps.DrawingDisciplineId); } }
        public long? CurrentVersionId { get => this.currentVersionIdField; set { if (currentVersionIdField == value) return; currentVersionIdField = value; this.RaisePropertyChanged(ModelProps.CurrentVersionId); } }
        public long? CurrentRevisionId { get => this.currentRevisionIdField; set { if (currentRevisionIdField == value) return; currentRevisionIdField = value; this.RaisePropertyChanged(ModelProps.CurrentRevisionId); } }
        public string ThumbnailUrl { get => this.thumbnailUrlField; set { if (string.Equals(this.thumbnailUrlField, value, StringComparison.Ordinal)) return; thumbnailUrlField = value; this.RaisePropertyChanged(ModelProps.ThumbnailUrl); } }
        public int RelatedItemsCount { get => this.relatedItemsCountField; set { if (relatedItemsCountField == value) return; relatedItemsCountField = value; this.RaisePropertyChanged(ModelProps.RelatedItemsCount); } }

        /// <summary>
        /// Ignore keeps this key out of the SQLite table; it is only held in memory and carried
        /// across by Copy.
        /// </summary>
        [Ignore]
        public GroupKey DrawingDisciplineKey { get => this.drawingDisciplineKeyField; set { if (Object.Equals(this.drawingDisciplineKeyField, value)) return; drawingDisciplineKeyField = value; this.RaisePropertyChanged(ModelProps.DrawingDisciplineKey); } }
        /// <summary>
        /// The area label leads RelatedRecordDisplay, so a new key raises that property too; a key
        /// with the same Equals result raises nothing.
        /// </summary>
        [Ignore]
        public GroupKey DrawingAreaKey { get => this.drawingAreaKeyField; set { if (Object.Equals(this.drawingAreaKeyField, value)) return; drawingAreaKeyField = value; this.RaisePropertyChanged(ModelProps.RelatedRecordDisplay); this.RaisePropertyChanged(ModelProps.DrawingAreaKey); } }

        /// <summary>
        /// Nullable values are compared with object.Equals, so null to null is no change and null
        /// to 0 is a change.
        /// </summary>
        [Ignore]
        public int? CurrentRevisionNumber { get => this.currentRevisionNumberField; set { if (object.Equals(this.currentRevisionNumberField, value)) return; currentRevisionNumberField = value; this.RaisePropertyChanged(ModelProps.CurrentRevisionNumber); } }
        [Ignore]
        public string CurrentRevisionReference { get => this.currentRevisionReferenceField; set { if (string.Equals(this.currentRevisionReferenceField, value, StringComparison.Ordinal)) return; this.currentRevisionReferenceField = value; this.RaisePropertyChanged(ModelProps.CurrentRevisionReference); } }
        [Ignore]
        public int? CurrentVersionNumber { get => this.currentVersionNumberField; set { if (object.Equals(this.currentVersionNumberField, value)) return; this.currentVersionNumberField = value; this.RaisePropertyChanged(ModelProps.CurrentVersionNumber); } }
        [Ignore]
        public DateTimeOffset? IssuedDateTime { get => this.issuedDateTimeField; set { if (object.Equals(this.issuedDateTimeField, value)) return; this.issuedDateTimeField = value; this.RaisePropertyChanged(ModelProps.IssuedDateTime); } }
        /// <summary>
        /// ExternalId is not stored and neither MapFromDto nor Copy assigns it; MapFromDto passes
        /// the DTO's external id into ClientId instead.
        /// </summary>
        [Ignore]
        public System.Guid ExternalId { get => this.externalIdField; set { if (externalIdField.Equals(value)) return; externalIdField = value; this.RaisePropertyChanged(ModelProps.ExternalId); } }
        /// <summary>
        /// IsDeleted is a stored column, but neither MapFromDto nor Copy assigns it, so a copied or
        /// mapped item keeps its current flag.
        /// </summary>
        public bool IsDeleted { get => this.isDeletedField; set { if (this.isDeletedField == value) return; this.isDeletedField = value; this.RaisePropertyChanged(ModelProps.IsDeleted); } }
        public Guid? UpdatedByGlobalUserId { get => this.updatedByGlobalUserIdField; set { if (updatedByGlobalUserIdField == value) return; this.updatedByGlobalUserIdField = value; this.RaisePropertyChanged(ModelProps.UpdatedByGlobalUserId); } }
        public Guid? CreatedByGlobalUserId { get => this.createdByGlobalUserIdField; set { if (this.createdByGlobalUserIdField == value) return; this.createdByGlobalUserIdField = value; this.RaisePropertyChanged(ModelProps.CreatedByGlobalUserId); } }
        /// <summary>
        /// The contact ids are non-nullable Guids and, like IsDeleted, are left untouched by
        /// MapFromDto and Copy.
        /// </summary>
        public System.Guid CreatedByContactId { get => this.createdByContactIdField; set { if (this.createdByContactIdField.Equals(value)) return; this.createdByContactIdField = value; this.RaisePropertyChanged(ModelProps.CreatedByContactId); } }
        public DateTimeOffset? CreatedDateTime { get => this.createdDateTimeField; set { if (this.createdDateTimeField == value) return; this.createdDateTimeField = value; this.RaisePropertyChanged(ModelProps.CreatedDateTime); } }
        public System.Guid UpdatedByContactId { get => this.updatedByContactIdField; set { if (this.updatedByContactIdField.Equals(value)) return; this.updatedByContactIdField = value; this.RaisePropertyChanged(ModelProps.UpdatedByContactId); } }
        public DateTimeOffset? UpdatedDateTime { get => this.updatedDateTimeField; set { if (this.updatedDateTimeField == value) return; this.updatedDateTimeField = value; this.RaisePropertyChanged(ModelProps.UpdatedDateTime); } }
        /// <summary>
        /// Revisions are not a column, so each load from SQLite leaves this null until it is
        /// assigned in memory.
        /// </summary>
        [Ignore]
        public List<DrawingRevision> DrawingRevisions { get => this.drawingRevisionsField; set { if (object.Equals(this.drawingRevisionsField, value)) return; this.drawingRevisionsField = value; RaisePropertyChanged(ModelProps.DrawingRevisions); } }

        public long? DrawingAreaId { get => this.drawingAreaIdField; set { if (drawingAreaIdField == value) return; drawingAreaIdField = value; this.RaisePropertyChanged(ModelProps.DrawingAreaId); } }

        [PullQueryParams.IgnorePropertyFromSqlQueryReflection]
        [Ignore]
        public string RelatedRecordDisplay
        {
            // Joins the area label, the sheet number and the sheet name, skipping any part that is
            // null or whitespace; area "A1", number "101", name "Plan" gives "A1 101 - Plan", a
            // name alone gives "Plan", and a number alone gives "101 - ".
            get => this == null ? string.Empty :
                (!string.IsNullOrWhiteSpace(DrawingAreaKey?.Label) ? DrawingAreaKey.Label + " " : string.Empty)
                + (!string.IsNullOrWhiteSpace(SheetNumber) ? SheetNumber + " - " : string.Empty)
                + (!string.IsNullOrWhiteSpace(SheetName) ? SheetName : string.Empty);
        }

        /// <summary>
        /// Returns null for a null DTO; otherwise every value passes through the setters, so
        /// notifications fire during construction but have no listeners yet.
        /// </summary>
        public static DrawingItem MapFromDto(DrawingItemDto dto)
        {
            if (dto == null)
                return null;

            // EnterpriseId and ProjectId are narrowed to int by explicit casts; the status string
            // is parsed to the enum, and SyncStatus is set to OK for an item built from a DTO.
            return new DrawingItem
            {
                Id = dto.Id,
                ActionAuthorization = dto.ActionAuthorization,
                EnterpriseId = (int)dto.EnterpriseId,
                BusinessUnitId = dto.BusinessUnitId,
                ProjectId = (int)dto.ProjectId,
                SheetName = dto.SheetName,
                SheetNumber = dto.SheetNumber,
                FileName = dto.FileName,
                Status = ParseDrawingStatus(dto.Status),
                DrawingDisciplineId = dto.DrawingDisciplineId,
                CurrentVersionId = dto.CurrentVersionId,
                CurrentRevisionId = dto.CurrentRevisionId,
                UpdatedByGlobalUserId = dto.UpdatedByGlobalUserId,
                UpdatedDateTime = dto.UpdatedDateTime,
                CreatedByGlobalUserId = dto.CreatedByGlobalUserId,
                CreatedDateTime = dto.CreatedDateTime,
                ClientId = ModelBase.GetOrCreateClientId(dto.ExternalId),
                SyncStatus = SyncState.OK,
                DrawingAreaId = dto.DrawingAreaId,
                ThumbnailUrl = dto.ThumbnailUrl,
                RelatedItemsCount = dto.RelatedItemsCount
            };
        }

        /// <summary>
        /// Overwrites this item from another item, property by property, so that only values that
        /// differ raise notifications; IsDeleted, ExternalId, the contact ids and DrawingRevisions
        /// are left as they were, and a null argument fails on the first read.
        /// </summary>
        public void Copy(DrawingItem drawingItem)
        {
            this.Id = drawingItem.Id;
            this.ActionAuthorization = drawingItem.ActionAuthorization;
            this.EnterpriseId = drawingItem.EnterpriseId;
            this.BusinessUnitId = drawingItem.BusinessUnitId;
            this.ProjectId = drawingItem.ProjectId;
            this.SheetName = drawingItem.SheetName;
            this.SheetNumber = drawingItem.SheetNumber;
            this.FileName = drawingItem.FileName;
            this.Status = drawingItem.Status;
            this.DrawingDisciplineId = drawingItem.DrawingDisciplineId;
            // The ignored keys and revision details are copied here even though MapFromDto never
            // fills them, so Copy is how they move between instances.
            this.DrawingDisciplineKey = drawingItem.DrawingDisciplineKey;
            this.CurrentVersionId = drawingItem.CurrentVersionId;
            this.CurrentVersionNumber = drawingItem.CurrentVersionNumber;
            this.CurrentRevisionId = drawingItem.CurrentRevisionId;
            this.CurrentRevisionReference = drawingItem.CurrentRevisionReference;
            this.IssuedDateTime = drawingItem.IssuedDateTime;
            this.CurrentRevisionNumber = drawingItem.CurrentRevisionNumber;
            this.UpdatedByGlobalUserId = drawingItem.UpdatedByGlobalUserId;
            this.UpdatedDateTime = drawingItem.UpdatedDateTime;
            this.CreatedByGlobalUserId = drawingItem.CreatedByGlobalUserId;
            this.CreatedDateTime = drawingItem.CreatedDateTime;
            // ClientId and SyncStatus are copied too, so the target takes on the source's identity
            // for Equals and the source's sync state.
            this.ClientId = drawingItem.ClientId;
            this.SyncStatus = drawingItem.SyncStatus;
            this.DrawingAreaId = drawingItem.DrawingAreaId;
            this.DrawingAreaKey = drawingItem.DrawingAreaKey;
            this.ThumbnailUrl = drawingItem.ThumbnailUrl;
            this.RelatedItemsCount = drawingItem.RelatedItemsCount;
        }

        /// <summary>
        /// Enum.TryParse matches member names case-sensitively and also accepts numeric strings, so
        /// "3" parses even when no member has that value; null or any unmatched text gives the
        /// enum's zero value.
        /// </summary>
        static DrawingStatus ParseDrawingStatus(string status)
        {
            if (Enum.TryParse(status, out DrawingStatus parsedStatus))
                return parsedStatus;

            return default(DrawingStatus);
        }

        /// <summary>
        /// The as-cast turns null and objects of other types into null, which returns false before
        /// the typed Equals is reached.
        /// </summary>
        public override bool Equals(object obj)
        {
            DrawingItem item = obj as DrawingItem;
            return item != null &&
                   Equals(item);
        }

        /// <summary>
        /// Hashing only Id is consistent with Equals, because items that are equal always share an
        /// Id; items differing only in ClientId fall into the same bucket.
        /// </summary>
        public override int GetHashCode() => this.Id.GetHashCode();

        /// <summary>
        /// Shows Id, FileName and ClientId, which together are usually enough to tell apart an item
        /// in logs or the debugger.
        /// </summary>
        public override string ToString() => $"Id: {Id}, Name: {FileName}, Client Id: {ClientId}";
    }
}
