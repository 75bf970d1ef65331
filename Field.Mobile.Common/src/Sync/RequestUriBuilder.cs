using Field.DTOs.Enums;
using Field.Models.Drawings;
using System;
using System.Globalization;

namespace Field.Mobile.Common.Sync
{
    /// <summary>
    /// A collection of static utilities useful for constructing API request urls
    /// Currently tightly coupled to the RestRequest
    /// </summary>
    public static class RequestUriBuilder
    {
        /// <summary>
        /// Gets the latest version of the Mobile API
        /// </summary>
        /// <value>
        /// The mobile API version.
        /// </value>
        public static double MobileApiVersion
        {
            // Read on every call, so each built path uses whatever version is latest at that
            // moment.
            get { return Versioning.GetLatestVersion(); }
        }

        /// <summary>
        /// Returns a request url that resembles "/v415.107/endpoint?query=param&lastSync=date"
        /// Does not prepend the base url
        /// </summary>
        /// <param name="endpoint">The URL.</param>
        /// <param name="lastSync">The last synchronize.</param>
        /// <returns></returns>
        public static string BuildEndpoint(string endpoint, DateTimeOffset? lastSync = null)
        {
            return BuildVersionedRequest(endpoint, lastSync);
        }

        /// <summary>
        /// Uses the provided url and builds the new endpoint request
        /// </summary>
        /// <param name="baseUrl"></param>
        /// <param name="endpoint"></param>
        /// <param name="lastSync"></param>
        /// <returns></returns>
        public static string BuildEndpoint(string baseUrl, string endpoint, DateTimeOffset? lastSync = null)
        {
            // The base url is joined with one slash, so a trailing slash on baseUrl gives a double
            // slash.
            return BuildVersionedRequest($"{baseUrl}/{endpoint}", lastSync);
        }

        /// <summary>
        /// Returns a request url that resembles "enterprises/00000000-0000-0000-0000-000000000001/endpoint?query=param"
        /// </summary>
        /// <param name="enterpriseId">The enterprise identifier.</param>
        /// <param name="endpoint">The endpoint.</param>
        /// <param name="lastSync">The last synchronize.</param>
        /// <returns></returns>
        public static string BuildEndpoint(int enterpriseId, string endpoint, DateTimeOffset? lastSync = null)
        {
            var request = $"enterprises/{enterpriseId}/{endpoint}";
            return BuildVersionedRequest(request, lastSync);
        }

        /// <summary>
        /// Returns a request url that resembles "enterprises/00000000-0000-0000-0000-000000000001/businessUnits/44000000-0000-0000-0000-000000000001/endpoint?query=param"
        /// Will return an empty url for an business unit id of zero
        /// </summary>
        /// <param name="enterpriseId">The enterprise identifier.</param>
        /// <param name="businessUnitId">The business unit identifier.</param>
        /// <param name="endpoint">The endpoint.</param>
        /// <param name="lastSync">The last synchronize.</param>
        /// <returns></returns>
        public static string BuildEndpoint(int enterpriseId, long businessUnitId, string endpoint = null, DateTimeOffset? lastSync = null)
        {
            // A null endpoint gives the business unit path itself; zero ids are still written into
            // the path.
            var request = $"enterprises/{enterpriseId}/businessUnits/{businessUnitId}";
            if (endpoint != null)
            {
                request += $"/{endpoint}";
            }
            return BuildVersionedRequest(request, lastSync);
        }

        /// <summary>
        /// Builds the endpoint.
        /// </summary>
        /// <param name="projectIdentifier">The project identifier.</param>
        /// <param name="endpoint">The endpoint.</param>
        /// <param name="lastSync">The last synchronize.</param>
        /// <returns></returns>
        public static string BuildEndpoint(ProjectIdentifier projectIdentifier, string endpoint = null,
            DateTimeOffset? lastSync = null)
        {
            var request = new TeamUriBuilder().ProjectEndpoint(projectIdentifier)
                .BuildVersionedEndpoint();

            if (endpoint != null)
                request += ($"/{endpoint}");

            // The project path is already versioned by TeamUriBuilder, so BuildVersionedRequest is
            // not used here, which would add a second version prefix.
            return GetLastSyncQueryParam(request, lastSync) ?? "";
        }


