namespace Field.Models
{
	using System;
	using System.Collections.Generic;
	using SQLite;
	using Field.DTOs;
	using Field.Models.Interfaces;
	using DralaRix.Forms.Models.Interfaces;
	using Newtonsoft.Json;

	/// <summary>
	/// Attachment row for a project item. Server ids are kept as strings, and a server value of
	/// zero means "none" and is stored as null.
	/// </summary>
	[Table(TableName)]
	public class Attachment : OfflineModelBase, IEquatable<Attachment>, IProjectItemModel, IAttachment
	{
		public const string TableName = "Attachment";
		private string _id;
		/// <summary>
		/// Gets or sets the id.
		/// </summary>
		public string Id
		{
			get
			{
				return _id;
			}
			set
			{

				if (!string.Equals(_id, value, StringComparison.Ordinal))
				{
					// MapFromDto turns a numeric zero id into "0"; storing null instead keeps an
					// unsaved attachment from carrying a zero id. Setting "0" when the field is
					// already null still raises a change notice, because the comparison runs
					// before the substitution.
					if (value != "0")
					{
						_id = value;
					}
					else
					{
						_id = null;
					}

					OnPropertyChanged();
				}
			}
		}

		private string _attachmentId;
		/// <summary>Gets or sets the unique attachment identifier.</summary>
		public string AttachmentId
		{
			get
			{
				return _attachmentId;
			}
			set
			{

				if (!string.Equals(_attachmentId, value, StringComparison.Ordinal))
				{
					// Same rule as Id: "0" is stored as null.
					if (value != "0")
					{
						_attachmentId = value;
					}
					else
					{
						_attachmentId = null;
					}

					OnPropertyChanged();
				}
			}
		}


		private string _entityId;
		/// <summary>
		/// Gets or sets the ID of the primary entity being referred to.
		/// </summary>
		/// <value>The entity identifier.</value>
		public string EntityId
		{
			get
			{
				return _entityId;
			}
			set
			{

				if (!string.Equals(_entityId, value, StringComparison.Ordinal))
				{
					// Same rule as Id: "0" is stored as null, while an empty string is kept as it
					// is.
					if (value != "0")
					{
						_entityId = value;
					}
					else
					{
						_entityId = null;
					}

					OnPropertyChanged();
				}
			}
		}

		int _enterpriseId;
		/// <summary>Gets or sets the enterprise id.</summary>
		/// <value>The enterprise id.</value>
		public int EnterpriseId
		{
			get => _enterpriseId;
			set
			{
				if (_enterpriseId != value)
				{
					_enterpriseId = value;

					OnPropertyChanged();
				}
			}
		}

		int _projectId;
		/// <summary>Gets or sets the project identifier.</summary>
		/// <value>The project identifier.</value>
		public int ProjectId
		{
			get => _projectId;
			set
			{
				if (_projectId != value)
				{
					_projectId = value;

					OnPropertyChanged();
				}
			}
		}


		long _busUnitId;
		/// <summary>Gets or sets the business unit identifier.</summary>
		/// <value>The business unit identifier.</value>
		public long BusinessUnitId
		{
			get => _busUnitId;
			set
			{
				if (_busUnitId != value)
				{
					_busUnitId = value;

					OnPropertyChanged();
				}
			}
		}

		string _fileName;
		/// <summary>Gets or sets the file name the file is stored as on the server.</summary>
		/// <value>The file name.</value>
		public string FileName
		{
			get => _fileName;
			set
			{
				if (!string.Equals(_fileName, value, StringComparison.Ordinal))
				{
					_fileName = value;

					OnPropertyChanged();
				}
			}
		}

		string _fileType;
		/// <summary>Gets or sets the type of the file.</summary>
		/// <value>The type of the file.</value>
		public string FileType
		{
			get => _fileType;
			set
			{
				if (!string.Equals(_fileType, value, StringComparison.Ordinal))
				{
					_fileType = value;

					OnPropertyChanged();
				}
			}
		}

