/*
 * Repository contract for Photo records: reads by project, album, id or clientId; send-tracking
 * reads for pending sends, pending deletes and send errors; server merge and failure marking; and
 * filtered, paged listing by project with a PhotoListFilter.
 */
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using Field.Models.PhotoManagement;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface IPhotoRepository : IRepository<Photo>
    {
        Task<List<Photo>> GetPhotosByProjectId(long projectId, CancellationToken token);

        /// <summary>
        /// photoId is nullable, unlike the other keys.
        /// </summary>
        Task<Photo> GetPhotoById(long? photoId, CancellationToken token);

        Task<Photo> GetPhotoByClientId(Guid clientId, CancellationToken token);

        Task<List<Photo>> GetPhotosPendingSend(CancellationToken token);

        Task<List<Photo>> GetPhotosPendingDelete(CancellationToken token);

        Task<List<Photo>> GetAllRecordsPendingSend(CancellationToken token);

        Task<bool> HasRecordsPendingPush(CancellationToken token);

        /// <summary>
        /// Retrieves all photos that have a SendError flag.
        /// </summary>
        /// <param name="token">Cancellation token.</param>
        Task<List<Photo>> GetRecordsWithSendErrorAsync(CancellationToken token);

        /// <summary>
        /// Project ids are long here but int in the paged, count and taken-by reads.
        /// </summary>
        Task<int> DeleteByProjectId(long projectId, CancellationToken token = default(CancellationToken));

        Task UpdateFailedToSend(Guid clientId, CancellationToken token);

        /// <summary>
        /// The upsert is keyed by the photo's clientId.
        /// </summary>
        Task UpsertByClientId(Photo photo, CancellationToken token);

        Task UpdateFromServer(Photo newPhoto, CancellationToken token);

        Task<IEnumerable<Photo>> GetPhotosByParentAlbumId(long albumId, CancellationToken token = default(CancellationToken));

        Task<List<Contact>> GetTakenByProjectId(int projectId, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Takes the same projectId and filter as GetPagedPhotos, so the count matches the set
        /// being paged.
        /// </summary>
        Task<int> GetPhotosCount(int projectId, PhotoListFilter filter, CancellationToken token);

        /// <summary>
        /// limit is the page size and skip is the number of records passed over; for example, limit
        /// 20 with skip 40 asks for the third page.
        /// </summary>
        Task<List<Photo>> GetPagedPhotos(int projectId, PhotoListFilter filter, int limit, int skip, CancellationToken token);

        Task<List<Photo>> ReadFilteredPhotosForProject(int projectId, PhotoListFilter filter, int limit, int skip, CancellationToken token);

        /// <summary>
        /// Adds a list of Guid ids on top of the filter and paging arguments.
        /// </summary>
        Task<List<Photo>> ReadFilteredTagsPhotosForProject(long projectId, PhotoListFilter filter, List<Guid> ids, int limit, int skip, CancellationToken token);
    }
}
