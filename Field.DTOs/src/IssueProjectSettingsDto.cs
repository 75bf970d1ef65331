/*
 * Holds one project's issue settings: the numbering type, response windows, reminder cadence,
 * default state, role filters and per-document-type user and role lists, along with audit fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class IssueProjectSettingsDto
    {
        public long Id { get; set; }
        public int ProjectId { get; set; }
        public int? GlobalProjectId { get; set; }
        public int EnterpriseId { get; set; }
        [MaxLength(1)]
        public string AutoNumberingType { get; set; }
        /// <summary>
        /// Response days exist per priority and once overall, all nullable, beside a
        /// DaysToRespondEnabled flag; a null day count stays distinct from zero.
        /// </summary>
        public int? DaysToRespondLowPriority { get; set; }
        public int? DaysToRespondMediumPriority { get; set; }
        public int? DaysToRespondHighPriority { get; set; }
        public int? DaysToRespond { get; set; }
        public bool DaysToRespondEnabled { get; set; }
        /// <summary>
        /// The reminder counts are non-nullable ints and hold 0 when not set.
        /// </summary>
        public int ComingDueReminderDaysCount { get; set; }
        public int ComingDueReminderRecurrence { get; set; }
        public int OverdueReminderRecurrence { get; set; }
        public int? CollaboratorDocumentTypeId { get; set; }
        public int DefaultState { get; set; }
        /// <summary>
        /// The role filters are free-form strings with no length limit.
        /// </summary>
        [MaxLength(int.MaxValue)]
        public string ResponsiblePartyContactRoleFilter { get; set; }
        public bool CanChangeResponsibleWithDefault { get; set; }
        [MaxLength(int.MaxValue)]
        public string AssignToContactRoleFlter { get; set; }
        [MaxLength(int.MaxValue)]
        public string StateActionToContactRoleFilter { get; set; }
        public List<UserByDocumentTypeDto> UserByDocumentTypeDtos { get; set; }
        public List<RoleByDocumentTypeDto> RoleByDocumentTypeList { get; set; }
        public List<DocumentTypeDto> DocumentTypeDtos { get; set; }
        public Guid CreatedByContactId { get; set; }
        public DateTimeOffset CreatedDateTime { get; set; }
        public Guid UpdatedByContactId { get; set; }
        public DateTimeOffset UpdatedDateTime { get; set; }
    }
}
