/*
 * Helpers on a DailyLog: one builds a recent-items record from it, and the other sends its
 * identifying fields as a telemetry event. Both read the log's ids but share no state.
 */
using System;
using Field.DTOs.Enums;
using Field.Models;
using Field.Models.Enums;
using Field.Strings;
using DralaRix.Telemetry;

namespace Field.Mobile.DailyLogModule.Extensions
{
    public static class DailyLogExtensions
    {
        public static RecentRecord CreateRecentRecord(this DailyLog recentDailyLog)
        {
            // recentDailyLog is used directly, so a null log throws here. Detail shows only the
            // month and day of AssignedDate, Type is the localized daily log label, and TimeStamp
            // is the time the record is built, not a date of the log.
            return new RecentRecord
            {
                Id = recentDailyLog.Id,
                ItemGuid = recentDailyLog.ClientId, // Client side identifier
                Description = recentDailyLog.Title,//The title/description to display in the listview component.
                Detail = recentDailyLog.AssignedDate.ToString("MMM dd"),
                Type = DailyLogLocalization.DailyLog,
                FileIconType = FileIconType.DailyLog,
                TimeStamp = DateTimeOffset.Now,
                EntityType = (long)WorkItemEntityType.DailyLog,
                EnterpriseId = recentDailyLog.EnterpriseId,
                BusinessUnitId = recentDailyLog.BusinessUnitId,
                ProjectId = recentDailyLog.ProjectId,

            };
        }

        public static void AddTelemetryEvent(this DailyLog dailyLog, string subject, string action)
        {
            // Each value falls back to an empty string when dailyLog is null, so the same keys are
            // always present. AssignedDate uses default ToString formatting, and the Enterprise
            // key holds EnterpriseId.
            var telemetryParams = new System.Collections.Generic.Dictionary<string,string>()
             {
                {"Id", dailyLog?.Id.ToString() ?? string.Empty},
                {"ClientId", dailyLog?.ClientId.ToString() ?? string.Empty},
                {"ProjectId", dailyLog?.ProjectId.ToString() ?? string.Empty},
                {"CompanyId", dailyLog?.CompanyId.ToString() ?? string.Empty},
                {"BusinessUnitId", dailyLog?.BusinessUnitId.ToString() ?? string.Empty},
                {"Enterprise", dailyLog?.EnterpriseId.ToString() ?? string.Empty},
                {"Title", dailyLog?.Title ?? string.Empty},
                {"AssignedDate", dailyLog?.AssignedDate.ToString() ?? string.Empty},
                {"ResponsibleAssignmentId", dailyLog?.ResponsibleAssignmentId.ToString() ?? string.Empty},
                {"ResponsibleAssignmentType", dailyLog?.ResponsibleAssignmentType.ToString() ?? string.Empty},
            };

            Telemetry.TrackEvent("DailyLogModule", subject, action, telemetryParams);
        }
    }
}
