/*
 * Holds one extra responder on an entity, named by an assignment id, a type and a nested
 * assignment, with a flag for whether they responded.
 */
using Field.DTOs.Interfaces;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class RfiAdditionalResponderDto
    {
        public long Id { get; set; }
        public long EntityId { get; set; }
        [Obsolete("GlobaluserId is deprecated, use Assignment instead")]
        public Guid GlobalUserId { get; set; }
        public Guid? AssignmentId { get; set; }
        public short AssignmentType { get; set; }
        public AssignmentDto Assignment { get; set; }
        /// <summary>
        /// A plain flag; nothing here ties it to a response record or a time.
        /// </summary>
        public bool HasResponded { get; set; }
        public int EnterpriseId { get; set; }
        public int? GlobalEnterpriseId { get; set; }
    }
}
