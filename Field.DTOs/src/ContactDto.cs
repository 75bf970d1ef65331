using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    /// <summary>
    /// A contact whose identity is GlobalId alone, so sets and dictionaries deduplicate on it.
    /// </summary>
    public class ContactDto : IEquatable<ContactDto>
    {
        public Guid? ClientId { get; set; }
        public Guid GlobalId { get; set; }
        /// <summary>
        /// The Global contact id that has this user mapped. Combine with <see cref="OrganizationId"/> to get necessary properties below
        /// </summary>
        public Guid ContactId { get; set; } // id in Global
        /// <summary>
        /// Organizations = Enterpizes DOTS = Companies (Client Id)
        /// Id the Global enterprise that has this user mapped.
        /// </summary>
        public int OrganizationId { get; set; }


        // Global Contacts Props
        [MaxLength(254)]
        public string UserName { get; set; }
        [MaxLength(50)]
        public string FirstName { get; set; }
        [MaxLength(50)]
        public string LastName { get; set; }
        [MaxLength(int.MaxValue)]
        public string Name { get; set; }
        [MaxLength(254)]
        public string EmailAddress { get; set; }

        public bool IsActive { get; set; }

        public List<ContactPhoneNumberDto> ContactPhoneNumbers { get; set; }

        #region Implementation of IEquatable<ContactDto>

        /// <summary>
        /// Throws NullReferenceException when other is null; the other fields are ignored.
        /// </summary>
        public bool Equals(ContactDto other)
        {
            return GlobalId.Equals(other.GlobalId);
        }

        #endregion

        public override bool Equals(object obj)
        {
            if (obj is ContactDto a)
                return Equals(a);

            return false;
        }

        /// <summary>
        /// Based on GlobalId so it stays consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return GlobalId.GetHashCode();
        }
    }

    /// <summary>
    /// One phone number for a contact.
    /// </summary>
    public class ContactPhoneNumberDto
    {
        public long Id { get; set; }
        public long ContactId { get; set; }
        public int PhoneNumberTypeId { get; set; }

        [MaxLength(30)]
        public string Number { get; set; }

        [MaxLength(10)]
        public string Extension { get; set; }
    }
}
