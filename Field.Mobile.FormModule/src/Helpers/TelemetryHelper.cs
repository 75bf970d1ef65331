/*
 * Sends a FormModule usage event tagged only with the project, business unit and enterprise ids
 * taken from a ProjectIdentifier.
 */
using Field.Mobile.Common.Sync;
using System.Collections.Generic;

namespace Field.Mobile.FormModule.Helpers
{
    public class TelemetryHelper
    {
        /// <summary>
        /// Sends a FormModule event tagged with the project, business unit and enterprise ids.
        /// </summary>
        public static void AddTelemetryEvent(ProjectIdentifier projectIdentifier, string subject, string action)
        {
            // These three keys match those sent by FormExtensions.AddTelemetryEvent, which also
            // adds client, context and template entries.
            var properties = new Dictionary<string, string>
            {
                { "Project", projectIdentifier.ProjectId.ToString() },
                { "BusinessUnit", projectIdentifier.BusinessUnitId.ToString() },
                { "Enterprise", projectIdentifier.EnterpriseId.ToString() }
            };

            DralaRix.Telemetry.Telemetry.TrackEvent("FormModule", subject, action, properties);
        }
    }
}
