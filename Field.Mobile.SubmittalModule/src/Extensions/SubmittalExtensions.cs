using Field.DTOs.Enums;
using Field.Models;
using Field.Models.Enums;
using Field.Strings;
using System;
using System.Collections.Generic;

using DralaRix.Telemetry;

namespace Field.Mobile.SubmittalModule.Extensions
{
    /// <summary>
    /// Helpers that map submittals and their project settings onto shared app records and
    /// telemetry.
    /// </summary>
    public static class SubmittalExtensions
    {
        /// <summary>
        /// Creates a new recent item record from the given submittal
        /// </summary>
        /// <returns>The recent record.</returns>
        /// <param name="recentSubmittal">Recent submittal.</param>
        public static RecentRecord CreateRecentRecord(this Submittal recentSubmittal)
        {
            // The timestamp is taken at call time, so it records when the submittal was last
            // opened rather than when it was changed.
            return new RecentRecord
            {
                Id = recentSubmittal.Id,
                ItemGuid = recentSubmittal.ClientId,
                Description = recentSubmittal.Title,
                Detail = recentSubmittal.DocumentTypeDescription,
                Number = recentSubmittal.Number,
                Type = SubmittalLocalization.Submittal,
                FileIconType = FileIconType.SUB,
                TimeStamp = DateTimeOffset.Now,
                EntityType = (long)WorkItemEntityType.Submittal,
                EnterpriseId = recentSubmittal.EnterpriseId,
                BusinessUnitId = recentSubmittal.BusinessUnitId,
                ProjectId = recentSubmittal.ProjectId
            };
        }

        /// <summary>
        /// Maps the single-letter setting code to a rule; any other code, including null or an
        /// unrecognised value, falls back to manual numbering (None).
        /// </summary>
        public static AutoNumberingRule GetAutoNumberingRule(this SubmittalProjectSettings submittalProjectSetting)
        {
            // Codes are compared case-sensitively, so "p" yields None rather than the package
            // rule.
            return submittalProjectSetting.AutoNumberingType switch
            {
                "P" => AutoNumberingRule.ByProject,
                "T" => AutoNumberingRule.ByProject,
                "S" => AutoNumberingRule.ByProjectAndSpecSection,
                _ => AutoNumberingRule.None,
            };
        }

        /// <summary>
        /// Safe to call with a null submittal: every property then becomes an empty string instead
        /// of throwing.
        /// </summary>
        public static void AddTelemetryEvent(this Submittal submittal, string subject, string action)
        {
            // Keys are fixed names, so reports can group on them; values are strings because the
            // telemetry call takes a string dictionary.
            var properties = new Dictionary<string, string>() {
                            { "Id", submittal?.Id.ToString() ?? string.Empty },
                            { "ClientId", submittal?.ClientId.ToString() ?? string.Empty },
                            { "Number", submittal?.Number ?? string.Empty},
                            { "Project", submittal?.ProjectId.ToString() ?? string.Empty },
                            { "ProjectName", submittal?.ProjectName ?? string.Empty},
                            { "Enterprise", submittal?.EnterpriseId.ToString() ?? string.Empty},
                        };

            Telemetry.TrackEvent("SubmittalsModule", subject, action, properties);
        }
    }
}
