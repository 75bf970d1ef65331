/*
 * Carries one action: its id, the entity type it belongs to, and a name of at most 255 characters.
 */
using System.ComponentModel.DataAnnotations;
using Field.DTOs.Interfaces;

namespace Field.DTOs

{
    public class ActionDto
    {
        public int Id { get; set; }
        public int EntityTypeId { get; set; }
        [MaxLength(255)]
        public string ActionName { get; set; }
    }
}
