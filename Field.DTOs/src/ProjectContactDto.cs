/*
 * Ties a contact, by GlobalId, to an organization and a project, with an optional trade of up to
 * 255 characters and an optional role; Id is nullable, unlike GlobalId.
 */
using System; 
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs 
{ 
    public class ProjectContactDto 
    { 
        public long? Id { get; set; }
        public Guid? ClientId { get; set; }
        public Guid GlobalId { get; set; }
        public long OrganizationId { get; set; }
        public int ProjectId { get; set; }
        public int EnterpriseId { get; set; }
        [MaxLength(255)]
        public string Trade { get; set; }
        public long? RoleId { get; set; }
        public Guid CreatedByContactId { get; set; }
        public DateTimeOffset CreatedDateTime { get; set; }
    } 
}
