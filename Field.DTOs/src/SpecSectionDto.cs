/*
 * Holds one specification section in a project: a name of at most 20 characters, an unbounded
 * description, scope ids and audit stamps.
 */
using Field.DTOs.Interfaces;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class SpecSectionDto
    {
        public Guid? ClientId { get; set; }

        public long Id { get; set; }

        public long BusinessUnitId { get; set; }

        /// <summary>
        /// EnterpriseId and ProjectId are long here while most sibling types use int, so copying
        /// into those needs an explicit cast.
        /// </summary>
        public long EnterpriseId { get; set; }

        public long ProjectId { get; set; }

        [MaxLength(int.MaxValue)]
        public string SpecSectionDescription { get; set; }

        /// <summary>
        /// Twenty characters once validated, while the description has no practical cap.
        /// </summary>
        [MaxLength(20)]
        public string SpecSectionName { get; set; }

        public Guid CreatedByContactId { get; set; }
        public DateTimeOffset CreatedDateTime { get; set; }
        public Guid UpdatedByContactId { get; set; }
        public DateTimeOffset UpdatedDateTime { get; set; }
    }
}
