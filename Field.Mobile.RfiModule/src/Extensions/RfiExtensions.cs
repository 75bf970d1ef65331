/*
 * Extension methods that build data from an Rfi. One turns it into a RecentRecord entry, and the
 * other sends a telemetry event that carries its identifying fields.
 */
using System;
using System.Collections.Generic;
using Field.Models;
using Field.Models.Enums;
using Field.Strings;
using DralaRix.Telemetry;

namespace Field.Mobile.RfiModule.Extensions
{
    public static class RfiExtensions
    {
        /// <summary>
        /// Copies the identifying fields from the Rfi and adds fixed values for type, icon and
        /// entity kind. TimeStamp is the local time at the call, not a time taken from the RFI.
        /// </summary>
        public static RecentRecord CreateRecentRecord(this Rfi recentRfi) =>
            new RecentRecord()
            {
                Id = recentRfi.Id,
                ItemGuid = recentRfi.ClientId,
                Description = recentRfi.Subject,
                Detail = recentRfi.DocumentTypeDescription,
                Number = recentRfi.Number,
                Type = RfiLocalization.Rfi_Prefix,
                FileIconType = FileIconType.Document,
                TimeStamp = DateTimeOffset.Now,
                EntityType = (long)Field.DTOs.Enums.WorkItemEntityType.Rfi,
                EnterpriseId = recentRfi.EnterpriseId,
                BusinessUnitId = recentRfi.BusinessUnitId,
                ProjectId = recentRfi.ProjectId
            };

        public static void AddTelemetryEvent(this Rfi rfi, string subject, string action)
        {
            // Null-conditional access lets a null rfi still log an event: each property then falls
            // back to string.Empty, and numeric ids like Id are converted to strings.
            var telemetryProperties = new Dictionary<string, string>()
            {
                { "Id", rfi?.Id.ToString()?? string.Empty },
                { "ClientId", rfi?.ClientId.ToString()?? string.Empty },
                { "Number", rfi?.Number?? string.Empty },
                { "Subject", rfi?.Subject?? string.Empty },
                { "Project", rfi?.ProjectId.ToString()?? string.Empty },
                { "ProjectName", rfi?.ProjectName?? string.Empty },
                { "Enterprise", rfi?.EnterpriseId.ToString()?? string.Empty }
            };

            // nameof(RfiModule) gives the plain text "RfiModule", which becomes the event's source
            // name; subject and action are passed through as given.
            Telemetry.TrackEvent(nameof(RfiModule), subject, action, telemetryProperties);
        }
    }
}
