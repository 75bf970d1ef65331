/*
 * Describes one journal action: an id, the entity type it applies to, and a name of up to 255
 * characters; the class is marked Obsolete.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    [Obsolete]
    public class JournalActionsDto
    {
        public int Id { get; set; }
        /// <summary>
        /// <see cref="JournalEntityType"/>
        /// </summary>
        public int EntityTypeId { get; set; }
        [MaxLength(255)]
        public string ActionName { get; set; }
    }
}
