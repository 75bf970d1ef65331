/*
 * Carries the fields for creating an add-on. Amount, percent and the optional ids are all
 * nullable, so a caller can leave any of them out.
 */
using System;

namespace Field.DTOs.ChangeManagement
{
    public class PcoAddOnCreateDto
    {
        public decimal? AddOnAmount { get; set; }
        public decimal? AddOnPercent { get; set; }
        public Guid? Id { get; set; }
        public Guid? ProjectAddOnId { get; set; }
        public Guid? PhaseCostTypeId { get; set; }
    }
}
