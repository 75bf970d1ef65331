/*
 * Describes an add-on as it is read back. It carries the amount and percent, lookup objects for
 * the code, cost type and phase, basis and calculation text, a rounding flag and a net amount.
 */
using Field.DTOs.ChangeManagement.Lookups;
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement
{
    public class PcoAddOnDto
    {
        public decimal? AddOnAmount { get; set; }
        public PcoLookupAddOnDto AddOnCode { get; set; }
        public decimal? AddOnPercent { get; set; }
        /// <summary>
        /// MaxLength(int.MaxValue) sets the validation limit at 2,147,483,647 characters, so in
        /// practice these strings have no length limit.
        /// </summary>
        [MaxLength(int.MaxValue)] public string Basis { get; set; }
        [MaxLength(int.MaxValue)] public string BasisCostType { get; set; }
        [MaxLength(int.MaxValue)] public string CalcMethod { get; set; }
        public PcoLookupCostTypeDto CostType { get; set; }
        public Guid Id { get; set; }
        public decimal? NetAmount { get; set; }
        public PcoLookupPhaseDto Phase { get; set; }
        public bool roundToWholeDollar { get; set; }

        /// <summary>
        /// BasisId, Name and Total are marked Obsolete, so any compiled code that reads or writes
        /// them gets a compiler warning.
        /// </summary>
        [Obsolete("Can be removed once Min App Version is 2.30")]
        public string BasisId { get; set; }
        [Obsolete("Can be removed once Min App Version is 2.30")]
        public string Name { get; set; }
        [Obsolete("Can be removed once Min App Version is 2.30")]
        public decimal? Total { get; set; }
    }
}
