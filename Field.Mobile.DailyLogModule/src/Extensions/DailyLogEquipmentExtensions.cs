/*
 * Reports a telemetry event for a daily log equipment entry and sends its identifiers as string
 * properties under the DailyLogModule category.
 */
using System.Collections.Generic;
using Field.Models;
using DralaRix.Telemetry;

namespace Field.Mobile.DailyLogModule.Extensions
{
    public static class DailyLogEquipmentExtensions
    {
        public static void AddTelemetryEvent(this DailyLogEquipment dailyLogEquipment, string subject, string action)
        {
            // A null entry still sends every key with an empty value, because ?. gives null and ??
            // puts in an empty string; the "Enterprise" key holds EnterpriseId.
            var telemetryParams = new Dictionary<string,string>()
            {
                { "Id", (dailyLogEquipment?.Id.ToString() ?? string.Empty) },
                { "ClientId", (dailyLogEquipment?.ClientId.ToString() ?? string.Empty) },
                { "DailyLogId", (dailyLogEquipment?.DailyLogId.ToString() ?? string.Empty) },
                { "DailyLogClientId", (dailyLogEquipment?.DailyLogClientId.ToString() ?? string.Empty) },
                { "Enterprise", (dailyLogEquipment?.EnterpriseId.ToString() ?? string.Empty) },
                { "EquipmentId", (dailyLogEquipment?.EquipmentId.ToString() ?? string.Empty) },
                { "EquipmentClientId", (dailyLogEquipment?.EquipmentClientId.ToString() ?? string.Empty) },
            };

           // subject and action are passed through unchanged, together with the module name.
           Telemetry.TrackEvent("DailyLogModule", subject, action, telemetryParams);
        }
    }
}
