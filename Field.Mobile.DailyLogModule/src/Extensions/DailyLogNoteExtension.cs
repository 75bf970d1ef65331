/*
 * Sends a telemetry event for a daily log note, tagged with its own ids, its parent log's ids, the
 * enterprise id and the note type id as string properties.
 */
using System.Collections.Generic;
using Field.Mobile.DailyLogModule.Extensions;
using Field.Models;
using DralaRix.Telemetry;

namespace Field.Mobile.DailyLogModule.Extensions
{
    public static class DailyLogNoteExtension
    {
        public static void AddTelemetryEvent(this DailyLogNote dailyLogNote, string subject, string action)
        {
            // When the note is null every key is still sent with an empty value; otherwise the ids
            // come from ToString, and Enterprise holds EnterpriseId.
            var telemetryParams = new Dictionary<string,string>()
            {
                { "Id", (dailyLogNote?.Id.ToString() ?? string.Empty) },
                { "ClientId", (dailyLogNote?.ClientId.ToString() ?? string.Empty) },
                { "DailyLogId", (dailyLogNote?.DailyLogId.ToString() ?? string.Empty) },
                { "DailyLogClientId", (dailyLogNote?.DailyLogClientId.ToString() ?? string.Empty) },
                { "Enterprise", (dailyLogNote?.EnterpriseId.ToString() ?? string.Empty) },
                { "DailyLogNoteTypeId", (dailyLogNote?.DailyLogNoteTypeId.ToString() ?? string.Empty) },
            };

            // It uses the same category string as the other daily log telemetry helpers, so their
            // events group under one module.
            Telemetry.TrackEvent("DailyLogModule", subject, action, telemetryParams);
        }
    }
}
