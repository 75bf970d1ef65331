/*
 * Links one participant to an entity, named by EntityId and typed by EntityType, through an
 * assignment; the obsolete GlobalUserId is a non-nullable Guid, unlike AssignmentId.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class ParticipantDto
    {
        public Guid? ClientId { get; set; }
        public long Id { get; set; }
        /// <summary>
        /// <see cref="ParticipantEntityType"/>
        /// </summary>
        public long EntityId { get; set; }
        [Obsolete("GlobalUserId is deprecated, use Assignment instead")]
        public Guid GlobalUserId { get; set; }
        public Guid? AssignmentId { get; set; }
        public short AssignmentType { get; set; }
        public AssignmentDto Assignment { get; set; }
        public int EnterpriseId { get; set; }
        public ParticipantEntityType EntityType { get; set; }
    }
}
