/*
 * Records one journal activity: its action id and time, the entity id, enterprise and organisation
 * names of up to 255 characters each, and the acting user's global id; the class is marked
 * Obsolete.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    [Obsolete]
    public class JournalDto
    {
        public long Id { get; set; }
        public int ActionId { get; set; }
        public DateTimeOffset ActivityTime { get; set; }
        /// <summary>
        /// <see cref="JournalEntityType"/>
        /// </summary>
        public long EntityId { get; set; }
        [MaxLength(255)]
        public string EnterpriseName { get; set; }
        [MaxLength(255)]
        public string OrganisationName { get; set; }
        public Guid GlobalUserId { get; set; }
    }
}
