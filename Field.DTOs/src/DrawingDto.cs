/*
 * Describes a drawing with a description, enterprise, business unit and project ids, contact-based
 * audit fields, and an optional area and drawing set.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class DrawingDto
    {
        public Guid? ClientId { get; set; }
        public long Id { get; set; }
        [MaxLength(255)]
        public string DrawingDescription { get; set; }
        public long EnterpriseId { get; set; }
        public long BusinessUnitId { get; set; }
        public long ProjectId { get; set; }
        public Guid CreatedByContactId { get; set; }
        public DateTimeOffset CreatedDateTime { get; set; }
        public Guid UpdatedByContactId { get; set; }
        public DateTimeOffset UpdatedDateTime { get; set; }
        public long? DrawingAreaId { get; set; }
        /// <summary>
        /// DrawingSet holds a name of up to 255 characters, kept beside the nullable DrawingSetId.
        /// </summary>
        [MaxLength(255)]
        public string DrawingSet { get; set; }
        public long? DrawingSetId { get; set; }
    }
}
