/*
 * Identifies the add-on to delete by its non-nullable Guid Id alone.
 */
using System;

namespace Field.DTOs.ChangeManagement
{
    public class PcoAddOnDeleteDto
    {
        public Guid Id { get; set; }
    }
}
