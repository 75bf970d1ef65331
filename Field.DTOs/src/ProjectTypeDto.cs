/*
 * Holds one project type for an enterprise: a description of at most 100 characters, an active
 * flag, and who created and last updated it and when.
 */
using Field.DTOs.Interfaces;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class ProjectTypeDto
    {
        public long Id { get; set; }
        public int EnterpriseId { get; set; }
        public int? GlobalEnterpriseId { get; set; }
        [MaxLength(100)]
        public string Description { get; set; }
        public bool IsActive { get; set; }
        public Guid CreatedByContactId { get; set; }
        public DateTimeOffset CreatedDateTime { get; set; }
        public Guid UpdatedByContactId { get; set; }
        /// <summary>
        /// Spelled UpdateDateTime, while sibling types use UpdatedDateTime, so name-based mapping
        /// or serialization treats it as a different name.
        /// </summary>
        public DateTimeOffset UpdateDateTime { get; set; }
    }
}
