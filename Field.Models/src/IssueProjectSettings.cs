/*
 * Holds one project's issue settings as a SQLite row and builds it from IssueProjectSettingsDto by
 * copying each scalar field unchanged. There is no mapping back to a dto.
 */
using Field.DTOs;
using SQLite;

namespace Field.Models
{
    /// <summary>
    /// The issue settings of one project: numbering, days to respond by priority and the contact
    /// role filters of the pickers.
    /// </summary>
    [Table(TableName)]
    public class IssueProjectSettings : ModelBase
    {
        /// <summary>
        /// The Table attribute reads this constant, so changing it changes the table name used for
        /// these rows.
        /// </summary>
        public const string TableName = "IssueProjectSettings";

        /// <summary>
        /// Id is a plain column; ClientId from ModelBase is the primary key.
        /// </summary>
        public long Id { get; set; }

        public int ProjectId { get; set; }

        public int? GlobalProjectId { get; set; }

        public int EnterpriseId { get; set; }

        public string AutoNumberingType { get; set; }

        /// <summary>
        /// The day counts are nullable and pass through the mapping as they are. A null stays null,
        /// no default is filled in here, and DaysToRespondEnabled is not checked against them.
        /// </summary>
        public int? DaysToRespondLowPriority { get; set; }

        public int? DaysToRespondMediumPriority { get; set; }

        public int? DaysToRespondHighPriority { get; set; }

        public int? DaysToRespond { get; set; }

        public bool DaysToRespondEnabled { get; set; }

        public int? CollaboratorDocumentTypeId { get; set; }

        /// <summary>
        /// DefaultState is kept as a plain int and is not cast to any state enum here.
        /// </summary>
        public int DefaultState { get; set; }

        public string ResponsiblePartyContactRoleFilter { get; set; }

        public bool CanChangeResponsibleWithDefault { get; set; }

        public string AssignToContactRoleFlter { get; set; }

        public string StateActionToContactRoleFilter { get; set; }

        /// <summary>
        /// The user and role lists of the dto are stored apart, by their own repositories.
        /// </summary>
        public static IssueProjectSettings MapFromDto(IssueProjectSettingsDto dto)
        {
            // ClientId is not taken from the dto, so each call gives the settings a fresh Guid
            // from ModelBase's initializer. Mapping the same dto twice yields two different
            // primary keys.
            return new IssueProjectSettings
            {
                Id = dto.Id,
                ProjectId = dto.ProjectId,
                GlobalProjectId = dto.GlobalProjectId,
                EnterpriseId = dto.EnterpriseId,
                AutoNumberingType = dto.AutoNumberingType,
                DaysToRespondLowPriority = dto.DaysToRespondLowPriority,
                DaysToRespondMediumPriority = dto.DaysToRespondMediumPriority,
                DaysToRespondHighPriority = dto.DaysToRespondHighPriority,
                DaysToRespond = dto.DaysToRespond,
                DaysToRespondEnabled = dto.DaysToRespondEnabled,
                CollaboratorDocumentTypeId = dto.CollaboratorDocumentTypeId,
                DefaultState = dto.DefaultState,
                ResponsiblePartyContactRoleFilter = dto.ResponsiblePartyContactRoleFilter,
                CanChangeResponsibleWithDefault = dto.CanChangeResponsibleWithDefault,
                AssignToContactRoleFlter = dto.AssignToContactRoleFlter,
                StateActionToContactRoleFilter = dto.StateActionToContactRoleFilter
            };
        }
    }
}
