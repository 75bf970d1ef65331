/*
 * Groups drawings into a named area with a sort order. It also holds nullable enterprise, business
 * unit and project ids, an action authorization code and an external Guid.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Drawings
{
    public class DrawingAreaDto
    {
        public long Id { get; set; }
        public int ActionAuthorization { get; set; }
        public long? EnterpriseId { get; set; }
        public long? BusinessUnitId { get; set; }
        public long? ProjectId { get; set; }
        [MaxLength(50)] public string Name { get; set; }
        public IEnumerable<DrawingDto> Drawings { get; set; }
        public int SortOrder { get; set; }
        public System.Guid ExternalId { get; set; }
    }
}
