/*
 * Describes a document type: code, description, category, optional enterprise and audit fields.
 * Equality and hashing use Id alone.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class DocumentTypeDto
    {
        public Guid? ClientId { get; set; }
        public int Id { get; set; }
        public int DocumentCategoryId { get; set; }
        public int? EnterpriseId { get; set; }
        [MaxLength(10)]
        public string DocumentTypeCode { get; set; }
        [MaxLength(30)]
        public string DocumentTypeDescription { get; set; }
        public Guid CreatedByContactId { get; set; }
        public DateTimeOffset CreatedDateTime { get; set; }
        public Guid UpdatedByContactId { get; set; }
        public DateTimeOffset UpdatedDateTime { get; set; }
        public bool IsActive { get; set; }
        [MaxLength(10)]
        public string CategoryCode { get; set; }

        public override bool Equals(object obj)
        {
            // A null argument or a different type makes this cast null, and the method returns
            // false. Otherwise the call below binds to the typed overload, not back to this
            // method.
            DocumentTypeDto dtoObj = obj as DocumentTypeDto;
            if (dtoObj == null)
                return false;
            else
                return this.Equals(dtoObj);
        }

        /// <summary>
        /// other must not be null. Two instances that both have Id 7 are equal, whatever their
        /// codes or descriptions.
        /// </summary>
        public bool Equals(DocumentTypeDto other)
        {
            return this.Id.Equals(other.Id);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
