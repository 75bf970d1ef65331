/*
 * A unit-of-measure choice scoped to an enterprise and project.
 */
namespace Field.DTOs.ChangeManagement.Lookups
{
    public class PcoLookupUnitOfMeasureDto : PcoLookupDto
    {
        public int EnterpriseId { get; set; }
        public long ProjectId { get; set; }
    }
}
