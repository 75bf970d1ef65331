/*
 * Stores per-project RFI settings as a SQLite table row and builds that row from the DTO received
 * for a project. MapFromDto copies the DTO's values onto a new instance; any member it does not
 * assign keeps its type default.
 */
using Field.DTOs;
using SQLite;
using System;

namespace Field.Models
{
    /// <summary>
    /// Table that holds informtation for each RFI Project
    /// </summary>
    [Table(TableName)]
    public class RfiProjectSettings : ModelBase
    {
        /// <summary>
        /// The Table attribute above uses this constant, so the stored table name comes from it and
        /// not from the class name.
        /// </summary>
        public const string TableName = "RfiProjectSettings";

        #region Auto Implemented Properties

        public int Id { get; set; }

        public int ProjectId { get; set; }

        public int EnterpriseId { get; set; }

        public string AutoNumberingType { get; set; }

        /// <summary>
        /// These day counts are nullable, so a missing value can be stored as null instead of zero.
        /// </summary>
        public int? DaysToRespondLowPriority { get; set; }

        public int? DaysToRespondMediumPriority { get; set; }

        public int? DaysToRespondHighPriority { get; set; }

        public int? DaysToRespond { get; set; }

        public bool DaysToRespondEnabled { get; set; }

        /// <summary>
        /// MapFromDto does not set these three reminder values, so a freshly mapped instance holds
        /// 0 in each.
        /// </summary>
        public int ComingDueReminderDaysCount { get; set; }

        public int ComingDueReminderRecurrence { get; set; }

        public int OverdueReminderRecurrence { get; set; }

        public int? CollaboratorDocumentTypeId { get; set; }

        public string ToContactRoleFilter { get; set; }

        public bool CanChangeToWithDefault { get; set; }

        public string FromContactRoleFilter { get; set; }

        public string ForwardToContactRoleFilter { get; set; }

        public Guid CreatedByContactId { get; set; }

        public DateTimeOffset CreatedDateTime { get; set; }

        public Guid UpdatedByContactId { get; set; }

        public DateTimeOffset UpdatedDateTime { get; set; }
        #endregion

        /// <summary>
        /// Maps rfiProjectSettingsDto to RfiProjectSettings model
        /// </summary>
        /// <param name="rfiProjectSettingsDto">RfiProjectSettings DTO</param>
        /// <returns> RfiProjectSettings model </returns>
        public static RfiProjectSettings MapFromDto(RfiProjectSettingsDto rfiProjectSettingsDto)
        {
            // The DTO is dereferenced directly, so a null argument throws NullReferenceException.
            // ClientId is produced by the base-class helper from the DTO's ClientId. The reminder
            // counts and the created and updated contact and time values are not copied, so they
            // stay at 0, Guid.Empty and DateTimeOffset.MinValue.
            return new RfiProjectSettings
            {
                ClientId = GetOrCreateClientId(rfiProjectSettingsDto.ClientId),
                Id = rfiProjectSettingsDto.Id,
                ProjectId = rfiProjectSettingsDto.ProjectId,
                EnterpriseId = rfiProjectSettingsDto.EnterpriseId,
                AutoNumberingType = rfiProjectSettingsDto.AutoNumberingType,
                DaysToRespondEnabled = rfiProjectSettingsDto.DaysToRespondEnabled,
                DaysToRespond = rfiProjectSettingsDto.DaysToRespond,
                DaysToRespondLowPriority = rfiProjectSettingsDto.DaysToRespondLowPriority,
                DaysToRespondMediumPriority = rfiProjectSettingsDto.DaysToRespondMediumPriority,
                DaysToRespondHighPriority = rfiProjectSettingsDto.DaysToRespondHighPriority,
                CollaboratorDocumentTypeId = rfiProjectSettingsDto.CollaboratorDocumentTypeId,
                ToContactRoleFilter = rfiProjectSettingsDto.ToContactRoleFilter,
                CanChangeToWithDefault = rfiProjectSettingsDto.CanChangeToWithDefault,
                FromContactRoleFilter = rfiProjectSettingsDto.FromContactRoleFilter,
                ForwardToContactRoleFilter = rfiProjectSettingsDto.ForwardToContactRoleFilter,
            };
        }
    }
}