		long _fileSize;
		/// <summary>Gets or sets the size of the file.</summary>
		/// <value>The size of the file.</value>
		public long FileSize
		{
			get => _fileSize;
			set
			{
				if (_fileSize != value)
				{
					_fileSize = value;

					OnPropertyChanged();
				}
			}
		}

		Guid _createdById;
		/// <summary>Gets or sets the created by identifier.</summary>
		/// <value>The created by identifier.</value>
		public Guid CreatedById
		{
			get => _createdById;
			set
			{
				if (_createdById != value)
				{
					_createdById = value;

					OnPropertyChanged();
				}
			}
		}

		DateTimeOffset _createdDateTime;
		/// <summary>Gets or sets the created date/time.</summary>
		/// <value>The created date/time.</value>
		public DateTimeOffset CreatedDateTime
		{
			get => _createdDateTime;
			set
			{
				if (!DateTimeOffset.Equals(_createdDateTime, value))
				{
					_createdDateTime = value;

					OnPropertyChanged();
				}
			}
		}

		Guid _itemClientId;
		/// <summary>Gets or sets the item client identifier.</summary>
		/// <value>The item client identifier.</value>
		public Guid ItemClientId
		{
			get => _itemClientId;
			set
			{
				if (_itemClientId != value)
				{
					_itemClientId = value;

					OnPropertyChanged();
				}
			}
		}

		string _filePath;
		/// <summary>Gets or sets the file path on the device.</summary>
		/// <value>The file path.</value>
		public string FilePath
		{
			get => _filePath;
			set
			{
				if (!string.Equals(_filePath, value, StringComparison.Ordinal))
				{
					_filePath = value;

					OnPropertyChanged();
				}
			}
		}

