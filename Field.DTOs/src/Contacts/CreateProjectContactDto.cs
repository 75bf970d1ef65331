/*
 * Requests adding a contact to a project. It nests a CreateContactDto alongside the contact's
 * Guid, the project and enterprise ids and names, an optional role, a trade of up to 255
 * characters, and invitation flags with a personal message.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Contacts
{
    public class CreateProjectContactDto
    {
        public CreateContactDto Contact { get; set; }
        public Guid ContactId { get; set; }
        public int EnterpriseId { get; set; }
        public int ProjectId { get; set; }
        public string ProjectName { get; set; }
        [MaxLength(255)] public string Trade { get; set; }
        public long? RoleId { get; set; }
        public bool IsAdded { get; set; }
        public long BusinessUnitId { get; set; }
        public string EnterpriseName { get; set; }
        public string OrganizationName { get; set; }
        public string PersonalMessage { get; set; }
        public bool Invite { get; set; }
    }
}
