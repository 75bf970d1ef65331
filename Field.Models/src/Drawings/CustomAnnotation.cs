/*
 * Holds one drawing annotation record: its XFDF markup, the drawing version it belongs to, its
 * owning enterprise, business unit and project ids, the entity it links to, and who created,
 * updated or deleted it and when. Each property setter stores a value only when it differs from
 * the current one and then raises a change notification through the base class. MapFromDto and
 * MapToDto convert to and from CustomAnnotationDto, Copy overwrites an existing instance from
 * another, and Create builds a new instance from one. Two instances count as equal when both Id
 * and ClientId match.
 */
using Field.DTOs;
using Field.Strings;
using SQLite;
using System;

namespace Field.Models.Drawings
{
    /// <summary>
    /// Equality comes from the IEquatable implementation at the end of the class, which compares
    /// only Id and the inherited ClientId, so instances that differ in every other field still
    /// compare equal.
    /// </summary>
    public class CustomAnnotation : OfflineModelBase, IEquatable<CustomAnnotation>
    {
        /// <summary>
        /// Name under which this record's table is known, exposed as a constant so callers can
        /// refer to it without repeating the string.
        /// </summary>
        public const string TableName = "CustomAnnotation";

        #region Fields

        /// <summary>
        /// Backing fields, written in the shown code only through the matching property setters, so
        /// every change passes the equality check and raises a notification.
        /// </summary>
        private long _Id;
        private long _EnterpriseId;
        private long _BusinessUnitId;
        private long _ProjectId;
        private bool _IsDeleted;
        private Guid? _DeletedByUserId;
        private DateTimeOffset? _DeletedDateTime;
        private Guid? _UpdatedByUserId;
        private DateTimeOffset? _UpdatedDateTime;
        private Guid? _CreatedByUserId;
        private DateTimeOffset? _CreatedDateTime;
        private long _EntityId;
        /// <summary>
        /// Held as a plain int and passed unchanged between the model and the DTO in both mapping
        /// directions.
        /// </summary>
        private int _EntityType;
        private long _DrawingVersionId;
        /// <summary>
        /// Raw XFDF markup text for the annotation; it is compared as a string in its setter rather
        /// than with ==.
        /// </summary>
        private string _XFDF;
        private Guid? _ExternalMarkupId;
        private Guid? _AnnotationId;

        #endregion //Fields

        #region Properties

        public long Id
        {
            get => _Id;
            // Every setter in this class follows the same pattern: return early when the new value
            // equals the stored one, otherwise store it and raise OnPropertyChanged with the
            // matching name from PropertyNameData, so listeners hear only real changes.
            set {
                if (_Id == value)
                    return;

                _Id = value;
                OnPropertyChanged(PropertyNameData.Id);
            }
        }

        public long EnterpriseId
        {
            get => _EnterpriseId;
            set {
                if (_EnterpriseId == value)
                    return;

                _EnterpriseId = value;
                OnPropertyChanged(PropertyNameData.EnterpriseId);
            }
        }

        public long BusinessUnitId
        {
            get => _BusinessUnitId;
            set {
                if (_BusinessUnitId == value)
                    return;

                _BusinessUnitId = value;
                OnPropertyChanged(PropertyNameData.BusinessUnitId);
            }
        }

        public long ProjectId
        {
            get => _ProjectId;
            set {
                if (_ProjectId == value)
                    return;

                _ProjectId = value;
                OnPropertyChanged(PropertyNameData.ProjectId);
            }
        }

        public bool IsDeleted
        {
            get => _IsDeleted;
            set {
                if (_IsDeleted == value)
                    return;

                _IsDeleted = value;
                OnPropertyChanged(PropertyNameData.IsDeleted);
            }
        }

        public Guid? DeletedByUserId
        {
            get => _DeletedByUserId;
            set {
                if (_DeletedByUserId == value)
                    return;

                _DeletedByUserId = value;
                OnPropertyChanged(PropertyNameData.DeletedByUserId);
            }
        }

        public DateTimeOffset? DeletedDateTime
        {
            get => _DeletedDateTime;
            set {
                if (_DeletedDateTime == value)
                    return;

                _DeletedDateTime = value;
                OnPropertyChanged(PropertyNameData.DeletedDateTime);
            }
        }

