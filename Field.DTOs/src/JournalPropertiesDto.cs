/*
 * Holds one name and value pair under an activity log id; the name is capped at 255 characters and
 * the value is unbounded.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    [Obsolete]
    public class JournalPropertiesDto
    {
        public long Id { get; set; }
        public long ActivityLogId { get; set; }
        [MaxLength(255)]
        public string Name { get; set; }
        [MaxLength(int.MaxValue)]
        public string Value { get; set; }
    }
}
