/*
 * Sends a telemetry event for a daily log weather record, tagged with its own ids, its parent
 * log's ids and the enterprise id.
 */
using System.Collections.Generic;
using Field.Mobile.DailyLogModule.Extensions;
using Field.Models;
using DralaRix.Telemetry;

namespace Field.Mobile.DailyLogModule.Extensions
{
    public static class DailyLogWeatherExtensions
    {
        public static void AddTelemetryEvent(this DailyLogWeather dailyLogWeather, string subject, string action)
        {
            // A null record gives the same five keys with empty values; the call is not skipped.
            var telemetryParams = new Dictionary<string,string>()
            {
                { "Id", (dailyLogWeather?.Id.ToString() ?? string.Empty) },
                { "ClientId", (dailyLogWeather?.ClientId.ToString() ?? string.Empty) },
                { "DailyLogId", (dailyLogWeather?.DailyLogId.ToString() ?? string.Empty) },
                { "DailyLogClientId", (dailyLogWeather?.DailyLogClientId.ToString() ?? string.Empty) },
                { "Enterprise", (dailyLogWeather?.EnterpriseId.ToString() ?? string.Empty) },
            };

            // subject and action describe the event and are passed through as given.
            Telemetry.TrackEvent("DailyLogModule", subject, action, telemetryParams);
        }
    }
}
