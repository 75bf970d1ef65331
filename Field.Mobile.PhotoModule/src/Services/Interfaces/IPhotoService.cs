/*
 * Declares asynchronous queries and commands over albums, album content, photos, tags and
 * thumbnails. Each is scoped by a numeric album or content id, a client Guid, or a project or
 * project-item identifier. Many reads come in pairs whose names say remote or server, such as
 * GetAlbumContentCountAsync and GetRemoteAlbumContentCountAsync. Paged members take a limit
 * followed by a skip count. Every member except ExtractTagRelationships lets its cancellation
 * token default.
 */
using Field.Models;
using Field.Models.PhotoManagement;
using Field.Models.TagManagement;
using Field.Mobile.Common.Sync;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.PhotoModule.Services.Interfaces
{
    public interface IPhotoService
    {
        Task<List<AlbumContent>> GetAlbumContentAsync(long albumId, CancellationToken token = default);
        Task<AlbumContent> GetAlbumContentByIdAsync(long albumContentId, CancellationToken token = default);
        Task<Album> GetAlbumById(long albumId, CancellationToken token = default);
        /// <summary>
        /// Returns Task with no result, unlike the album lookups that return the Album.
        /// </summary>
        Task GetAlbumTreeAsync(ProjectIdentifier projectIdentifier, CancellationToken token = default);
        /// <summary>
        /// The parameter named projectIdentifier is an int, not the ProjectIdentifier type used
        /// elsewhere.
        /// </summary>
        Task<Album> GetRootAlbum(int projectIdentifier, CancellationToken token = default);
        Task<Album> GetRootAlbumByParentId(long parentId, CancellationToken token = default);
        Task<Album> GetRootAlbumFromService(ProjectIdentifier projectIdentifier, CancellationToken token = default);
        /// <summary>
        /// limit is the page size and skip is the number of items to pass over. Example: limit 20
        /// with skip 40 asks for the third page of 20.
        /// </summary>
        Task<List<AlbumContent>> GetPagedAlbumContentAsync(long albumId, int limit, int skip, CancellationToken token = default);
        Task<int> GetAlbumContentCountAsync(long albumId, CancellationToken token = default);
        Task<int> GetRemoteAlbumContentCountAsync(long albumId, ProjectItemIdentifier identifier, CancellationToken token = default);
        Task<AlbumContent> GetMostRecentPhotoFromAlbumAsync(long albumId, CancellationToken token = default);
        /// <summary>
        /// HasAnnotations comes after the token, so setting it positionally means supplying a token
        /// too. Named arguments avoid that.
        /// </summary>
        Task<Photo> CreatePhoto(AlbumContent album, string name, long fileSize, CapturedPhoto capturedPhoto = null, CancellationToken token = default, bool HasAnnotations = false);
        /// <summary>
        /// The tuple elements are unnamed, so callers read them as Item1 and Item2.
        /// </summary>
        Task<(bool, string)> DeleteItems(List<AlbumContent> deletedItems, CancellationToken token = default);
        Task<Album> AddProjectAlbum(ProjectIdentifier projectIdentifier, CancellationToken token = default);
        Task<List<AlbumContent>> CreateThumbnailUris(ProjectItemIdentifier itemIdentifier, List<AlbumContent> albumContents, CancellationToken token = default);
        /// <summary>
        /// Thumbnail URIs are returned synchronously as strings, with an overload for Photo, while
        /// the list versions are asynchronous.
        /// </summary>
        string CreateThumbnailUri(AlbumContent albumContent, CancellationToken token = default);
        Task CreateThumbnailUrisWithIdentifier(List<ProjectItemIdentifier> itemIdentifiers, CancellationToken token = default);
        Task<AlbumContent> GetAlbumContentByClientIdAsync(Guid clientId, CancellationToken token = default);
        Task GetRemotePagedAlbumContentsAsync(long albumId, ProjectItemIdentifier identifier, int limit, int skip, CancellationToken token = default);
        /// <summary>
        /// albumId is nullable, so callers may pass no album id.
        /// </summary>
        Task GetAlbumsByParentIdAsync(ProjectIdentifier projectIdentifier, long? albumId, CancellationToken token = default);
        Task<ObservableCollection<Tag>> GetTagsRelatingToSelectedPhotos(ObservableCollection<AlbumContent> photos, CancellationToken token = default);
        /// <summary>
        /// Takes observable collections of photos and tags and returns no value.
        /// </summary>
        Task TagPhotosAndMarkForSending(ObservableCollection<AlbumContent> photos, ObservableCollection<Tag> tags, CancellationToken token = default);
        Task RemoveTagsFromPhotosAndMarkForSending(ObservableCollection<AlbumContent> photos, List<Tag> tagsToRemove, CancellationToken token = default);
        string CreateThumbnailUri(Photo photo, CancellationToken token = default);
        /// <summary>
        /// Timeline, paged and tag-filtered photo queries take a PhotoListFilter plus limit and
        /// skip. The timeline query takes limit and skip before the filter, the others after it.
        /// </summary>
        Task<List<Photo>> GetTimelinePhotosAsync(ProjectIdentifier project, int limit, int skip, PhotoListFilter filter, CancellationToken token = default);
        Task<int> GetLocalPhotosCountAsync(ProjectIdentifier projectId, PhotoListFilter filter, CancellationToken token = default);
        Task<int> GetRemotePhotosCountAsync(ProjectIdentifier projectIdentifier, CancellationToken token = default);
        Task<List<Photo>> GetPagedPhotosAsync(ProjectIdentifier projectId, PhotoListFilter filter, int limit, int skip, CancellationToken token = default);
        /// <summary>
        /// The remote paging and full remote photo reads return Task with no result.
        /// </summary>
        Task GetRemotePagingPhotosAsync(ProjectIdentifier projectIdentifier, int limit, int skip, CancellationToken token = default);
        Task GetRemotePhotosAsync(ProjectIdentifier projectIdentifier, CancellationToken token = default);
        Task<List<Photo>> GetTagFilteredPhotosAsync(ProjectIdentifier projectIdentifier, PhotoListFilter filter, int limit, int skip, CancellationToken token = default);
        /// <summary>
        /// The cancellation token here has no default, so every caller must pass one.
        /// </summary>
        Task ExtractTagRelationships(ProjectIdentifier projectIdentifier, List<Photo> photos, CancellationToken token);
        /// <summary>
        /// The server reads take a ProjectIdentifier together with the photo or album id.
        /// </summary>
        Task<AlbumContent> GetPhotoFromServer(ProjectIdentifier identifier, long photoId, CancellationToken token = default);
        Task<List<AlbumContent>> GetAlbumContentFromServer(ProjectIdentifier identifier, long albumId, CancellationToken token = default);
        Task<Album> GetAlbumByIdFromServer(ProjectIdentifier projectIdentifier, long albumId, CancellationToken token = default);
    }
}