        public Guid? UpdatedByUserId
        {
            get => _UpdatedByUserId;
            set {
                if (_UpdatedByUserId == value)
                    return;

                _UpdatedByUserId = value;
                OnPropertyChanged(PropertyNameData.UpdatedByUserId);
            }
        }

        public DateTimeOffset? UpdatedDateTime
        {
            get => _UpdatedDateTime;
            set {
                if (_UpdatedDateTime == value)
                    return;

                _UpdatedDateTime = value;
                OnPropertyChanged(PropertyNameData.UpdatedDateTime);
            }
        }

        public Guid? CreatedByUserId
        {
            get => _CreatedByUserId;
            set {
                if (_CreatedByUserId == value)
                    return;

                _CreatedByUserId = value;
                OnPropertyChanged(PropertyNameData.CreatedByUserId);
            }
        }

        public DateTimeOffset? CreatedDateTime
        {
            get => _CreatedDateTime;
            set {
                if (_CreatedDateTime == value)
                    return;

                _CreatedDateTime = value;
                OnPropertyChanged(PropertyNameData.CreatedDateTime);
            }
        }

        public long EntityId
        {
            get => _EntityId;
            set {
                if (_EntityId == value)
                    return;

                _EntityId = value;
                OnPropertyChanged(PropertyNameData.EntityId);
            }
        }

        public int EntityType
        {
            get => _EntityType;
            set {
                if (_EntityType == value)
                    return;

                _EntityType = value;
                OnPropertyChanged(PropertyNameData.EntityType);
            }
        }

        public long DrawingVersionId
        {
            get => _DrawingVersionId;
            set {
                if (_DrawingVersionId == value)
                    return;

                _DrawingVersionId = value;
                OnPropertyChanged(PropertyNameData.DrawingVersionId);
            }
        }

        public string XFDF
        {
            get => _XFDF;
            set {
                // The static string.Equals treats two nulls as equal and does an ordinal
                // comparison, so setting null over null, or the same text again, raises no
                // notification.
                if (string.Equals(_XFDF, value))
                    return;

                _XFDF = value;
                OnPropertyChanged(PropertyNameData.XFDF);
            }
        }

        public Guid? ExternalMarkupId
        {
            get => _ExternalMarkupId;
            set {
                if (_ExternalMarkupId == value)
                    return;

                _ExternalMarkupId = value;
                OnPropertyChanged(PropertyNameData.ExternalMarkupId);
            }
        }

        public Guid? AnnotationId
        {
            get => _AnnotationId;
            set {
                if (_AnnotationId == value)
                    return;

                _AnnotationId = value;
                OnPropertyChanged(PropertyNameData.AnnotationId);
            }
        }


        #endregion

        #region Methods

        /// <summary>
        /// Builds a new model from a DTO through the property setters; the DTO must not be null,
        /// because its members are read with no null check.
        /// </summary>
        public static CustomAnnotation MapFromDto(CustomAnnotationDto customAnnotation) =>
            new CustomAnnotation {
                Id = customAnnotation.Id,
                XFDF = customAnnotation.XFDF,
                EnterpriseId = customAnnotation.EnterpriseId,
                BusinessUnitId = customAnnotation.BusinessUnitId,
                ProjectId = customAnnotation.ProjectId,
                DrawingVersionId = customAnnotation.DrawingVersionId,
                ClientId = GetOrCreateClientId(customAnnotation.ClientId),
                ExternalMarkupId = customAnnotation.ExternalMarkupId,
                DeletedByUserId = customAnnotation.DeletedByGlobalUserId,
                DeletedDateTime = customAnnotation.DeletedDateTime,
                UpdatedByUserId = customAnnotation.UpdatedByGlobalUserId,
                UpdatedDateTime = customAnnotation.UpdatedDateTime,
                CreatedByUserId = customAnnotation.CreatedByGlobalUserId,
                CreatedDateTime = customAnnotation.CreatedDateTime,

                AnnotationId = customAnnotation.AnnotationId,
                EntityId = customAnnotation.EntityId,
                EntityType = customAnnotation.EntityType
            };

