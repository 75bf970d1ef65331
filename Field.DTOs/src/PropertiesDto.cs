/*
 * One name and value pair attached to an activity log through ActivityLogId; the name is capped at
 * 255 characters and the value is unbounded text.
 */
using System.ComponentModel.DataAnnotations;
using Field.DTOs.Interfaces;

namespace Field.DTOs
{
    public class PropertiesDto
    {
        public int Id { get; set; }
        public long EnterpriseId { get; set; }
        public long ActivityLogId { get; set; }
        [MaxLength(255)]
        public string Name { get; set; }
        [MaxLength(int.MaxValue)]
        public string Value { get; set; }
    }
}
