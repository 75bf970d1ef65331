/*
 * Holds one status code for an enterprise: a one-character code type, a short name and a
 * description, an optional category, an active flag and audit stamps.
 */
using Field.DTOs.Interfaces;

using Newtonsoft.Json;

using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class StatusCodeDto
    {
        public Guid? ClientId { get; set; }

        public long Id { get; set; }

        /// <summary>
        /// Nullable, so a code may exist without a category id.
        /// </summary>
        public long? DocumentCategoryId { get; set; }

        public long EnterpriseId { get; set; }

        /// <summary>
        /// One character once validated; which values are used is not defined here.
        /// </summary>
        [MaxLength(1)]
        public string CodeType { get; set; }

        public bool IsActive { get; set; }

        [MaxLength(30)]
        public string StatusCodeDescription { get; set; }

        /// <summary>
        /// Six characters once validated, while the description allows thirty.
        /// </summary>
        [MaxLength(6)]
        public string StatusCodeName { get; set; }

        [MaxLength(10)]
        public string CategoryCode { get; set; }

        public Guid CreatedByContactId { get; set; }

        public DateTimeOffset CreatedDateTime { get; set; }

        public Guid UpdatedByContactId { get; set; }

        public DateTimeOffset UpdatedDateTime { get; set; }
    }
}
