/*
 * Sends a telemetry event for a daily log work entry, tagged with its ids, its parent log's ids
 * and the enterprise id.
 */
using System.Collections.Generic;
using Field.Models;
using DralaRix.Telemetry;

namespace Field.Mobile.DailyLogModule.Extensions
{
    public static class DailyLogWorkLogExtensions
    {
        public static void AddTelemetryEvent(this DailyLogWork dailyLogWork, string subject, string action)
        {
            // The null-conditional chain gives empty strings for a null entry, so the event still
            // goes out with all five keys.
            var telemetryParams = new Dictionary<string,string>()
            {
                { "Id", (dailyLogWork?.Id.ToString() ?? string.Empty) },
                { "ClientId", (dailyLogWork?.ClientId.ToString() ?? string.Empty) },
                { "DailyLogId", (dailyLogWork?.DailyLogId.ToString() ?? string.Empty) },
                { "DailyLogClientId", (dailyLogWork?.DailyLogClientId.ToString() ?? string.Empty) },
                { "Enterprise", (dailyLogWork?.EnterpriseId.ToString() ?? string.Empty) },
            };

            Telemetry.TrackEvent("DailyLogModule", subject, action, telemetryParams);
        }
    }
}
