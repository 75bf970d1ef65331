/*
 * Returns the new item's Guid Id together with a list of add-ons.
 */
using System;
using System.Collections.Generic;

namespace Field.DTOs.ChangeManagement
{
    public class PcoItemCreateReponseDto
    {
        public Guid Id { get; set; }
        public List<PcoAddOnDto> DefaultAddOns { get; set; }
    }
}
