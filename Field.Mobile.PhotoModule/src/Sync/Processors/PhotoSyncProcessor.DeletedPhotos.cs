/*
 * Sends photos deleted on the device to the server, grouped by project, with each group posted to
 * its own project's delete endpoint. Each group's response, or null when the request threw, goes
 * to ProcessDeleteResult along with one failed-id list that all groups share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs;
using Field.DTOs.PhotoManagement;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models.PhotoManagement;

namespace Field.Mobile.PhotoModule.Sync.Processors
{
    public partial class PhotoSyncProcessor
    {
        /// <summary>
        /// Sends the photos marked as deleted on the device, one request per project, as the album
        /// processor sends deleted albums; ProcessDeleteResult then removes the accepted ones
        /// locally. No photos to send gives Complete.
        /// </summary>
        private async Task<(PushResult pushResult, IEnumerable<Guid> failedClientIds)> PushDeletedPhotos(List<Photo> deletedPhotos, CancellationToken token)
        {
            var failedClientIds = new List<Guid>();
            (PushResult pushResult, IEnumerable<Guid> failedClientIds) result = (new PushResult { PushResultType = PushResultType.Complete }, failedClientIds);
            foreach (var photosGroup in deletedPhotos.GroupBy(d => d.ProjectId))
            {
                var project = await ProjectRepository.Read(photosGroup.Key).ConfigureAwait(false);
                // The project is read from the local repository to build the endpoint, whose path
                // is the camel-cased plural of the type name followed by Delete.
                var endpoint = RequestUriBuilder.BuildEndpoint(new ProjectIdentifier(project), $"{nameof(Photo).CamelCasePlural()}/Delete");

                MobileResponse<List<PhotoDto>> results = null;
                try
                {
                    var dtos = TeamMapper.Instance.Map<List<PhotoDto>>(photosGroup.ToList());
                    results = await RestService.Post<List<PhotoDto>, MobileResponse<List<PhotoDto>>>(endpoint, dtos, token).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    // A failed request is logged rather than rethrown, which leaves results null.
                    Logger?.Log($"[EXCEPTION] - {nameof(PhotoSyncProcessor)}.{nameof(PushDeletedPhotos)} - {ex}");
                }

                // Each pass replaces result, so the push result returned is the one from the last
                // project group.
                result = await ProcessDeleteResult(results, photosGroup.ToList(), failedClientIds, token);
            }

            return result;
        }
    }
}
