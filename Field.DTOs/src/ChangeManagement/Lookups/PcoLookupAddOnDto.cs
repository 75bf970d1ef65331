/*
 * An add-on choice scoped to an enterprise and project. It adds a nullable amount and percent, a
 * basis, a basis cost type, a calculation method and a whole-dollar rounding flag to the shared
 * code, display text and Id.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement.Lookups
{
    public class PcoLookupAddOnDto : PcoLookupDto
    {
        public decimal? AddOnAmount { get; set; }
        public decimal? AddOnPercent { get; set; }
        [MaxLength(int.MaxValue)]
        public string Basis { get; set; }
        [MaxLength(int.MaxValue)]
        public string BasisCostType { get; set; }
        [MaxLength(int.MaxValue)]
        public string CalcMethod { get; set; }
        public bool RoundToWholeDollar { get; set; }
        public int EnterpriseId { get; set; }
        public long ProjectId { get; set; }
    }
}
