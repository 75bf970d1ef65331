/*
 * A schedule-of-values choice. PcoItemDto returns an item's contract billing line as this type.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement.Lookups
{
    public class PcoLookupScheduleOfValueDto : PcoLookupDto
    {
        public int EnterpriseId { get; set; }
        public long ProjectId { get; set; }
    }
}
