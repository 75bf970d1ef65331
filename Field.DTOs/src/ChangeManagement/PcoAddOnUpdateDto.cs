/*
 * Requests a change to an add-on. The plain Guid Id picks the add-on, and the other fields use
 * DecimalValue and GuidValue wrappers instead of nullables.
 */
using System;

namespace Field.DTOs.ChangeManagement
{
    public class PcoAddOnUpdateDto
    {
        public DecimalValue AddOnAmount { get; set; }
        public GuidValue ProjectAddOnId { get; set; }
        public DecimalValue AddOnPercent { get; set; }
        public Guid Id { get; set; }
        public GuidValue PhaseCostTypeId { get; set; }
    }
}
