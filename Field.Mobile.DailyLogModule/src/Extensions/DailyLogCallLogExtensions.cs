using System.Collections.Generic;
using Field.Models;
using DralaRix.Telemetry;

namespace Field.Mobile.DailyLogModule.Extensions
{
    /// <summary>
    /// Offline Extensions for the <see cref="DailyLogCallLog"/> Model.
    /// </summary>
    public static class DailyLogCallLogExtensions
    {
        /// <summary>
        /// Adds an event to <see cref="Telemetry"/> for Daily Log Module
        /// </summary>
        /// <param name="dailyLogCallLog">DailyLogCallLog</param>
        /// <param name="subject">Subject of the Track Event</param>
        /// <param name="action">Action to be taken</param>
        public static void AddTelemetryEvent(this DailyLogCallLog dailyLogCallLog, string subject,
            string action)
        {
            // A null call log is sent as empty strings for every field instead of throwing.
            var telemetryDictionary = new Dictionary<string, string>()
            {
                {"Id", dailyLogCallLog?.Id.ToString() ?? string.Empty},
                {"ClientId", dailyLogCallLog?.ClientId.ToString() ?? string.Empty},
                {"DailyLogId", dailyLogCallLog?.DailyLogId.ToString() ?? string.Empty},
                {"DailyLogClientId", dailyLogCallLog?.DailyLogClientId.ToString() ?? string.Empty},
                {"Enterprise", dailyLogCallLog?.EnterpriseId.ToString() ?? string.Empty}
            };
            // Same category as the other daily log telemetry, so these events can be grouped
            // together.
            Telemetry.TrackEvent("DailyLogModule", subject, action, telemetryDictionary);
        }
    }
}
