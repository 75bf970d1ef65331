/*
 * Defines two data models for items attached to one element of a form instance: a stored file
 * (FormElementAttachment) and a user comment (FormElementComment). Both derive from
 * OfflineModelBase and implement IProjectItemModel. Both carry enterprise, business unit and
 * project ids and expose a TableName constant. Every property uses the same pattern: a private
 * backing field whose setter writes the value and calls RaisePropertyChanged with the property's
 * name, but only when the new value differs. Each type defines its own typed equality and a hash
 * built only from fields that every equal pair shares.
 */
using System;
using System.Collections.Generic;
using Field.Models.Interfaces;

namespace Field.Models
{
    /// <summary>
    /// A file attached to one form element. It records the form instance and element it belongs to,
    /// where its content is kept (StorageId, FilePath, SAS), its name, type and size, and who
    /// created it. Typed equality uses StorageId plus the instance and element pair, so the same
    /// StorageId under two different elements counts as two attachments.
    /// </summary>
    public class FormElementAttachment : OfflineModelBase, IEquatable<FormElementAttachment>, IProjectItemModel
    {
        /// <summary>
        /// Being const, it is read through the type name, FormElementAttachment.TableName, with no
        /// instance needed.
        /// </summary>
        public const string TableName = "FormElementAttachment";

        private Guid formInstanceId;
        public Guid FormInstanceId
        {
            get { return formInstanceId; }
            set
            {
                // Because of this guard, assigning the current value again raises no notification.
                // Every setter below repeats the guard for its own field.
                if (formInstanceId != value)
                {
                    formInstanceId = value;
                    RaisePropertyChanged(nameof(FormInstanceId));
                }
            }
        }

        private string formElementId;
        public string FormElementId
        {
            get { return formElementId; }
            set
            {
                // String != compares ordinally, so a change in letter case counts as a change, and
                // so does null to empty string.
                if (formElementId != value)
                {
                    formElementId = value;
                    RaisePropertyChanged(nameof(FormElementId));
                }
            }
        }

        private Guid storageId;
        public Guid StorageId
        {
            get { return storageId; }
            set
            {
                if (storageId != value)
                {
                    storageId = value;
                    RaisePropertyChanged(nameof(StorageId));
                }
            }
        }

        private string fileName;
        public string FileName
        {
            get { return fileName; }
            set
            {
                if (fileName != value)
                {
                    fileName = value;
                    RaisePropertyChanged(nameof(FileName));
                }
            }
        }

        private string contentType;
        public string ContentType
        {
            get { return contentType; }
            set
            {
                if (contentType != value)
                {
                    contentType = value;
                    RaisePropertyChanged(nameof(ContentType));
                }
            }
        }

        private string sAS;
        public string SAS
        {
            get { return sAS; }
            set
            {
                if (sAS != value)
                {
                    sAS = value;
                    RaisePropertyChanged(nameof(SAS));
                }
            }
        }

        /// <summary>
        /// Size is a long, so values above int's limit of 2,147,483,647 fit.
        /// </summary>
        private long size;
        public long Size
        {
            get { return size; }
            set
            {
                if (size != value)
                {
                    size = value;
                    RaisePropertyChanged(nameof(Size));
                }
            }
        }

        private string filePath;
        public string FilePath
        {
            get { return filePath; }
            set
            {
                if (filePath != value)
                {
                    filePath = value;
                    RaisePropertyChanged(nameof(FilePath));
                }
            }
        }

        private int enterpriseId;
        public int EnterpriseId
        {
            get { return enterpriseId; }
            set
            {
                if (enterpriseId != value)
                {
                    enterpriseId = value;
                    RaisePropertyChanged(nameof(EnterpriseId));
                }
            }
        }

        private long businessUnitId;
        public long BusinessUnitId
        {
            get { return businessUnitId; }
            set
            {
                if (businessUnitId != value)
                {
                    businessUnitId = value;
                    RaisePropertyChanged(nameof(BusinessUnitId));
                }
            }
        }

        private int projectId;
        public int ProjectId
        {
            get { return projectId; }
            set
            {
                if (projectId != value)
                {
                    projectId = value;
                    RaisePropertyChanged(nameof(ProjectId));
                }
            }
        }

        private Guid createdByUserId;
        public Guid CreatedByUserId
        {
            get { return createdByUserId; }
            set
            {
                if (createdByUserId != value)
                {
                    createdByUserId = value;
                    RaisePropertyChanged(nameof(CreatedByUserId));
                }
            }
        }

        private bool canDelete;
        public bool CanDelete
        {
            get { return canDelete; }
            set
            {
                if (canDelete != value)
                {
                    canDelete = value;
                    RaisePropertyChanged(nameof(CanDelete));
                }
            }
        }

        /// <summary>
        /// Only the three identity fields are compared. FileName, Size, FilePath, SAS, CanDelete
        /// and the other ids are ignored, so two instances with different names or paths are equal
        /// when StorageId, FormElementId and FormInstanceId all match.
        /// </summary>
        public bool Equals(FormElementAttachment other)
        {
            return StorageId == other.StorageId &&
                    FormElementId == other.FormElementId &&
                    FormInstanceId == other.FormInstanceId;
        }

