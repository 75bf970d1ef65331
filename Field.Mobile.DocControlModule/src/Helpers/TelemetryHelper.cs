/*
 * Two overloads that send a telemetry event under the DocControlModule category. The first tags it
 * with the project's enterprise, business unit and project ids. The second adds item identifiers
 * and a document name.
 */
using System.Collections.Generic;

using Field.Mobile.Common.Sync;
using DralaRix.Telemetry;

namespace Field.Mobile.DocControlModule.Helpers
{
    public static class TelemetryHelper
    {
        public static void AddTelemetryEvent(ProjectIdentifier projectIdentifier, string subject, string action)
        {
            
            var properties = new Dictionary<string, string>
            {
                { "Project", projectIdentifier.ProjectId.ToString() ?? string.Empty },
                { "BusinessUnit", projectIdentifier.BusinessUnitId.ToString() ?? string.Empty },
                { "Enterprise", projectIdentifier.EnterpriseId.ToString() ?? string.Empty }
            };

            // nameof(DocControlModule) yields the plain string "DocControlModule", the same
            // category FolderContentItemExtensions passes as a literal.
            Telemetry.TrackEvent(nameof(DocControlModule), subject, action, properties);
        }

        public static void AddTelemetryEvent(ProjectItemIdentifier projectItemIdentifier, string subject, string action, string documentName)
        {

            // documentName falls back to an empty string when null, so the DocumentName key is
            // always sent.
            var properties = new Dictionary<string, string>
            {
                { "ItemId", projectItemIdentifier.ProjectId.ToString() ?? string.Empty },
                { "ItemClientId", projectItemIdentifier.ItemClientId.ToString() ?? string.Empty },
                { "ItemEntityType", projectItemIdentifier.ItemEntityType.ToString() ?? string.Empty },
                { "Project", projectItemIdentifier.ProjectId.ToString() ?? string.Empty },
                { "BusinessUnit", projectItemIdentifier.BusinessUnitId.ToString() ?? string.Empty },
                { "Enterprise", projectItemIdentifier.EnterpriseId.ToString() ?? string.Empty },
                { "DocumentName", documentName ?? string.Empty }
            }; 

            Telemetry.TrackEvent(nameof(DocControlModule), subject, action, properties);
        }
    }
}
