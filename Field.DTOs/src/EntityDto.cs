/*
 * Describes a generic entity by id, enterprise, creation date, numeric type id and unbounded name;
 * CreatedDate is a DateTime rather than a DateTimeOffset.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class EntityDto
    {
        public long Id { get; set; }
        public int EnterpriseId { get; set; }
        public DateTime CreatedDate { get; set; }
        public int EntityTypeId { get; set; }
        [MaxLength(int.MaxValue)]
        public string EntityName { get; set; }
    }
}
