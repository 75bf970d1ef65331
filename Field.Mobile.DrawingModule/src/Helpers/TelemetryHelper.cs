/*
 * Sends drawing-module telemetry events. Each overload copies identifier fields into a string
 * dictionary and tracks it with the given subject and action. The ProjectItemIdentifier overload
 * adds ItemId and ItemClientId to the project, business unit and enterprise ids.
 */
using Field.Mobile.Common.Sync;
using System.Collections.Generic;
using DralaRix.Telemetry;

namespace Field.Mobile.DrawingModule.Helpers
{
	public class TelemetryHelper
	{
		public static void AddTelemetryEvent(ProjectItemIdentifier projectIdentifier, string subject, string action)
		{
			Dictionary<string, string> dict = new Dictionary<string, string>()
			{
                { "ItemId", projectIdentifier.ItemId.ToString() ?? string.Empty},
				{ "ItemClientId", projectIdentifier.ItemClientId.ToString() ?? string.Empty},
				{ "ProjectId", projectIdentifier.ProjectId.ToString() ?? string.Empty},
				{ "BusinessUnitId", projectIdentifier.BusinessUnitId.ToString() ?? string.Empty},
				{ "EnterpriseId", projectIdentifier.EnterpriseId.ToString() ?? string.Empty},
			};

			// nameof on a namespace yields only its last segment, so the event category is
			// "DrawingModule".
			Telemetry.TrackEvent(nameof(Field.Mobile.DrawingModule), subject, action, dict);
		}

        public static void AddTelemetryEvent(ProjectIdentifier projectIdentifier, string subject, string action)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>()
            {
                { "ProjectId", projectIdentifier.ProjectId.ToString() ?? string.Empty},
                { "BusinessUnitId", projectIdentifier.BusinessUnitId.ToString() ?? string.Empty},
                { "EnterpriseId", projectIdentifier.EnterpriseId.ToString() ?? string.Empty},
            };

            Telemetry.TrackEvent(nameof(Field.Mobile.DrawingModule), subject, action, dict);
        }
    }
}
