/*
 * Sends a "PhotoModule" telemetry event tagged with just the project, business unit and enterprise
 * ids.
 */
using Field.Mobile.Common.Sync;
using System.Collections.Generic;

namespace Field.Mobile.PhotoModule.Helpers
{
    public class TelemetryHelper
    {
        /// <summary>
        /// projectIdentifier must not be null, because its members are read without a
        /// null-conditional. The ?? fallbacks only guard the result of ToString.
        /// </summary>
        public static void AddTelemetryEvent(ProjectIdentifier projectIdentifier, string subject, string action)
        {
            var properties = new Dictionary<string, string>
            {
                { "Project", projectIdentifier.ProjectId.ToString() ?? string.Empty },
                { "BusinessUnit", projectIdentifier.BusinessUnitId.ToString() ?? string.Empty },
                { "Enterprise", projectIdentifier.EnterpriseId.ToString() ?? string.Empty }
            };

            DralaRix.Telemetry.Telemetry.TrackEvent("PhotoModule", subject, action, properties);
        }
    }
}
