/*
 * Holds one response to an entity: who sent it, an assignment it is addressed to, response type
 * and text in plain and HTML form, when it was given, and its enterprise.
 */
using Field.DTOs.Interfaces;

using Newtonsoft.Json;

using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class ResponseDto
    {
        public Guid? ClientId { get; set; }

        public long Id { get; set; }

        public long EntityId { get; set; }

        public Guid FromGlobalUserId { get; set; }

        /// <summary>
        /// The message names ToAssignment as the replacement; uses of this property still compile,
        /// but with a warning.
        /// </summary>
        [Obsolete("ToGlobalUserId is deprecated, ToAssignment is used instead")]
        public Guid? ToGlobalUserId { get; set; }

        /// <summary>
        /// Id, type and nested AssignmentDto are set separately, and nothing here keeps them
        /// consistent.
        /// </summary>
        public Guid? ToAssignmentId { get; set; }

        /// <summary>
        /// Not nullable, so it reads as zero whenever no value was assigned, even when
        /// ToAssignmentId is null.
        /// </summary>
        public short ToAssignmentType { get; set; }

        public AssignmentDto ToAssignment { get; set; }

        [MaxLength(10)]
        public string ResponseType { get; set; }

        [MaxLength(int.MaxValue)]
        public string Response { get; set; }

        [MaxLength(int.MaxValue)]
        public string ResponseHTML { get; set; }

        public DateTimeOffset ResponseTime { get; set; }

        public int EnterpriseId { get; set; }
    }
}
