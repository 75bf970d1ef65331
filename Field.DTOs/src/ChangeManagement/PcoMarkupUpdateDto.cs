/*
 * Id picks the markup. MarkupPercent is a wrapper, so leaving it out is distinct from sending
 * null.
 */
using System;

namespace Field.DTOs.ChangeManagement
{
    public class PcoMarkupUpdateDto
    {
        public Guid Id { get; set; }
        public DecimalValue MarkupPercent { get; set; }
    }
}
