/*
 * Names the cost to delete only by its non-nullable Guid Id.
 */
using System;

namespace Field.DTOs.ChangeManagement
{
    public class PcoCostDeleteDto
    {
        public Guid Id { get; set; }
    }
}
