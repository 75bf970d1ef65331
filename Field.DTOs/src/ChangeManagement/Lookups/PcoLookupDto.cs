/*
 * Base for the lookup types: a code, display text and Guid Id, which the subclasses extend with
 * scope and links.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement.Lookups
{
    public class PcoLookupDto
    {
        [MaxLength(int.MaxValue)]
        public string Code { get; set; }
        [MaxLength(int.MaxValue)]
        public string Display { get; set; }
        public Guid Id { get; set; }
    }
}
