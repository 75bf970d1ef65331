/*
 * Holds one authorization record: int ids for the record, key, invitation and type, an optional
 * long scoping key, and a description of up to 255 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Contacts
{
    public class Authorization
    {
        public int Id { get; set; }
        public int Key { get; set; }
        [MaxLength(255)] public string Description { get; set; }
        public int InvitationId { get; set; }
        public long? ScopingKey { get; set; }
        public int AuthorizationTypeId { get; set; }
    }
}
