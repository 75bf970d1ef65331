/*
 * Carries the data needed to create a contact in an enterprise and organization. First and last
 * names are capped at 50 characters, the email at 254, and two Guids are included.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Contacts
{
    public class CreateContactDto
    {
        public int EnterpriseId { get; set; }
        public int OrganizationId { get; set; }
        [MaxLength(50)] public string FirstName { get; set; }
        [MaxLength(50)] public string LastName { get; set; }
        [MaxLength(254)] public string EmailAddress { get; set; }
        public Guid GlobalId { get; set; }
        public Guid UserAccountGlobalId { get; set; }
    }
}