        /// <summary>
        /// Builds a DTO from a model for sending back out; it sets only the members listed here,
        /// and reads the model with no null check.
        /// </summary>
        public static CustomAnnotationDto MapToDto(CustomAnnotation customAnnotation) =>
                new CustomAnnotationDto {
                    Id = customAnnotation.Id,
                    XFDF = customAnnotation.XFDF,
                    BusinessUnitId = customAnnotation.BusinessUnitId,
                    DrawingVersionId = customAnnotation.DrawingVersionId,
                    ClientId = GetOrCreateClientId(customAnnotation.ClientId),
                    ExternalMarkupId = customAnnotation.ExternalMarkupId,
                    DeletedDateTime = customAnnotation.DeletedDateTime,
                    UpdatedDateTime = customAnnotation.UpdatedDateTime,
                    CreatedDateTime = customAnnotation.CreatedDateTime,

                    AnnotationId = customAnnotation.AnnotationId,
                    EntityId = customAnnotation.EntityId,
                    EntityType = customAnnotation.EntityType
                };

        /// <summary>
        /// Overwrites this instance's fields with those of another, in place, so existing
        /// references to this object see the new values.
        /// </summary>
        public void Copy(CustomAnnotation other)
        {
            // A null source leaves this instance unchanged instead of throwing.
            if (other is null)
                return;

            // Each assignment goes through the property setter, so a notification is raised only
            // for fields whose value actually differs; copying an identical instance raises none.
            Id = other.Id;
            XFDF = other.XFDF;
            EnterpriseId = other.EnterpriseId;
            BusinessUnitId = other.BusinessUnitId;
            ProjectId = other.ProjectId;
            DrawingVersionId = other.DrawingVersionId;
            ClientId = other.ClientId;
            ExternalMarkupId = other.ExternalMarkupId;
            DeletedByUserId = other.DeletedByUserId;
            DeletedDateTime = other.DeletedDateTime;
            UpdatedByUserId = other.UpdatedByUserId;
            UpdatedDateTime = other.UpdatedDateTime;
            CreatedByUserId = other.CreatedByUserId;
            CreatedDateTime = other.CreatedDateTime;

            AnnotationId = other.AnnotationId;
            EntityId = other.EntityId;
            EntityType = other.EntityType;
        }

        /// <summary>
        /// Returns a new, separate instance with the same field values as the given one, or null
        /// when given null.
        /// </summary>
        public static CustomAnnotation Create(CustomAnnotation other)
        {
            if (other is null)
                return null;

            var result = new CustomAnnotation {
                Id = other.Id,
                XFDF = other.XFDF,
                EnterpriseId = other.EnterpriseId,
                BusinessUnitId = other.BusinessUnitId,
                ProjectId = other.ProjectId,
                DrawingVersionId = other.DrawingVersionId,
                ClientId = other.ClientId,
                ExternalMarkupId = other.ExternalMarkupId,
                DeletedByUserId = other.DeletedByUserId,
                DeletedDateTime = other.DeletedDateTime,
                UpdatedByUserId = other.UpdatedByUserId,
                UpdatedDateTime = other.UpdatedDateTime,
                CreatedByUserId = other.CreatedByUserId,
                CreatedDateTime = other.CreatedDateTime,

                AnnotationId = other.AnnotationId,
                EntityId = other.EntityId,
                EntityType = other.EntityType
            };

            return result;
        }

        /// <summary>
        /// Any object that is not a CustomAnnotation, including null, compares unequal; otherwise
        /// the comparison goes to the typed Equals below.
        /// </summary>
        public override bool Equals(object obj) => obj is CustomAnnotation item ? this.Equals(item) : false;

        /// <summary>
        /// Matches on Id and ClientId together: two annotations with Id 5 and the same ClientId are
        /// equal even if their XFDF differs, while Id 5 with different ClientIds are not.
        /// </summary>
        public bool Equals(CustomAnnotation other) =>
            !(other is null) && this.Id == other.Id && this.ClientId == other.ClientId;

        public override int GetHashCode() => base.GetHashCode();

        #endregion //Methods
    }
}
