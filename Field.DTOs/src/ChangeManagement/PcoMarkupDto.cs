/*
 * A markup line for a cost type, with a nullable amount, percent and net amount and a whole-dollar
 * rounding flag.
 */
using Field.DTOs.ChangeManagement.Lookups;
using System;

namespace Field.DTOs.ChangeManagement
{
    public class PcoMarkupDto
    {
        public PcoLookupCostTypeDto CostType { get; set; }
        public Guid Id { get; set; }
        public decimal? MarkupAmount { get; set; }
        public decimal? MarkupPercent { get; set; }
        public decimal? NetAmount { get; set; }
        public bool RoundToWholeDollar { get; set; }
        /// <summary>
        /// Obsolete only makes the compiler warn where Total is used; the property stays part of
        /// the type.
        /// </summary>
        [Obsolete("Can be removed once Min App Version is 2.30")]
        public decimal? Total { get; set; }
    }
}