		AttachmentEntityType _entityType;
		/// <summary>
		/// Gets or sets the type of entity these attachments will be uploaded to.
		/// </summary>
		/// <value>The type of the entity.</value>
		public AttachmentEntityType EntityType
		{
			get => _entityType;
			set
			{
				if (_entityType != value)
				{
					_entityType = value;

					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// JSON text of a dictionary from entity type to id, kept as a string so it fits one table
		/// column; read it back with GetHydratedEntityIdentifiers.
		/// </summary>
		string _entityIdentifiers;
		/// <summary>
		/// Gets or sets the IDs of the entities this attachment will need to be associated with.
		/// </summary>
		/// <value>The entity identifiers.</value>
		public string EntityIdentifiers
		{
			get => _entityIdentifiers;
			set
			{
				if (!string.Equals(_entityIdentifiers, value, StringComparison.Ordinal))
				{
					_entityIdentifiers = value;

					OnPropertyChanged();
				}
			}
		}

		string _thumbnailUrl;
		/// <summary>
		/// Gets or sets the url to view the thumbnail locally.
		/// </summary>
		/// <value>The thumbnail url.</value>
		public string ThumbnailUrl
		{
			get => _thumbnailUrl;
			set
			{
				if (!string.Equals(_thumbnailUrl, value, StringComparison.Ordinal))
				{
					_thumbnailUrl = value;

					OnPropertyChanged();
				}
			}
		}

		Guid? _storageId;
		/// <summary>
		/// Gets or sets the identifier used for server-side storage.
		/// </summary>
		/// <value>The id used for server storage.</value>
		public Guid? StorageId
		{
			get => _storageId;
			set
			{
				if (_storageId != value)
				{
					_storageId = value;

					OnPropertyChanged();
				}
			}
		}

		int _version;
		/// <summary>
		/// Gets or sets the version.
		/// </summary>
		/// <value>The version.</value>
		public int Version
		{
			get => _version;
			set
			{

				if (_version != value)
				{
					_version = value;

					OnPropertyChanged();
				}
			}
		}

		byte[] _fileBytes;
		/// <summary>Gets or sets the bytes of the attachment.</summary>
		/// <value>The file bytes.</value>
		[Ignore]
		public byte[] FileBytes
		{
			get => _fileBytes;
			set
			{
				// Arrays compare by reference here, so a new array with identical bytes still
				// raises a change notice. FileBytes is never stored in the table.
				if (!Equals(FileBytes, value))
				{
					_fileBytes = value;

					OnPropertyChanged();
				}
			}
		}

		string _attachedByName;
		/// <summary>
		/// Gets or sets the user who attached this document.
		/// </summary>
		[Ignore]
		public string AttachedByName
		{
			get => _attachedByName;
			set
			{
				if(!string.Equals(_attachedByName, value, StringComparison.Ordinal))
				{
					_attachedByName = value;

					OnPropertyChanged();
				}
			}
		}

		public static Attachment MapFromDto(AttachmentDto dto, Guid? parentClientId)
		{
			// A missing dictionary serializes to the text "null", which
			// GetHydratedEntityIdentifiers later reads back as an empty dictionary.
			var entityIdentifiers = JsonConvert.SerializeObject(dto.EntityIdentifiers);
			var entityId = GetEntityId(dto.EntityId, dto.EntityIdentifiers, dto.EntityType);
			// ExternalId wins over ClientId. MapToDto writes the same client id into both, so a
			// round trip keeps it.
			var clientId = dto.ExternalId.HasValue ? dto.ExternalId.Value : dto.ClientId;
			// A zero dto.Id becomes "0" and then null through the setter. Without a parent client
			// id, ItemClientId is Guid.Empty.
			return new Attachment
			{
				ClientId = GetOrCreateClientId(clientId),
				Id = dto.Id.ToString(),
				AttachmentId = dto.AttachmentId.ToString(),
				EnterpriseId = dto.EnterpriseId,
				BusinessUnitId = dto.BusinessUnitId,
				ProjectId = dto.ProjectId,
				FileName = dto.FileName,
				FileType = dto.FileType,
				FileSize = dto.FileSize,
				CreatedById = dto.CreatedById,
				CreatedDateTime = dto.CreatedDateTime,
				EntityType = dto.EntityType,
				EntityIdentifiers = entityIdentifiers,
				EntityId = entityId,
				ThumbnailUrl = dto.ThumbnailUrl,
				ItemClientId = parentClientId.HasValue ? parentClientId.Value : Guid.Empty
			};
		}

		public static AttachmentDto MapToDto(Attachment attachment)
		{
			var identifiers = attachment.GetHydratedEntityIdentifiers();
			// Blank ids become 0. Any other Id or AttachmentId must be a decimal number that fits a
			// long, or Convert.ToInt64 throws. The local ClientId is sent as both ClientId and ExternalId.
			return new AttachmentDto
			{
				// do not store any client id in the id field.
				Id = string.IsNullOrWhiteSpace(attachment.Id) ? 0 : Convert.ToInt64(attachment.Id),
				EnterpriseId = attachment.EnterpriseId,
				AttachmentId = string.IsNullOrWhiteSpace(attachment.AttachmentId) ? 0 : Convert.ToInt64(attachment.AttachmentId),
				BusinessUnitId = attachment.BusinessUnitId,
				ProjectId = attachment.ProjectId,
				ClientId = attachment.ClientId,
				ExternalId = attachment.ClientId,
				CreatedById = attachment.CreatedById,
				CreatedDateTime = attachment.CreatedDateTime,
				FileName = attachment.FileName,
				FileType = attachment.FileType,
				FileSize = attachment.FileSize,
				FileBytes = attachment.FileBytes,
				EntityType = attachment.EntityType,
				EntityIdentifiers = identifiers,
				// An RFI's attachment names it by its client id, which EntityIdentifiers carries.
				EntityId = long.TryParse(attachment.EntityId, out var entityId) ? entityId : 0
			};
		}

		public Dictionary<AttachmentEntityType, string> GetHydratedEntityIdentifiers()
		{
			// A stored "null" deserializes to null and is replaced by an empty dictionary, so
			// callers can look up keys without a null check.
			return (string.IsNullOrEmpty(EntityIdentifiers) ? null : JsonConvert.DeserializeObject<Dictionary<AttachmentEntityType, string>>(EntityIdentifiers)) ?? new Dictionary<AttachmentEntityType, string>();
		}

		public void SetEntityIdentifiers(Dictionary<AttachmentEntityType, string> entityIdentifiers)
		{
			// EntityId is recomputed from the new dictionary using the current EntityType, so set
			// EntityType first. If the dictionary has no key for that type, EntityId becomes an
			// empty string.
			EntityIdentifiers = JsonConvert.SerializeObject(entityIdentifiers);
			EntityId = GetEntityId(null, entityIdentifiers, EntityType);
		}

		/// <summary>
		/// Gets the EntityId from the EntityIdentifiers or the parameter based on the EntityType.
		/// </summary>
		/// <param name="entityId">Entity identifier.</param>
		/// <param name="entityIdentifiers">Entity identifiers.</param>
		/// <param name="entityType">Entity type.</param>
		public static string GetEntityId(long? entityId, IDictionary<AttachmentEntityType, string> entityIdentifiers, AttachmentEntityType entityType)
		{
			// A non-zero entityId wins. Otherwise the id comes from the dictionary entry for
			// entityType, or an empty string when there is none. Example: entityId 0 with
			// {entityType: "42"} gives "42"; entityId 17 gives "17" whatever the dictionary holds.
			if (long.TryParse(entityId?.ToString(), out var entityIdValue) && entityIdValue != 0)
			{
				return entityIdValue.ToString();
			}
			else if (entityIdentifiers?.ContainsKey(entityType) != true)
			{
				return string.Empty;
			}
			else
			{
				return entityIdentifiers[entityType];
			}
		}

		/// <summary>Gets a value indicating if the sent object is equal to this object.</summary>
		/// <param name="obj">The other instance to compare to.</param>
		/// <returns>True if this object is equal to the sent object, false otherwise.</returns>
		public override bool Equals(object obj)
		{
			// Null or any object that is not an Attachment is never equal.
			var item = obj as Attachment;
			return item != null ? Equals(item) : false;
		}

        /// <summary>Gets a value indicating if the sent object is equal to this object.</summary>
        /// <param name="other">The other instance to compare to.</param>
        /// <returns>True if this object is equal to the sent object, false otherwise.</returns>
        public bool Equals(Attachment other) => !ReferenceEquals(other, null) && (Id == null || other.Id == null ? ReferenceEquals(this, other) : string.Compare(Id, other.Id, true) == 0);

		/// <summary>Gets the hash code value for this object.</summary>
		/// <returns>The int hash code value of this object.</returns>
		public override int GetHashCode() => Id == null ? System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this) : StringComparer.CurrentCultureIgnoreCase.GetHashCode(Id);

		public override string ToString()
		{
			// A null FileType still leaves a trailing dot, e.g. "report.".
			return FileName + "." + FileType;
		}

		/// <summary>
		/// Copies through the setters, so "0" ids become null and only changed values raise change
		/// notices.
		/// </summary>
		public void Copy(Attachment other)
		{
			Id = other.Id;
			ClientId = other.ClientId;
			AttachmentId = other.AttachmentId;
			EnterpriseId = other.EnterpriseId;
			FileName = other.FileName;
			FileType = other.FileType;
			FileSize = other.FileSize;
			CreatedById = other.CreatedById;
			CreatedDateTime = other.CreatedDateTime;
			FilePath = other.FilePath;
			EntityId = other.EntityId;
			ThumbnailUrl = other.ThumbnailUrl;
			StorageId = other.StorageId;
			Version = other.Version;
			AttachedByName = other.AttachedByName;
		}
	}
}
