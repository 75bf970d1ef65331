/*
 * Returns the new cost's Guid Id together with a PcoMarkupDto.
 */
using System;

namespace Field.DTOs.ChangeManagement
{
    public class PcoCostCreateResponseDto
    {
        public Guid Id { get; set; }
        public PcoMarkupDto Markup { get; set; }
    }
}
