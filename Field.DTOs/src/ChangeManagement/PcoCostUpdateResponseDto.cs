/*
 * Returns the updated cost's Guid Id with a PcoMarkupDto, the same shape as the create response.
 */
using System;

namespace Field.DTOs.ChangeManagement
{
    public class PcoCostUpdateResponseDto
    {
        public Guid Id { get; set; }
        public PcoMarkupDto Markup { get; set; }
    }
}
