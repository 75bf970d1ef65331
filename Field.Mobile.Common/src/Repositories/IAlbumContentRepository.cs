/*
 * Declares async storage for album contents, looked up by album id, parent album or client Guid.
 * Reads include a page of an album's contents using limit and skip, a count, and the most recent
 * photo. Writes cover upserts by client id, thumbnail URI updates, server updates and deletes by
 * parent or by project.
 */
using Field.Models.PhotoManagement;
using Field.Mobile.Common.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface IAlbumContentRepository : IRepository<AlbumContent>
    {
        Task<AlbumContent> GetAlbumContentById(long? albumId, CancellationToken token);
        Task<List<AlbumContent>> GetAlbumContentsByParentId(long albumId, CancellationToken token);
        Task<List<AlbumContent>> GetPagedAlbumContentById(long albumId, int limit, int skip, CancellationToken token);
        Task<int> GetAlbumContentCount(long albumId, CancellationToken token);
        /// <summary>
        /// These two deletes give the token a default, so it may be omitted.
        /// </summary>
        Task DeleteAlbumContentsByParentId(long identifier, CancellationToken token = default);
        Task<int> DeleteByProjectId(long projectId, CancellationToken token = default);
        Task UpsertByClientId(AlbumContent item, CancellationToken token);
        Task<AlbumContent> GetMostRecentPhotoFromAlbum(long? albumId, CancellationToken token);
        Task UpdateFromServer(Guid clientId, CancellationToken token);
        Task<List<AlbumContent>> GetRecordsPendingDeleteAsync(CancellationToken token);
        Task<AlbumContent> GetAlbumContentByClientId(Guid clientId, CancellationToken token);
        Task UpsertThumbnailUri(Guid clientId, string thumbnailUri, CancellationToken token);
    }
}
