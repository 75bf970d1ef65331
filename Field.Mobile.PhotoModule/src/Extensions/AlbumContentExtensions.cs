/*
 * Sends a telemetry event for one album content item. It flattens the item's project, business
 * unit, enterprise, naming, type, id, comment and size fields into a string map. The map goes out
 * under the "PhotoModule" category with the caller's subject and action.
 */
using System.Collections.Generic;
using Field.Models.PhotoManagement;

namespace Field.Mobile.PhotoModule.Extensions
{
    public static class AlbumContentExtensions
    {
        public static void AddTelemetryEvent(this AlbumContent albumContent, string subject, string action)
        {
            // The null-conditional makes every entry an empty string when albumContent is null,
            // instead of throwing. AlbumId and PhotoId take a second ?. so that a null id alone
            // also yields an empty string.
            var properties = new Dictionary<string, string>
            {
                { "Project", albumContent?.ProjectId.ToString() ?? string.Empty },
                { "BusinessUnit", albumContent?.BusinessUnitId.ToString() ?? string.Empty },
                { "Enterprise", albumContent?.EnterpriseId.ToString() ?? string.Empty },
                { "Name", albumContent?.Name ?? string.Empty },
                { "ParentId", albumContent?.ParentId.ToString() ?? string.Empty },
                { "ObjectTypeId", albumContent?.ObjectTypeId.ToString() ?? string.Empty },
                { "AlbumType", albumContent?.AlbumType.ToString() ?? string.Empty },
                { "AlbumId", albumContent?.AlbumId?.ToString() ?? string.Empty },
                { "PhotoId", albumContent?.PhotoId?.ToString() ?? string.Empty },
                { "CommentCount", albumContent?.CommentCount.ToString() ?? string.Empty },
                { "FileSize", albumContent?.FileSize.ToString() ?? string.Empty }
            };

            DralaRix.Telemetry.Telemetry.TrackEvent("PhotoModule", subject, action, properties);
        }
    }
}
