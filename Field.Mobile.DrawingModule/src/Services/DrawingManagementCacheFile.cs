/*
 * Downloads the file for one drawing version so the document cache can store it. DrawingVersion
 * must be set before FetchDocumentDataAsync runs, because its IDs build the request URI. The fetch
 * first asks for the version's details, then downloads the blob those details point to. A failed
 * status, an empty result, a missing blob or any exception all lead to a null stream. Updating
 * removes no other cache files and leaves metadata unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.DocumentCache;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Models.Drawings;
using Unity;

namespace Field.Mobile.DrawingModule.Services
{
    public class DrawingManagementCacheFile : CacheFile
    {
        private IRestService _restService;

        [Dependency]
        public ICustomAnnotationRepository AnnotationRepository { get; set; }

        public DrawingVersion DrawingVersion { get; set; }
        public DrawingManagementCacheFile(IRestService restService)
        {
            _restService = restService;
        }

        public async override Task<IEnumerable<CacheFile>> DocumentsToDeleteAfterUpdating()
        {
            // An empty sequence means no other cache entries are deleted after this one updates.
            return Enumerable.Empty<CacheFile>();
        }

        public async override Task<CacheFile> UpdateDocumentMetadata() // No implementation. DrawingItems currently does not have a Last Updated DateTime
        {

            // Returns this same instance unchanged.
            return this;
        }

        public override async Task<Stream> FetchDocumentDataAsync()
        {
            var coreDrawing = DrawingVersion;

            Stream drawingStream = null;
            // The token goes only to the version request, and the source is disposed once both
            // requests finish.
            using (var cts = new CancellationTokenSource())
            {
                // Path segments go from enterprise down to version, and the version segment uses
                // DrawingVersion.Id.
                var drawingUri = new TeamUriBuilder()
                    .Enterprises(coreDrawing.EnterpriseId)
                    .BusinessUnits(coreDrawing.BusinessUnitId)
                    .Projects(coreDrawing.ProjectId)
                    .Drawings(coreDrawing.DrawingId)
                    .Versions(coreDrawing.Id)
                    .BuildVersionedEndpoint();

                try
                {
                    var versionResponse = await _restService.GetMobileResponse<ExpandedDrawingVersionDto>(drawingUri, cts.Token);

                    // Any status other than 200, or a null body, returns null without a file
                    // request.
                    if (versionResponse.HttpStatusCode != System.Net.HttpStatusCode.OK || versionResponse.Result == null)
                        return drawingStream;

                    var drawingVersionDto = versionResponse.Result;
                    // Without a blob, drawingStream stays null and null is returned.
                    if (drawingVersionDto.Blob != null)
                    {
                        var fileSize = drawingVersionDto.Blob.Size;
                        drawingStream = await _restService.GetFile(drawingVersionDto.Blob);
                    }
                    
                }
                catch (Exception ex)
                {
                    // The exception is logged to the console and swallowed, so callers see only a
                    // null stream.
                    Console.WriteLine($"[DrawingManagementCacheFile][FetchDocumentDataAsync] - Exception - {ex.Message}");
                }
            }

            return drawingStream;
        }
    }
}
