/*
 * Extends ProjectContactDto with the contact's Guid, an optional organization id and the full
 * ContactDto.
 */
using System;

namespace Field.DTOs.Contacts
{
    public class ProjectContactExpandedDto : ProjectContactDto
    {
        public Guid ContactId { get; set; }
        public int? OrganizationId { get; set; }
        public ContactDto Contact { get; set; }
    }
}
