using System;
using System.Diagnostics;
using Field.DTOs;
using SQLite;

namespace Field.Models
{
	/// <summary>
	/// Represents the document type.
	/// </summary>
	[Table("DocumentType")]
	public class DocumentType
		: ModelBase, IEquatable<DocumentType>
	{
		#region Constants
		/// <summary>
		/// The name of the table.
		/// </summary>
		public const string TableName = "DocumentType";
		#endregion

		#region Fields
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int id;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int documentCategoryId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int? enterpriseId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string documentTypeCode;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string documentTypeDescription;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string categoryCode;
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the document type ID.
		/// </summary>
		/// <value>The ID.</value>
		public int Id
        {
            get => id;
            set
            {
                if (id == value)
                {
                    return;
                }
				id = value;

				PropertyHasChanged(DocumentTypePropertyName.Id);
			}
        }
		/// <summary>
		/// Gets or sets the document category.
		/// </summary>
		/// <value>The document type category.</value>
		public int DocumentCategoryId
		{
			get => documentCategoryId;
			set
			{
				if (documentCategoryId == value)
				{
					return;
				}
				documentCategoryId = value;

				PropertyHasChanged(DocumentTypePropertyName.DocumentCategoryId);
			}
		}
		/// <summary>
		/// Gets or sets the enterprise ID.
		/// </summary>
		/// <value>The enterprise ID.</value>
		public int? EnterpriseId
		{
			get => enterpriseId;
			set
			{
				// Nullable comparison treats null and null as equal, so clearing an already empty
				// link raises no notification.
				if (EnterpriseId == value)
				{
					return;
				}
				enterpriseId = value;

				PropertyHasChanged(DocumentTypePropertyName.EnterpriseId);
			}
		}
		/// <summary>
		/// Gets or sets the document type code.
		/// </summary>
		/// <value>The document type code.</value>
        public string DocumentTypeCode
        {
            get => documentTypeCode;
            set
            {
                // An ordinal, case-sensitive comparison, so a change from "drw" to "DRW" still
                // notifies.
                if (string.Equals(documentTypeCode, value))
                {
                    return;
                }
				documentTypeCode = value;

				// Changes to this may affect CodeAndDescription
				PropertyHasChanged(DocumentTypePropertyName.CodeAndDescription);

				PropertyHasChanged(DocumentTypePropertyName.DocumentTypeCode);
			}
        }
		/// <summary>
		/// Gets or sets the document type description.
		/// </summary>
		/// <value>The document type description.</value>
        public string DocumentTypeDescription
        {
            get => documentTypeDescription;
            set
            {
                if (string.Equals(documentTypeDescription, value))
                {
                    return;
                }
				documentTypeDescription = value;

				// Changes to this may affect CodeAndDescription
				PropertyHasChanged(DocumentTypePropertyName.CodeAndDescription);

				PropertyHasChanged(DocumentTypePropertyName.DocumentTypeDescription);
			}
        }
		/// <summary>
		/// Gets or sets the document category code.
		/// </summary>
		/// <value>The document category code.</value>
		public string CategoryCode
        {
            get => categoryCode;
            set
            {
				if (string.Equals(categoryCode, value))
				{
					return;
				}
				categoryCode = value;

				// Category code is not part of CodeAndDescription, so only its own change is
				// raised.
				PropertyHasChanged(DocumentTypePropertyName.CategoryCode);
			}
        }

		/// <summary>
		/// Gets code + description.
		/// </summary>
		/// <value>The code and description.</value>
		[Ignore]
		public string CodeAndDescription
        {
            get
            {
                // Null parts concatenate as empty text, e.g. code "DRW" and description "Drawing"
                // give "DRW - Drawing", while both null give " - ".
                return DocumentTypeCode + " - " + DocumentTypeDescription;
            }
        }
		#endregion

		#region Methods
		/// <summary>
		/// Map from DTO to model.
		/// </summary>
		/// <returns>The from dto.</returns>
		/// <param name="dto">Dto.</param>
		public static DocumentType MapFromDto(DocumentTypeDto dto) =>
			new DocumentType
			{
				ClientId = GetOrCreateClientId(dto.ClientId),
				Id = dto.Id,
				DocumentCategoryId = dto.DocumentCategoryId,
				EnterpriseId = dto.EnterpriseId,
				DocumentTypeCode = dto.DocumentTypeCode,
				DocumentTypeDescription = dto.DocumentTypeDescription,
				CategoryCode = dto.CategoryCode
			};

        public override bool Equals(object obj)
        {
            // The 'as' cast yields null for other types, so any non-DocumentType compares unequal.
            DocumentType dt = obj as DocumentType;
            if (dt != null)
                return Equals(dt);
            return false;
        }

        /// <summary>
        /// Equality is by Id alone, so records with different codes or descriptions but the same Id
        /// are equal, and all records still holding the default Id of 0 are equal to each other.
        /// </summary>
        public bool Equals(DocumentType other)
        {
            return other != null && other.Id == this.Id;
        }

        /// <summary>
        /// Hashes only Id so it stays consistent with Equals; changing Id while the record sits in
        /// a hash set or dictionary key makes it unfindable.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }

        public override string ToString()
		{
			// Id 12 with description "Drawing" gives "12: Drawing".
			return $"{Id}: {DocumentTypeDescription}";
		}
		#endregion
	}
}
