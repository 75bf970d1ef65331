/*
 * A contract choice that adds enterprise and project scope to the shared lookup fields.
 */
namespace Field.DTOs.ChangeManagement.Lookups
{
    public class PcoLookupContractDto : PcoLookupDto
    {
        public int EnterpriseId { get; set; }
        public long ProjectId { get; set; }
    }
}
