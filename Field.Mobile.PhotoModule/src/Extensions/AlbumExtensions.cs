/*
 * Sends a telemetry event for an album under the "PhotoModule" category. It flattens the album's
 * project hierarchy, name, parent, child flag and type into string properties.
 */
using System.Collections.Generic;
using Field.Models.PhotoManagement;

namespace Field.Mobile.PhotoModule.Extensions
{
    public static class AlbumExtensions
    {
        public static void AddTelemetryEvent(this Album album, string subject, string action)
        {
            // If album is null, each ?. chain yields null and ?? turns it into an empty string, so
            // every key is still present.
            var properties = new Dictionary<string, string>
            {
                { "Project", album?.ProjectId.ToString() ?? string.Empty },
                { "BusinessUnit", album?.BusinessUnitId.ToString() ?? string.Empty },
                { "Enterprise", album?.EnterpriseId.ToString() ?? string.Empty },
                { "Name", album?.Name ?? string.Empty },
                { "ParentId", album?.ParentId.ToString() ?? string.Empty },
                { "HasChildren", album?.HasChildren.ToString() ?? string.Empty },
                { "ObjectTypeId", album?.ObjectTypeId.ToString() ?? string.Empty },
                { "AlbumType", album?.AlbumType.ToString() ?? string.Empty }
            };

            DralaRix.Telemetry.Telemetry.TrackEvent("PhotoModule", subject, action, properties);
        }
    }
}
