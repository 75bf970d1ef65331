/*
 * Maps one row of the SQLite table DrawingRevision to a bindable object and builds it from a
 * DrawingRevisionDto. Each column property stores its value and calls OnPropertyChanged only when
 * the new value differs from the old one. MapFromDto fills a fresh instance from a DTO, and Copy
 * overwrites an existing instance from another one through the same setters. Equality needs both
 * Id and ClientId to match, while the hash uses Id alone. The DrawingVersions list is held in
 * memory beside the columns but is left out of the table mapping, MapFromDto and Copy.
 */
using Field.DTOs;
using Field.Strings;
using SQLite;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Field.Models.Drawings
{
    /// <summary>
    /// TableName repeats the Table attribute's string, so the two must change together.
    /// </summary>
    [Table("DrawingRevision")]
    public class DrawingRevision : ModelBase, IEquatable<DrawingRevision>
    {
        public const string TableName = "DrawingRevision";

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64? enterpriseId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64? businessUnitId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64? projectId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Int64 drawingId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? revisionNumber;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string reference;
        /// <summary>
        /// Issued and received times are non-nullable, so a newly constructed revision holds
        /// default(DateTimeOffset) for both until they are assigned.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTimeOffset issuedDateTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTimeOffset receivedDateTime;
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
        /// <summary>
        /// Unlike DrawingProjectSettings and DrawingSet, a revision stores its creator and creation
        /// time as non-nullable values, so they hold their type defaults until set.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Guid createdByGlobalUserId;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTimeOffset createdDateTime;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<DrawingVersion> drawingVersions;

        public long Id
        {
            get => id;

            set
            {
                if (id == value)
                    return;
                id = value;
                OnPropertyChanged(nameof(Id));
            }
        }


        public Int64? EnterpriseId
        {
            get => enterpriseId;

            set
            {
                if (Nullable.Equals<Int64>(enterpriseId, value))
                    return;
                enterpriseId = value;
                OnPropertyChanged(nameof(EnterpriseId));
            }
        }

        public Int64? BusinessUnitId
        {
            get => businessUnitId;

            set
            {
                if (Nullable.Equals<Int64>(businessUnitId, value))
                    return;
                businessUnitId = value;
                OnPropertyChanged(nameof(BusinessUnitId));
            }
        }

        public Int64? ProjectId
        {
            get => projectId;

            set
            {
                if (Nullable.Equals<Int64>(projectId, value))
                    return;
                projectId = value;
                OnPropertyChanged(nameof(ProjectId));
            }
        }

        public Int64 DrawingId
        {
            get => drawingId;

            set
            {
                if (drawingId == value)
                    return;
                drawingId = value;
                OnPropertyChanged(nameof(DrawingId));
            }
        }


        public int? RevisionNumber
        {
            get => revisionNumber;

            set
            {
                // Null and a number count as different, so clearing RevisionNumber from 3 to null
                // stores and notifies.
                if (Nullable.Equals<int>(revisionNumber, value))
                    return;
                revisionNumber = value;
                OnPropertyChanged(nameof(RevisionNumber));
            }
        }

        public string Reference
        {
            get => reference;

            set
            {
                // Case-insensitive like DrawingProjectSettings.Features: assigning "rev-a" over
                // "REV-A" is ignored, and the old casing is kept.
                if (string.Equals(reference, value, StringComparison.OrdinalIgnoreCase))
                    return;
                reference = value;
                OnPropertyChanged(nameof(Reference));
            }
        }


        public DateTimeOffset IssuedDateTime
        {
            get => issuedDateTime;

            set
            {
                // DateTimeOffset.Equals compares UTC instants. Re-assigning the same moment with a
                // different offset keeps the stored offset and raises nothing.
                if (DateTimeOffset.Equals(issuedDateTime, value))
                    return;
                issuedDateTime = value;
                OnPropertyChanged(nameof(IssuedDateTime));
            }
        }

        public DateTimeOffset ReceivedDateTime
        {
            get => receivedDateTime;

            set
            {
                if (DateTimeOffset.Equals(receivedDateTime, value))
                    return;
                receivedDateTime = value;
                OnPropertyChanged(nameof(ReceivedDateTime));
            }
        }


        public bool IsDeleted
        {
            get => isDeleted;

            set
            {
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


        public Guid CreatedByGlobalUserId
        {
            get => createdByGlobalUserId;

            set
            {
                if (createdByGlobalUserId == value)
                    return;
                createdByGlobalUserId = value;
                OnPropertyChanged(nameof(CreatedByGlobalUserId));
            }
        }

        public DateTimeOffset CreatedDateTime
        {
            get => createdDateTime;

            set
            {
                if (DateTimeOffset.Equals(createdDateTime, value))
                    return;
                createdDateTime = value;
                OnPropertyChanged(nameof(CreatedDateTime));
            }
        }

        /// <summary>
        /// The sqlite-net Ignore attribute keeps this property out of the DrawingRevision table, so
        /// the list is neither read from nor written to the row.
        /// </summary>
        [Ignore]
        public List<DrawingVersion> DrawingVersions
        {
            get => drawingVersions;

            set
            {
                // List<T> does not override Equals, so this is a reference check. Assigning the
                // same list instance does nothing, while a different list with identical items is
                // stored and notifies. The getter is compared rather than the field, and both
                // return the same reference.
                if (object.Equals(DrawingVersions, value))
                    return;
                drawingVersions = value;
                OnPropertyChanged(nameof(DrawingVersions));
            }
        }

        /// <summary>
        /// A null dto yields null rather than an exception. The object initializer runs each setter
        /// on a new instance, so a DTO value equal to the type's default, such as Id 0, is skipped
        /// without notification. ClientId comes from ModelBase.GetOrCreateClientId applied to
        /// dto.ExternalId, and DrawingVersions stays null.
        /// </summary>
        public static DrawingRevision MapFromDto(DrawingRevisionDto dto)
        {
            if (dto == null)
                return (DrawingRevision)null;
            return new DrawingRevision()
            {
                Id = dto.Id,
                EnterpriseId = dto.EnterpriseId,
                BusinessUnitId = dto.BusinessUnitId,
                ProjectId = dto.ProjectId,
                DrawingId = dto.DrawingId,
                RevisionNumber = dto.RevisionNumber,
                Reference = dto.Reference,
                IssuedDateTime = dto.IssuedDateTime,
                ReceivedDateTime = dto.ReceivedDateTime,
                IsDeleted = dto.IsDeleted,
                DeletedByGlobalUserId = dto.DeletedByGlobalUserId,
                DeletedDateTime = dto.DeletedDateTime,
                UpdatedByGlobalUserId = dto.UpdatedByGlobalUserId,
                UpdatedDateTime = dto.UpdatedDateTime,
                CreatedByGlobalUserId = dto.CreatedByGlobalUserId,
                CreatedDateTime = dto.CreatedDateTime,
                ClientId = ModelBase.GetOrCreateClientId(dto.ExternalId)
            };
        }

        /// <summary>
        /// Copies every mapped column plus ClientId through the setters, so only properties whose
        /// values differ fire OnPropertyChanged, and DrawingVersions keeps this instance's list.
        /// Each value follows its setter's equality rule, so a Reference differing only in case, or
        /// a time differing only in offset, is not copied.
        /// </summary>
        public void Copy(DrawingRevision drawingRevision)
        {
            this.Id = drawingRevision.Id;
            this.EnterpriseId = drawingRevision.EnterpriseId;
            this.BusinessUnitId = drawingRevision.BusinessUnitId;
            this.ProjectId = drawingRevision.ProjectId;
            this.DrawingId = drawingRevision.DrawingId;
            this.RevisionNumber = drawingRevision.RevisionNumber;
            this.Reference = drawingRevision.Reference;
            this.IssuedDateTime = drawingRevision.IssuedDateTime;
            this.ReceivedDateTime = drawingRevision.ReceivedDateTime;
            this.IsDeleted = drawingRevision.IsDeleted;
            this.DeletedByGlobalUserId = drawingRevision.DeletedByGlobalUserId;
            this.DeletedDateTime = drawingRevision.DeletedDateTime;
            this.UpdatedByGlobalUserId = drawingRevision.UpdatedByGlobalUserId;
            this.UpdatedDateTime = drawingRevision.UpdatedDateTime;
            this.CreatedByGlobalUserId = drawingRevision.CreatedByGlobalUserId;
            this.CreatedDateTime = drawingRevision.CreatedDateTime;
            this.ClientId = drawingRevision.ClientId;
        }

        /// <summary>
        /// Any object that is not a DrawingRevision, null included, is unequal; otherwise the typed
        /// Equals decides.
        /// </summary>
        public override bool Equals(object obj) => obj is DrawingRevision other && Equals(other);

        public bool Equals(DrawingRevision other)
        {
              // Both keys must match: two revisions that share Id 5 but have different ClientId
              // values are not equal.
              return this.Id == other.Id && this.ClientId == other.ClientId;
        }

        /// <summary>
        /// Hashes Id only. Equal revisions always share an Id, so equal objects get equal hashes,
        /// while revisions differing only by ClientId land in the same bucket.
        /// </summary>
        public override int GetHashCode() => this.Id.GetHashCode();

        /// <summary>
        /// With Id 5, DrawingId 12, RevisionNumber 3 and Reference "B" this gives "Id: 5, :
        /// Drawing: 12, Rev No. 3, Ref B". A null RevisionNumber or Reference formats as empty
        /// text.
        /// </summary>
        public override string ToString() => string.Format("Id: {0}, : Drawing: {1}, Rev No. {2}, Ref {3}", this.Id.ToString(), this.DrawingId.ToString(), this.RevisionNumber, this.Reference);
    }
}