        /// <summary>
        /// Builds the endpoint.
        /// </summary>
        /// <param name="version">The drawing version.</param>
        /// <param name="endpoint">The endpoint.</param>
        /// <param name="lastSync">The last synchronize.</param>
        /// <returns></returns>
        public static string BuildEndpoint(DrawingVersion version, string endpoint = null,
            DateTimeOffset? lastSync = null)
        {
            var request = new TeamUriBuilder().Enterprises(version.EnterpriseId)
                    .BusinessUnits(version.BusinessUnitId)
                    .Projects(version.ProjectId)
                    .Drawings(version.DrawingId)
                    .Versions(version.Id)
                    .Markups()
                    .BuildVersionedEndpoint();

            if (endpoint != null)
                request += ($"/{endpoint}");

            return GetLastSyncQueryParam(request, lastSync) ?? "";
        }


        /// <summary>
        /// Builds the endpoint.
        /// </summary>
        /// <param name="itemIdentifier">The item identifier.</param>
        /// <param name="endpoint">The endpoint.</param>
        /// <param name="lastSync">The last synchronize.</param>
        /// <returns></returns>
        public static string BuildEndpoint(ProjectItemIdentifier itemIdentifier, string endpoint = null, DateTimeOffset? lastSync = null)
        {
            // Starts from the project path with no endpoint and no lastSync; both are added once,
            // at the end.
            var request = BuildEndpoint(itemIdentifier.ProjectIdentifier);

            // Types without a case add no segment, so the item id then follows the project path
            // directly.
            switch (itemIdentifier.ItemEntityType)
            {
                case WorkItemEntityType.Rfi:
                    request += "/rfis";
                    break;
                case WorkItemEntityType.DailyLog:
                    request += "/dailylogs";
                    break;
                case WorkItemEntityType.Folder:
                    request += "/folders";
                    break;
                case WorkItemEntityType.Document:
                    request += "/documents";
                    break;
                case WorkItemEntityType.Submittal:
                    request += "/submittals";
                    break;
                case WorkItemEntityType.Issue:
                    request += "/issues";
                    break;
                case WorkItemEntityType.Drawing:
                    request += "/drawingManagement";
                    break;
                case WorkItemEntityType.DrawingVersion:
                    request += "/drawingManagement";
                    // These two types overwrite any endpoint passed in, so the caller's endpoint
                    // is dropped; for example a DrawingVersion with id 7 ends in
                    // /drawingManagement/7/versions.
                    endpoint = "versions";
                    break;
                case WorkItemEntityType.DrawingRevision:
                    request += "/drawingManagement";
                    endpoint = "revisions";
                    break;
                case WorkItemEntityType.ProjectForm:
                    request += "/Forms";
                    break;
            }

            // Forms are addressed by client id in the path; every other type by the numeric
            // ItemId, which may be zero.
            if(itemIdentifier.ItemEntityType == WorkItemEntityType.ProjectForm)
            {
                request += $"/{itemIdentifier.ItemClientId}";
            }
            else
            {
                request += $"/{itemIdentifier.ItemId}";
            }

            if (endpoint != null)
                request += ($"/{endpoint}");

            request = GetLastSyncQueryParam(request, lastSync);

            return request;
        }

        //default datetimeoffset doesn't convert to universal time; setting the 'z' doesn't change the date as compared to assuming universal time
        private static string BuildVersionedRequest(string request, DateTimeOffset? lastSync = null)
        {
            // The lastSync query is added before the version prefix, which only goes at the front
            // and never touches the query.
            return $"v{MobileApiVersion.ToString(CultureInfo.InvariantCulture)}/{GetLastSyncQueryParam(request, lastSync)}";
        }

        /// <summary>
        /// Gets the last synchronize query parameter.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="lastSync">The last synchronize.</param>
        /// <returns></returns>
        public static string GetLastSyncQueryParam(string request, DateTimeOffset? lastSync = null)
        {
            // Converted to UTC in round-trip format and the "+00:00" offset shortened to "Z", for
            // example 2:30 PM at +02:00 becomes ...T12:30:00.0000000Z.
            var queryParam = lastSync.HasValue
                ? $"lastSync={lastSync.Value.ToUniversalTime().ToString("o")
                    .Replace("+00:00", "Z")}"
                : "";

            // An existing query string gets "&", otherwise "?" starts one; the timestamp is not
            // URL-encoded.
            return string.IsNullOrEmpty(queryParam)
                ? request
                : (request.Contains("?") ? $"{request}&{queryParam}" : $"{request}?{queryParam}");
        }
    }
}
