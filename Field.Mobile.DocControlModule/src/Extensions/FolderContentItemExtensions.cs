/*
 * Sends one telemetry event under the literal "DocControlModule" category, with the folder item's
 * ids, name, parent and type ids as string properties.
 */
using Field.Models;
using DralaRix.Telemetry;

namespace Field.Mobile.DocControlModule.Extensions
{
    public static class FolderContentItemExtensions
    {
        public static void AddTelemetryEvent(this FolderContentItem folderContentItem, string subject, string action)
        {
            // Each value uses ?. and falls back to an empty string, so a null item, or an item
            // whose Name is null, still sends an event with all nine keys rather than throwing.
            var properties = new System.Collections.Generic.Dictionary<string, string>
            {
                     { "Id", folderContentItem?.Id.ToString() ?? string.Empty },
                { "ClientId", folderContentItem?.ClientId.ToString() ?? string.Empty },
                { "Project", folderContentItem?.ProjectId.ToString() ?? string.Empty },
                { "BusinessUnit", folderContentItem?.BusinessUnitId.ToString() ?? string.Empty },
                { "Enterprise", folderContentItem?.EnterpriseId.ToString() ?? string.Empty },
                { "Name", folderContentItem?.Name?.ToString() ?? string.Empty },
                { "ParentId", folderContentItem?.ParentId.ToString() ?? string.Empty},
                { "ObjectTypeId", folderContentItem?.ObjectTypeId.ToString() ?? string.Empty},
                { "FolderTypeId", folderContentItem?.FolderTypeId.ToString() ?? string.Empty}
            };

            Telemetry.TrackEvent("DocControlModule", subject, action, properties);
        }
    }
}
