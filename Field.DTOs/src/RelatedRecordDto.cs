/*
 * Describes one link from an entity to another entity, with the other end's display string and an
 * optional nested copy of it.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class RelatedRecordDto
    {
        public long EntityId { get; set; }

        public int EntityTypeId { get; set; }

        public long OtherEntityId { get; set; }

        public int OtherEntityTypeId { get; set; }

        [MaxLength(int.MaxValue)]
        public string OtherEntityDisplayString { get; set; }

        public int RelatedRecordTypeId { get; set; }

        /// <summary>
        /// Set separately from OtherEntityId and OtherEntityTypeId; nothing here checks that the
        /// nested object matches them.
        /// </summary>
        public EntityDto OtherEntity { get; set; }

        /// <summary>
        /// Obsolete only raises compile-time warnings where the property is used; it stays an
        /// ordinary settable property.
        /// </summary>
        [Obsolete]
        public long Id { get; set; }

        [Obsolete]
        [MaxLength(int.MaxValue)]
        public string EntityProperties { get; set; }

        [Obsolete]
        [MaxLength(int.MaxValue)]
        public string OtherEntityProperties { get; set; }
    }
}
