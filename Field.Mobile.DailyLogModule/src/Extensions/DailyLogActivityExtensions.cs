using System.Collections.Generic;
using Field.Models;
using DralaRix.Telemetry;

namespace Field.Mobile.DailyLogModule.Extensions
{
    /// <summary>
    /// Offline extensions for the <see cref="DailyLogActivity"/> model.
    /// </summary>
    public static class DailyLogActivityExtensions
    {
        /// <summary>
        /// Adds an even to <see cref="Telemetry"/>
        /// </summary>
        /// <param name="dailyLogActivity">DailyLogActivity</param>
        /// <param name="subject">Subject Of the Track Event</param>
        /// <param name="action">Action to be taken</param>
        public static void AddTelemetryEvent(this DailyLogActivity dailyLogActivity, string subject, string action)
        {
            // The ?. operators let a null activity be sent as empty strings instead of throwing,
            // so the event is still recorded.
            var telemetryDictionary = new Dictionary<string, string>()
            {
                {"Id", dailyLogActivity?.Id.ToString() ?? string.Empty},
                {"ClientId", dailyLogActivity?.ClientId.ToString() ?? string.Empty},
                {"DailyLogId", dailyLogActivity?.DailyLogId.ToString() ?? string.Empty},
                {"DailyLogClientId", dailyLogActivity?.DailyLogClientId.ToString() ?? string.Empty},
                {"DailyLogActivityTypeId", dailyLogActivity?.DailyLogActivityTypeId.ToString() ?? string.Empty},
                {"Enterprise", dailyLogActivity?.EnterpriseId.ToString() ?? string.Empty}
            };
            // Subject and action come from the caller; only the category is fixed.
            Telemetry.TrackEvent("DailyLogModule", subject, action, telemetryDictionary);
        }
    }
}
