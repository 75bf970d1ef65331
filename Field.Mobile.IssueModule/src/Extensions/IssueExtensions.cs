/*
 * Extension helpers on Issue: one builds a RecentRecord entry from an issue's identifiers and
 * title, and the other sends a telemetry event tagged with the issue's identifying fields.
 */
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Models.Enums;
using Field.Strings;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using DralaRix.Telemetry;

namespace Field.Mobile.IssueModule.Extensions
{
    public static class IssueExtensions
    {
        public static RecentRecord CreateRecentRecord(this Issue recentIssue)
        {
            // Fields are copied from the issue except Type, FileIconType, EntityType and
            // TimeStamp, which are fixed, and TimeStamp is the local time of this call. A null
            // issue throws NullReferenceException on the first property read.
            return new RecentRecord
            {
                Id = recentIssue.Id,
                ItemGuid = recentIssue.ClientId,
                Description = recentIssue.Title,
                Detail = recentIssue.DocumentTypeDescription,
                Number = recentIssue.Number,
                Type = IssueLocalization.Issue,
                FileIconType = Models.Enums.FileIconType.Document,
                TimeStamp = DateTimeOffset.Now,
                EntityType = 52L,
                EnterpriseId = recentIssue.EnterpriseId,
                BusinessUnitId = recentIssue.BusinessUnitId,
                ProjectId = recentIssue.ProjectId
            };
        }

        public static void AddTelemetryEvent(this Issue issue, string subject, string action)
        {
            // A null issue is tolerated: each ?. chain yields null and falls back to an empty
            // string, so all six keys are always present.
            Dictionary<string, string> properties = new Dictionary<string, string>();
            properties.Add("Id", issue?.Id.ToString() ?? string.Empty);
            properties.Add("ClientId", issue?.ClientId.ToString() ?? string.Empty);
            properties.Add("Number", issue?.Number ?? string.Empty);
            properties.Add("Project", issue?.ProjectId.ToString() ?? string.Empty);
            properties.Add("ProjectName", issue?.ProjectName ?? string.Empty);
            properties.Add("Enterprise", issue?.EnterpriseId.ToString() ?? string.Empty);
            Telemetry.TrackEvent("IssueModule", subject, action, properties);
        }
    }
}
