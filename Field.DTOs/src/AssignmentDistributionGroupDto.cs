/*
 * Names a distribution group by Guid id, with a description of at most 80 characters.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class AssignmentDistributionGroupDto
    {
        public Guid Id { get; set; }
        [MaxLength(80)]
        public string Description { get; set; }
    }
}