        /// <summary>
        /// This overload returns base.Equals and does not route to the typed Equals above. Generic
        /// comparers such as EqualityComparer&lt;FormElementAttachment&gt;.Default pick the typed
        /// one because the class implements IEquatable.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// The hash mixes StorageId, FormInstanceId and FormElementId, the fields the typed Equals
        /// compares. Each step multiplies the running value and then adds the next hash, so
        /// changing the order of the fields changes the result. EqualityComparer returns a hash
        /// for a null FormElementId instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            // If StorageId, FormInstanceId or FormElementId changes after the item is added to a
            // hashed set or used as a dictionary key, its hash changes and lookups will no longer
            // find it.
            var hashCode = -1813442848;
            hashCode = hashCode * -1521134295 + StorageId.GetHashCode();
            hashCode = hashCode * -1521134295 + FormInstanceId.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FormElementId);
            return hashCode;
        }
    }

    /// <summary>
    /// A user comment on a form element. It holds the author (UserId, FirstName, LastName), the
    /// text (Value), a timestamp (Date), and an Id and Version alongside the form, element and
    /// project ids. Equality here is looser than for attachments: it accepts a match on either Id
    /// or ClientId, which is inherited and not declared in this class, within the same instance and
    /// element.
    /// </summary>
    public class FormElementComment : OfflineModelBase, IEquatable<FormElementComment>, IProjectItemModel
    {
        public const string TableName = "FormElementComment";

        private Guid userId;
        public Guid UserId
        {
            get { return userId; }
            set
            {
                if (userId != value)
                {
                    userId = value;
                    RaisePropertyChanged(nameof(UserId));
                }
            }
        }

        private string firstName;
        public string FirstName
        {
            get { return firstName; }
            set
            {
                if (firstName != value)
                {
                    firstName = value;
                    RaisePropertyChanged(nameof(FirstName));
                }
            }
        }

        private string lastName;
        public string LastName
        {
            get { return lastName; }
            set
            {
                if (lastName != value)
                {
                    lastName = value;
                    RaisePropertyChanged(nameof(LastName));
                }
            }
        }

        private string value;
        public string Value
        {
            get { return value; }
            set
            {
                // Inside the setter, the implicit parameter value hides the field of the same
                // name, so this.value is needed to name the field. Without this., the test would
                // compare the parameter with itself and the field would never be written.
                if (this.value != value)
                {
                    this.value = value;
                    RaisePropertyChanged(nameof(Value));
                }
            }
        }

        private DateTimeOffset date;
        public DateTimeOffset Date
        {
            get { return date; }
            set
            {
                // DateTimeOffset == compares instants, not offsets. Setting 10:00+02:00 over a
                // stored 08:00+00:00 is therefore no change: no notification is raised and the old
                // offset is kept.
                if (date != value)
                {
                    date = value;
                    RaisePropertyChanged(nameof(Date));
                }
            }
        }

        private string id;
        public string Id
        {
            get { return id; }
            set
            {
                if (id != value)
                {
                    id = value;
                    RaisePropertyChanged(nameof(Id));
                }
            }
        }

        private int version;
        public int Version
        {
            get { return version; }
            set
            {
                if (version != value)
                {
                    version = value;
                    RaisePropertyChanged(nameof(Version));
                }
            }
        }

        private bool canDelete;
        public bool CanDelete
        {
            get { return canDelete; }
            set
            {
                if (canDelete != value)
                {
                    canDelete = value;
                    RaisePropertyChanged(nameof(CanDelete));
                }
            }
        }

        private int enterpriseId;
        public int EnterpriseId
        {
            get { return enterpriseId; }
            set
            {
                if (enterpriseId != value)
                {
                    enterpriseId = value;
                    RaisePropertyChanged(nameof(EnterpriseId));
                }
            }
        }

        private long businessUnitId;
        public long BusinessUnitId
        {
            get { return businessUnitId; }
            set
            {
                if (businessUnitId != value)
                {
                    businessUnitId = value;
                    RaisePropertyChanged(nameof(BusinessUnitId));
                }
            }
        }

        private int projectId;
        public int ProjectId
        {
            get { return projectId; }
            set
            {
                if (projectId != value)
                {
                    projectId = value;
                    RaisePropertyChanged(nameof(ProjectId));
                }
            }
        }

        private Guid formInstanceId;
        public Guid FormInstanceId
        {
            get { return formInstanceId; }
            set
            {
                if (formInstanceId != value)
                {
                    formInstanceId = value;
                    RaisePropertyChanged(nameof(FormInstanceId));
                }
            }
        }

        private string formElementId;
        public string FormElementId
        {
            get { return formElementId; }
            set
            {
                if (formElementId != value)
                {
                    formElementId = value;
                    RaisePropertyChanged(nameof(FormElementId));
                }
            }
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, this reads as (Id is non-empty and equal) or
        /// ClientId equal, and in both cases FormInstanceId and FormElementId must also match.
        /// An empty or null Id skips the Id test and falls through to ClientId.
        /// </summary>
        public bool Equals(FormElementComment other)
        {
            // Worked cases. this.Id "5", other.Id "9", same ClientId: the Id test fails but the
            // ClientId test passes, so the pair is equal when both form ids match. Both Ids "5"
            // with different ClientIds: equal. this.Id "5", other.Id "": the Id test fails and the
            // result rests on ClientId. Only this.Id is checked for emptiness, not other.Id.
            return (!(String.IsNullOrEmpty(Id)) && Id == other.Id || ClientId == other.ClientId) && FormInstanceId == other.FormInstanceId && FormElementId == other.FormElementId;
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// FormInstanceId and then FormElementId, the fields every pair that Equals matches shares
        /// (they may differ in Id or ClientId); a null FormElementId is hashed without throwing.
        /// </summary>
        public override int GetHashCode()
        {
            // All comments on the same element of one form instance get the same hash. A hashed
            // set holding many of them puts them in one bucket and tells them apart only through
            // Equals. Changing FormInstanceId or FormElementId while the item is stored moves its
            // hash.
            var hashCode = -1813442848;
            hashCode = hashCode * -1521134295 + FormInstanceId.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FormElementId);
            return hashCode;
        }
    }
}
