using AutoMapper;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.DTOs.PhotoManagement;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.PhotoModule.Comparers;
using Field.Mobile.PhotoModule.Services.Interfaces;
using Field.Models;
using Field.Models.Authorization;
using Field.Models.PhotoManagement;
using Field.Models.RelationshipManagement;
using Field.Models.TagManagement;
using Field.Strings;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using Common.Events;

namespace Field.Mobile.PhotoModule.Services
{
    /// <summary>
    /// Service that syncs albums, album contents, photos and photo-tag relationships between the
    /// server and the device store. Local reads swallow cancellation and return an empty, default
    /// or null value instead of throwing, so callers must treat those values as "nothing loaded"
    /// rather than as proof that no data exists.
    /// </summary>
    public class PhotoService : BaseService, IPhotoService
    {
        #region Injected Services

        /// <summary>
        /// Get Photo from database
        /// </summary>
        [Dependency]
        public Common.Repositories.IPhotoRepository PhotoRepository { get; set; }

        /// <summary>
        /// Get Album from database
        /// </summary>
        [Dependency]
        public IAlbumRepository AlbumRepository { get; set; }

        /// <summary>
        /// Get AlbumContent from database
        /// </summary>
        [Dependency]
        public IAlbumContentRepository AlbumContentRepository { get; set; }

        /// <summary>
        /// RestService
        /// </summary>
        [Dependency]
        public IRestService RestService { get; set; }

        /// <summary>
        /// Get project info from database
        /// </summary>
        [Dependency]
        public IProjectService ProjectService { get; set; }

        /// <summary>
        /// Lets us know if we're online or not.
        /// </summary>
        [Dependency]
        public IConnectionService ConnectionService { get; set; }

        /// <summary>
        /// Event Aggregator (Prism)
        /// </summary>
        [Dependency]
        public IEventAggregator EventAggregator { get; set; }

        /// <summary>
        /// Treats relationship between two entities in Field
        /// </summary>
        [Dependency]
        public IRelationshipRepository RelationshipRepository { get; set; }

        /// <summary>
        /// Treats all Tags for our tag management
        /// </summary>
        [Dependency]
        public ITagRepository TagRepository { get; set; }

        /// <summary>
        /// Handles setting Guids for offline users
        /// </summary>
        [Dependency]
        public IGuidLookupService<Relationship> GuidLookupService { get; set; }

        /// <summary>
        /// Responsible for Sync Info
        /// </summary>
        [Dependency]
        public ISyncInfoService SyncInfoService { get; set; }
        #endregion

        #region Album Content Methods

        /// <summary>
        /// Asynchronously retrieves the RootAlbum for the provided projectIdentifier.
        /// </summary>
        /// <param name="projectIdentifier">The identifier for the project</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        /// <returns>Returns a RootAlbum object converted from the AlbumDto response.</returns>
        public async Task<Album> GetRootAlbumFromService(ProjectIdentifier projectIdentifier, CancellationToken token = default(CancellationToken))
        {
            try
            {
                // Offline, nothing is requested and the method returns null.
                if (ConnectionService.IsOnline())
                {
                    var methodIdentifier = "[IPhotoService : GetRootAlbumFromService]";

                    var sb = new System.Text.StringBuilder();

                    // The message builder allows several checks to be added later. Today the only
                    // failure is an empty project, which returns null before any request is made.
                    if (projectIdentifier.Equals(ProjectIdentifier.Empty))
                    {
                        sb.AppendLine("projectIdentifier cannot be empty.");
                    }

                    if (sb.Length > 0)
                    {
                        Logger?.Log("Error pulling full album tree " + Environment.NewLine + " " + sb.ToString());
                        return null;
                    }

                    var requestUriRoot = new TeamUriBuilder()
                        .ProjectEndpoint(projectIdentifier)
                        .Albums()
                        .AddSection("root")
                        .BuildVersionedEndpoint();

                    var responseRoot = await RestService.GetMobileResponse<AlbumDto>(requestUriRoot, token);

                    if (responseRoot.HttpStatusCode == HttpStatusCode.OK)
                    {
                        var albumDto = responseRoot.Result;
                        var upsertLogTimer = Logger.LogTimer($"{methodIdentifier} - [DB Upsert : {projectIdentifier.ProjectId}]");

                        // An OK response with a null body returns an empty, unsaved Album rather
                        // than null, so callers cannot tell it apart from a real album by null
                        // alone.
                        var rootAlbum = new Album();

                        if (albumDto != null)
                        {
                            rootAlbum = TeamMapper.Instance.Map<Album>(albumDto);
                            await AlbumRepository.Upsert(rootAlbum, token).ConfigureAwait(false);
                        }

                        upsertLogTimer.Log();
                        return rootAlbum;
                    }
                    Logger.Log($"FAILED: {nameof(PhotoService)} - {nameof(GetRootAlbumFromService)} - {responseRoot.HttpStatusCode}");
                }
            }
            catch (OperationCanceledException e)
            {
                Logger.Log($"[OPERATION CANCELED] -  {nameof(PhotoService)} - {nameof(GetRootAlbumFromService)} - {e.Message}");
            }
            catch (Exception e)
            {
                Logger?.Log($"[EXCEPTION : {typeof(Exception)}] - {nameof(GetRootAlbumFromService)} - {e.Message}");
            }

            return null;
        }

        /// <summary>
        /// Asynchronously retrieves the full album tree for the provided projectIdentifier.
        /// </summary>
        /// <param name="projectIdentifier">The identifier for the project</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        /// <returns>Returns a list of albums and their sub album/albumContent</returns>
        public async Task GetAlbumTreeAsync(ProjectIdentifier projectIdentifier, CancellationToken token = default(CancellationToken))
        {
            try
            {
                var methodIdentifier = "[IPhotoService : GetAlbumTreeAsync]";

                var sb = new System.Text.StringBuilder();

                if (projectIdentifier.Equals(ProjectIdentifier.Empty))
                {
                    sb.AppendLine("projectIdentifier cannot be empty.");
                }

                // Unlike the other fetches, an empty project is only logged here and the request
                // still goes out.
                if (sb.Length > 0)
                {
                    Logger?.Log("Error pulling full album tree " + Environment.NewLine + " " + sb.ToString());
                }

                var requestUri = new TeamUriBuilder()
                    .ProjectEndpoint(projectIdentifier)
                    .Albums()
                    .AddSection("tree")
                    .BuildVersionedEndpoint();

                var response = await RestService.GetMobileResponse<List<AlbumDto>>(requestUri, token);

                if (response.HttpStatusCode == HttpStatusCode.OK)
                {
                    var albumDtos = response.Result;

                    var upsertLogTimer = Logger.LogTimer($"{methodIdentifier} - [DB Upsert : {projectIdentifier.ProjectId}]");

                    var treeAlbum = new Album();

                    // A null body on an OK response throws here and is logged by the generic
                    // catch.
                    foreach (var albumDto in albumDtos)
                    {
                        treeAlbum = TeamMapper.Instance.Map<Album>(albumDto);
                        await AlbumRepository.Upsert(treeAlbum, token).ConfigureAwait(false);
                    }

                    upsertLogTimer.Log();
                }
                else
                {
                    Logger.Log($"FAILED: {nameof(PhotoService)} - {nameof(GetAlbumTreeAsync)} - {response.HttpStatusCode}");
                }
            }
            catch (OperationCanceledException e)
            {
                Logger.Log($"[OPERATION CANCELED] -  {nameof(PhotoService)} - {nameof(GetAlbumTreeAsync)} - {e.Message}");
            }
            catch (Exception e)
            {
                Logger?.Log($"[EXCEPTION : {typeof(Exception)}] - {nameof(GetAlbumTreeAsync)} - {e.Message}");
            }
        }

        /// <summary>
        /// Asynchronously retrieves all albums with the provided parentId and their subalbums.
        /// </summary>
        /// <param name="projectIdentifier">The identifier for this item's project.</param>
        /// <param name="albumId">The parent of these items.</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        /// <returns>Returns a list of AlbumDtos with the provided parentId and it's subalbums.</returns>
        public async Task GetAlbumsByParentIdAsync(ProjectIdentifier projectIdentifier, long? albumId, CancellationToken token = default(CancellationToken))
        {
            try
            {
                var methodIdentifier = "[IPhotoService : GetAlbumsByParentIdAsync]";

                if (projectIdentifier.Equals(ProjectIdentifier.Empty))
                {
                    Logger?.Log($"projectIdentifier cannot be empty. Error pulling albums by ParentId");
                    return;
                }

                var requestUri = new TeamUriBuilder()
                    .ProjectEndpoint(projectIdentifier)
                    .Albums(albumId)
                    .AddSection("Children")
                    .BuildVersionedEndpoint();

                var response = await RestService.GetMobileResponse<List<AlbumDto>>(requestUri, token);

                if (response.HttpStatusCode == HttpStatusCode.OK)
                {
                    var albumDtos = response.Result;
                    if (albumDtos != null)
                    {
                        var upsertLogTimer = Logger.LogTimer($"{methodIdentifier} - [DB Upsert : {projectIdentifier.ProjectId}]");

                        Album album = new Album();

                        foreach (var albumDto in albumDtos)
                        {
                            album = TeamMapper.Instance.Map<Album>(albumDto);
                            await AlbumRepository.Upsert(album, token).ConfigureAwait(false);
                        }

                        upsertLogTimer.Log();
                    }
                }
                else
                {
                    Logger.Log($"FAILED: {nameof(PhotoService)} - {nameof(GetAlbumsByParentIdAsync)} - {response.HttpStatusCode}");
                }
            }
            catch (OperationCanceledException e)
            {
                Logger.Log($"[OPERATION CANCELED] -  {nameof(PhotoService)} - {nameof(GetAlbumsByParentIdAsync)} - {e.Message}");
            }
            catch (Exception e)
            {
                Logger?.Log($"[EXCEPTION : {typeof(Exception)}] - {nameof(GetAlbumsByParentIdAsync)} - {e.Message}");
            }
        }

        /// <summary>
        /// Asynchronously retrieves all album contents with the provided parentId.
        /// </summary>
        /// <param name="albumId">The parent of these items.</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        /// <returns>Returns a list of AlbumContents with the provided parentId.</returns>
        public async Task<List<AlbumContent>> GetAlbumContentAsync(long albumId, CancellationToken token = default(CancellationToken))
        {
            var albumContents = new List<AlbumContent>();
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    cts.Token.ThrowIfCancellationRequested();

                    albumContents = await AlbumContentRepository.GetAlbumContentsByParentId(albumId, cts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException) { }
            }

            return albumContents;
        }

        /// <summary>
        /// Asynchronously retrieves an album content object by offline identifier.
        /// </summary>
        /// <param name="clientId">The offline identifier.</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        /// <returns>Returns an album content object</returns>
        public async Task<AlbumContent> GetAlbumContentByClientIdAsync(Guid clientId, CancellationToken token = default(CancellationToken))
        {
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    cts.Token.ThrowIfCancellationRequested();

                    return await AlbumContentRepository.GetAlbumContentByClientId(clientId, cts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException) { }
            }

            return new AlbumContent();
        }

        /// <summary>
        /// Asynchronously retrieves the RootAlbum
        /// </summary>
        /// <param name="projectId">The projectId of the project we want to get the root album for</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        public async Task<Album> GetRootAlbum(int projectId, CancellationToken token = default(CancellationToken))
        {
            var album = new Album();
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    cts.Token.ThrowIfCancellationRequested();
                    album = await AlbumRepository.GetRootAlbumByProjectId(projectId, cts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException) { }
            }
            return album;
        }

        /// <summary>
        /// Asynchronously retrieves the RootAlbum
        /// </summary>
        /// <param name="parentId">Parent Id of the albums we're looking for</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        public async Task<Album> GetRootAlbumByParentId(long parentId, CancellationToken token = default(CancellationToken))
        {
            var album = new Album();
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    cts.Token.ThrowIfCancellationRequested();
                    album = await AlbumRepository.GetAlbumById(parentId, cts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException) { }
            }
            return album;
        }

        /// <summary>
        /// Asynchronously retrieves the AlbumContent
        /// </summary>
        /// <param name="albumContentId">AlbumContentId of the album we want to retrieve</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        public async Task<AlbumContent> GetAlbumContentByIdAsync(long albumContentId, CancellationToken token = default(CancellationToken))
        {
            var albumContent = new AlbumContent();
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    cts.Token.ThrowIfCancellationRequested();
                    albumContent = await AlbumContentRepository.GetAlbumContentById(albumContentId, cts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException) { }
            }

            return albumContent;
        }

        /// <summary>
        /// Asynchronously retrieves the Album
        /// </summary>
        /// <param name="albumId">AlbumId of the album we want to retrieve</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        public async Task<Album> GetAlbumById(long albumId, CancellationToken token = default(CancellationToken))
        {
            // Zero is treated as "no album" and returns null without reading the store.
            if (albumId == 0)
                return null;

            Album album = null;
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    cts.Token.ThrowIfCancellationRequested();
                    album = await AlbumRepository.GetAlbumById(albumId, cts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException) { }
            }

            return album;
        }

        /// <summary>
        /// Asynchronously retrieves a limited set of album contents with the provided parentId.
        /// </summary>
        /// <param name="albumId">The parent of these items.</param>
        /// <param name="limit">The limit on the set of Album Content to return.</param>
        /// <param name="skip">The amount of albums to skip.</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        /// <returns>Returns a list of AlbumContents with the provided parentId.</returns>
        public async Task<List<AlbumContent>> GetPagedAlbumContentAsync(long albumId, int limit, int skip, CancellationToken token = default(CancellationToken))
        {
            var albumContents = new List<AlbumContent>();
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    cts.Token.ThrowIfCancellationRequested();

                    albumContents = await AlbumContentRepository.GetPagedAlbumContentById(albumId, limit, skip, cts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException) { }
            }

            return albumContents;
        }

        /// <summary>
        /// Asynchronously retrieves a limited set of album contents with the provided parentId remote.
        /// </summary>
        /// <param name="albumId">The parent of these items.</param>
        /// <param name="identifier">The identifier for this item's project.</param>
        /// <param name="limit">The limit on the set of Album Content to return.</param>
        /// <param name="skip">The amount of albums to skip.</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        public async Task GetRemotePagedAlbumContentsAsync(long albumId, ProjectItemIdentifier identifier, int limit, int skip, CancellationToken token = default(CancellationToken))
        {
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    cts.Token.ThrowIfCancellationRequested();

                    var requestPagedAlbumContentsUri = new TeamUriBuilder()
                                .ProjectItemEndpoint(identifier)
                                .AddSection("Contents")
                                .Skip(skip)
                                .Limit(limit)
                                .BuildVersionedEndpoint();

                    // The request uses the caller's token rather than the linked one, so
                    // cancelling BaseService.Token does not stop the HTTP call.
                    var albumContentResponse = await RestService.GetMobileResponse<List<AlbumContentDto>>(requestPagedAlbumContentsUri, token);

                    if (albumContentResponse != null)
                    {
                        if (albumContentResponse.HttpStatusCode == HttpStatusCode.OK)
                        {
                            if (albumContentResponse.Result != null)
                            {
                                var albumContentList = TeamMapper.Instance.Map<List<AlbumContent>>(albumContentResponse.Result);

                                if (albumContentList.Any())
                                {
                                    var albumIdentifiers = new List<ProjectItemIdentifier>();

                                    foreach (var album in albumContentList)
                                    {
                                        // Child albums get no thumbnail here. Their identifiers
                                        // are published so subscribers can load album thumbnails
                                        // separately, for example through
                                        // CreateThumbnailUrisWithIdentifier.
                                        if (album.ObjectTypeId == (int)ObjectType.Album)
                                        {
                                            var albumIdentifier = new ProjectItemIdentifier(album);
                                            albumIdentifiers.Add(albumIdentifier);
                                        }
                                        else
                                        {
                                            album.ThumbnailUri = CreateThumbnailUri(album, token);
                                        }
                                    }
                                    // The event is published after the upsert, so listeners
                                    // reading the store see the new page.
                                    await AlbumContentRepository.UpsertAll(albumContentList, token);

                                    EventAggregator.GetEvent<AlbumContentProgressiveLoadSuccessful>().Publish(albumIdentifiers);
                                }
                            }
                        }
                    }
                }
                catch (OperationCanceledException) { }
                catch (Exception e)
                {
                    Logger?.Log($"[ERROR] - Failed to fetch paged album content - Type: {e.GetType()} - Message: {e.Message}");
                }
            }
        }

        /// <summary>
        /// Retrives the count of items in the specified Album
        /// </summary>
        /// <param name="albumId">Album we want the count of contents from</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        public async Task<int> GetAlbumContentCountAsync(long albumId, CancellationToken token = default(CancellationToken))
        {
            var count = 0;
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    cts.Token.ThrowIfCancellationRequested();

                    count = await AlbumContentRepository.GetAlbumContentCount(albumId, cts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException) { }
            }
            return count;
        }

        /// <summary>
        /// Retrives the count of items in the specified Album from the server
        /// </summary>
        /// <param name="albumId">Album we want the count of contents from</param>
        /// <param name="identifier">The identifier for this item's project.</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        public async Task<int> GetRemoteAlbumContentCountAsync(long albumId, ProjectItemIdentifier identifier, CancellationToken token = default(CancellationToken))
        {
            var count = 0;
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    cts.Token.ThrowIfCancellationRequested();

                    var requestAlbumCountUri = new TeamUriBuilder()
                                .ProjectItemEndpoint(identifier)
                                .AddSection("Contents")
                                .AddSection("Count")
                                .BuildVersionedEndpoint();

                    var albumCountResponse = await RestService.GetMobileResponse<int>(requestAlbumCountUri, token);
                    if (albumCountResponse != null)
                    {
                        if (albumCountResponse.HttpStatusCode == HttpStatusCode.OK)
                        {
                            count = albumCountResponse.Result;
                        }
                    }
                }
                catch (OperationCanceledException) { }
                catch (Exception e)
                {
                    Logger?.Log($"[ERROR] - Failed to fetch album count - Type: {e.GetType()} - Message: {e.Message}");
                }
            }

            return count;
        }

        /// <summary>
        /// Gets most recent photo from the provided album.
        /// </summary>
        /// <param name="albumId">Album we want the most recent photo from</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        public async Task<AlbumContent> GetMostRecentPhotoFromAlbumAsync(long albumId, CancellationToken token = default(CancellationToken))
        {
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    cts.Token.ThrowIfCancellationRequested();
                    return await AlbumContentRepository.GetMostRecentPhotoFromAlbum(albumId, cts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException) { }
            }

            return null;
        }

        /// <summary>
        /// Creates a Photo entry in the AlbumContent Database
        /// </summary>
        /// <param name="album">Album the photo is added to</param>
        /// <param name="name">Name of the Photo</param>
        /// <param name="photoSize">File size for the Photo to save</param>
        /// <param name="capturedPhoto">Object of the Captured Photo to retrieve properties from</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        /// <param name="isAnnotated">Determines if the <paramref name="capturedPhoto"/> was annotated.</param>
        public async Task<Photo> CreatePhoto(AlbumContent album, string name, long photoSize, CapturedPhoto capturedPhoto = null, CancellationToken token = default(CancellationToken), bool isAnnotated = false)
        {
            // The photo and its album-content row share Id and ClientId. The content row is the
            // link that lets thumbnails and deletes find the photo later.
            using (var linkedTokenSource = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                var blob = new PhotoBlobDto
                {
                    Name = name,
                    Size = photoSize,
                    EnterpriseId = album.EnterpriseId,
                    BusinessUnitId = album.BusinessUnitId,
                    ProjectId = album.ProjectId,
                };

                var photo = new Photo();
                photo.EnterpriseId = album.EnterpriseId;
                photo.BusinessUnitId = album.BusinessUnitId;
                photo.ProjectId = album.ProjectId;
                photo.ParentId = album.Id;
                photo.Name = name;
                photo.CreatedDateTime = TimeProvider.Current.UtcNow;
                photo.Blob = blob;
                photo.ActionAuthorization = FlagAuthorization.GrantAllPermissions<PhotoAuthorization>();
                photo.Status = PhotoStatus.InStore;
                photo.HasAnnotations = isAnnotated;

                if (capturedPhoto != null)
                {
                    photo.TakenDateTime = capturedPhoto.TakenDateTime;
                    photo.Latitude = capturedPhoto.Latitude;
                    photo.Longitude = capturedPhoto.Longitude;
                }

                // MarkForSending queues the photo for upload on the next sync. It runs before the
                // content row copies photo.Id and photo.ClientId.
                photo.MarkForSending();

                var albumContent = new AlbumContent();
                albumContent.EnterpriseId = album.EnterpriseId;
                albumContent.BusinessUnitId = album.BusinessUnitId;
                albumContent.ProjectId = album.ProjectId;
                albumContent.ParentId = album.Id;
                albumContent.AlbumId = album.Id;
                albumContent.Name = name;
                albumContent.CreatedDateTime = TimeProvider.Current.UtcNow;
                albumContent.FileSize = photoSize;
                // Id and ClientId are read after the photo has been fully set up. If they were not
                // set yet, the content row would point at default ids.
                albumContent.PhotoId = photo.Id;
                albumContent.ClientId = photo.ClientId;
                albumContent.ObjectTypeId = (int)ObjectType.Photo;
                albumContent.ActionAuthorization = FlagAuthorization.GrantAllPermissions<AlbumContentsAuthorization>();
                albumContent.MarkForSending();

                // On cancellation, neither row is written or only the photo is written, yet the
                // unsaved photo is still returned to the caller.
                try
                {
                    linkedTokenSource.Token.ThrowIfCancellationRequested();

                    // The photo is stored before its content row, so a content row never exists
                    // without its photo.
                    await PhotoRepository.UpsertByClientId(photo, linkedTokenSource.Token);
                    await AlbumContentRepository.UpsertByClientId(albumContent, linkedTokenSource.Token);
                }
                catch (OperationCanceledException) { }

                return photo;
            }
        }

        /// <summary>
        /// Returns all tags that are matched to all photos
        /// </summary>
        /// <param name="photos">Observable collection of our selected photos</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        public async Task<ObservableCollection<Tag>> GetTagsRelatingToSelectedPhotos(ObservableCollection<AlbumContent> photos, CancellationToken token = default(CancellationToken))
        {
            var tags = new ObservableCollection<Tag>();
            var photoIds = new List<Guid>();

            if (!photos.IsNullOrEmpty())
            {
                foreach (var photo in photos)
                {
                    photoIds.Add(photo.ClientId);
                }

                // Any photo without relationships means no tag can be shared by all of them. The
                // result is then empty and no relationships are loaded.
                var doAllPhotosHaveTags = await CheckAllPhotosHaveTags(photoIds, token);

                if (doAllPhotosHaveTags)
                {
                    // The lookup is given the photo client ids together with a factory that loads
                    // relationships. Which rows it returns is decided inside GuidLookupService.
                    var relationships = await GuidLookupService.GuidLookupReturnList(photoIds, async () => await RelationshipRepository.GetRelationshipsFromEntityClientIdList(token));

                    if (!relationships.IsNullOrEmpty())
                    {
                        // With a single photo, every related tag is returned. Tags are looked up
                        // by client id first and fall back to the server id for links created
                        // before a client id was known.
                        if (photos.Count == 1)
                        {
                            foreach (var relationship in relationships)
                            {
                                var tag = await TagRepository.GetTagByClientId(relationship.RelatedEntityClientId, token);
                                if (tag != null)
                                {
                                    tags.Add(tag);
                                }
                                else
                                {
                                    tag = await TagRepository.GetTagById(relationship.RelatedEntityId, token);
                                    if (tag != null)
                                    {
                                        tags.Add(tag);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With several photos, a tag is kept only if its client id appears in
                            // at least as many links as there are photos. For example, with 3
                            // photos, a tag linked twice is dropped. Duplicate links for one photo
                            // can make a tag reach the count without being on every photo.
                            var matchingRelationships = relationships.GroupBy(o => o.RelatedEntityClientId).Where(grp => grp.Count() >= photos.Count).Select(grp => grp.Key).ToList();

                            if (matchingRelationships.IsNullOrEmpty())
                            {
                                return tags;
                            }

                            foreach (var relatedEntityClientId in matchingRelationships)
                            {
                                var tag = await TagRepository.GetTagByClientId(relatedEntityClientId, token);

                                // If the client id matches no local tag, each link with that
                                // client id is tried by server id. Several such links can add the
                                // same tag more than once.
                                if (tag == null)
                                {
                                    foreach (var relationship in relationships)
                                    {
                                        if (relationship.RelatedEntityClientId == relatedEntityClientId)
                                        {
                                            tag = await TagRepository.GetTagById(relationship.RelatedEntityId, token);
                                            if (tag != null)
                                            {
                                                tags.Add(tag);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    tags.Add(tag);
                                }
                            }
                        }
                    }
                }
            }
            return tags;
        }

        /// <summary>
        /// Helper private method to determine if all selected photos have tags
        /// </summary>
        /// <param name="photoIds">List of GUIDs for album contents that are photos</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        private async Task<bool> CheckAllPhotosHaveTags(List<Guid> photoIds, CancellationToken token = default(CancellationToken))
        {
            // This stops at the first photo without records, so an empty list returns true.
            foreach (var id in photoIds)
            {
                var hasRecords = await RelationshipRepository.CheckEntityHasRecordsByClientId(id, token);
                if (!hasRecords)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Marks a set of AlbumContent and their linked entities for deletion
        /// </summary>
        /// <param name="deletedItems">The items to mark as deleted (and their linked entities)</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        /// <returns><see cref="ValueTuple"/> where
        /// <c>Item1</c> represents if the operation was successful.
        /// <c>Item2</c> represents the reason for failure or success</returns>
        public async Task<(bool, string)> DeleteItems(List<AlbumContent> deletedItems, CancellationToken token = default(CancellationToken))
        {
            (bool success, string details) result = default;
            // The linked token is created but not used. Each step receives the caller's token and
            // creates its own linked source.
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    // The AlbumContent row is marked first, then the linked Album or Photo row is
                    // marked by the same ClientId. Other object types only have their content row
                    // marked.
                    foreach (var item in deletedItems)
                    {
                        await MarkAlbumContentItemAsDeleted(item, token);

                        if (item.ObjectTypeId == (int)ObjectType.Album)
                        {
                            await MarkAlbumItemAsDeleted(item, token);

                        }
                        else if (item.ObjectTypeId == (int)ObjectType.Photo)
                        {
                            await MarkPhotoItemAsDeleted(item, token);
                        }
                        // The result is set inside the loop, so an empty list returns the default
                        // tuple (false, null). An exception part way through leaves earlier items
                        // already marked.
                        result = (success: true, details: FieldLocalization.Delete_Offline);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log("Error deleting albumContent - " + e.Message);
                    result = (success: false, details: FieldLocalization.Delete_Failed);
                }
            }
            return result;
        }

        /// <summary>
        /// Marks given albums item as deleted on the device
        /// </summary>
        /// <param name="albumItem">Album Item</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        private async Task MarkAlbumItemAsDeleted(AlbumContent albumItem, CancellationToken token)
        {
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    cts.Token.ThrowIfCancellationRequested();

                    if (albumItem != null)
                    {
                        var album = await AlbumRepository.ReadByClientId(albumItem.ClientId, cts.Token);
                        // Items already deleted are skipped, so repeated calls are harmless and do
                        // not overwrite the deleted state with a new pending delete.
                        if (album != null && !album.IsDeleted)
                        {
                            album.MarkForDeletion();
                            await AlbumRepository.Upsert(album, cts.Token);
                        }
                    }
                }
                catch (OperationCanceledException) { }
            }
        }

        /// <summary>
        /// Marks given photo item as deleted on the device
        /// </summary>
        /// <param name="photoItem">Photo Item</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        private async Task MarkPhotoItemAsDeleted(AlbumContent photoItem, CancellationToken token)
        {
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    cts.Token.ThrowIfCancellationRequested();

                    if (photoItem != null)
                    {
                        var photo = await PhotoRepository.ReadByClientId(photoItem.ClientId, cts.Token);
                        if (photo != null && !photo.IsDeleted)
                        {
                            photo.MarkForDeletion();
                            await PhotoRepository.Upsert(photo, cts.Token);
                        }
                    }
                }
                catch (OperationCanceledException) { }
            }
        }

        /// <summary>
        /// Marks given AlbumContentItem as deleted on the device
        /// </summary>
        /// <param name="albumContentItem">AlbumContent Item to delete</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        public async Task MarkAlbumContentItemAsDeleted(AlbumContent albumContentItem, CancellationToken token = default(CancellationToken))
        {
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    cts.Token.ThrowIfCancellationRequested();

                    if (albumContentItem != null)
                    {
                        var albumContent = await AlbumContentRepository.ReadByClientId(albumContentItem.ClientId, cts.Token);
                        if (albumContent != null && !albumContent.IsDeleted)
                        {
                            albumContent.MarkForDeletion();
                            await AlbumContentRepository.Upsert(albumContent, cts.Token);
                        }
                    }
                }
                catch (OperationCanceledException) { }
            }
        }
        #endregion

        /// <summary>
        /// Creates the root album for the provided project and stores it on the device.
        /// </summary>
        /// <param name="projectIdentifier">The project the root album belongs to</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        public async Task<Album> AddProjectAlbum(ProjectIdentifier projectIdentifier, CancellationToken token = default(CancellationToken))
        {
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    // The root album is mapped from the locally stored project and written with
                    // Create, so calling this twice for one project may fail or produce a
                    // duplicate, depending on the repository.
                    Project CurrentProject = await ProjectService.GetProject(projectIdentifier.ProjectId).ConfigureAwait(false);
                    var rootAlbum = TeamMapper.Instance.Map<Album>(CurrentProject);
                    await AlbumRepository.Create(rootAlbum, token);
                    return rootAlbum;
                }
                catch (OperationCanceledException) { }
                return null;
            }
        }

        #region Thumbnails
        /// <summary>
        /// Asynchronously look up/fetch our thumbnail uri for each of the provided album contents.
        /// </summary>
        /// <param name="albumContents">Our set of album contents we're going to try to fetch thumbnails for</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        public async Task<List<AlbumContent>> CreateThumbnailUris(ProjectItemIdentifier itemIdentifier, List<AlbumContent> albumContents, CancellationToken token = default(CancellationToken))
        {
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    foreach (var albumContent in albumContents)
                    {
                        var thumbnailUri = new TeamUriBuilder();
                        if (albumContent.ObjectTypeId == (int)ObjectType.Album)
                        {
                            var photo = new AlbumContent();
                            // A local most-recent photo is preferred. The server is asked only
                            // when the album has none stored locally.
                            photo = await GetMostRecentPhotoFromAlbumAsync(albumContent.Id, token);
                            if (photo == null)
                            {
                                ProjectItemIdentifier identifier = new ProjectItemIdentifier(albumContent);
                                var request = new TeamUriBuilder()
                                    .ProjectItemEndpoint(identifier)
                                    .AddSection("MostRecent")
                                    .BuildVersionedEndpoint();

                                var response = await RestService.GetMobileResponse<List<AlbumContentDto>>(request, token);
                                if (response != null)
                                {
                                    if (response.Result?.IsNullOrEmpty() == false)
                                    {
                                        photo = TeamMapper.Instance.Map<AlbumContent>(response.Result.FirstOrDefault());
                                    }
                                }
                            }
                            //Make an endpoint for the real thumbnail uri of the first photo in the album
                            if (photo != null)
                                thumbnailUri = new TeamUriBuilder().ThumbnailEndpoint(itemIdentifier.ProjectIdentifier,
                                    ConnectionService.CurrentDataCenter.AttachmentStorageHost,
                                    photo.ClientId.ToString().ToLower(),
                                    "256x256",
                                    ".jpg");
                        }
                        else
                            //Make an endpoint for the real thumbnail uri
                            thumbnailUri = new TeamUriBuilder().ThumbnailEndpoint(itemIdentifier.ProjectIdentifier,
                                ConnectionService.CurrentDataCenter.AttachmentStorageHost,
                                albumContent.ClientId.ToString().ToLower(),
                                "256x256",
                                ".jpg");

                        albumContent.ThumbnailUri = thumbnailUri.ToString();
                    }
                    // Any failure returns null rather than a partially filled list, even though
                    // earlier items were already changed in place.
                    return albumContents;
                }
                catch (OperationCanceledException e)
                {
                    Logger.Log($"[OPERATION CANCELED] -  {nameof(PhotoService)} - {nameof(CreateThumbnailUris)} - {e.Message}");
                    return null;
                }
                catch (Exception e)
                {
                    Logger?.Log($"[EXCEPTION : {typeof(Exception)}] - {nameof(CreateThumbnailUris)} - {e.Message}");
                    return null;
                }
            }
        }

        /// <summary>
        /// Provides the uri for your thumbnail
        /// </summary>
        /// <param name="albumContent">Current albumContent</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        public string CreateThumbnailUri(AlbumContent albumContent, CancellationToken token = default(CancellationToken))
        {
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    if (albumContent == null)
                        return string.Empty;

                    ProjectItemIdentifier identifier = new ProjectItemIdentifier(albumContent);
                    var thumbnailUri = new TeamUriBuilder().ThumbnailEndpoint(identifier.ProjectIdentifier,
                        ConnectionService.CurrentDataCenter.AttachmentStorageHost,
                        albumContent.ClientId.ToString().ToLower(),
                        "256x256",
                        ".jpg");

                    return thumbnailUri.ToString();
                }
                catch (OperationCanceledException cancel)
                {
                    Logger.Log($"[OPERATION CANCELED] -  {nameof(PhotoService)} - {nameof(CreateThumbnailUri)} - {cancel.Message}");
                    return string.Empty;
                }
                catch (Exception e)
                {
                    Logger?.Log($"[EXCEPTION : {typeof(Exception)}] - {nameof(CreateThumbnailUri)} - {e.Message}");
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Provides the uri for your thumbnail
        /// </summary>
        /// <param name="photo">Current photo</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        public string CreateThumbnailUri(Photo photo, CancellationToken token = default(CancellationToken))
        {
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    if (photo == null)
                        return string.Empty;

                    ProjectItemIdentifier identifier = new ProjectItemIdentifier(photo);
                    var thumbnailUri = new TeamUriBuilder().ThumbnailEndpoint(identifier.ProjectIdentifier,
                        ConnectionService.CurrentDataCenter.AttachmentStorageHost,
                        photo.ClientId.ToString().ToLower(),
                        "256x256",
                        ".jpg");

                    return thumbnailUri.ToString();
                }
                catch (OperationCanceledException cancel)
                {
                    Logger.Log($"[OPERATION CANCELED] -  {nameof(PhotoService)} - {nameof(CreateThumbnailUri)} - {cancel.Message}");
                    return string.Empty;
                }
                catch (Exception e)
                {
                    Logger?.Log($"[EXCEPTION : {typeof(Exception)}] - {nameof(CreateThumbnailUri)} - {e.Message}");
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Creates thumbnail uri for thumb given the item identifier of each album content, handled the creation of the dictionary and sends out success event when it's done
        /// </summary>
        /// <param name="itemIdentifiers">List of project item identifiers to get thumbnail uris for</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        public async Task CreateThumbnailUrisWithIdentifier(List<ProjectItemIdentifier> itemIdentifiers, CancellationToken token = default(CancellationToken))
        {
            using (var linkedTokenSource = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    var createdUris = new Dictionary<Guid, string>();
                    foreach (var identifier in itemIdentifiers)
                    {
                        var photo = new AlbumContent();
                        // ItemId is used as the album id for the local lookup, while the thumbnail
                        // is keyed by ItemClientId.
                        photo = await GetMostRecentPhotoFromAlbumAsync(identifier.ItemId, token);
                        if (photo == null)
                        {
                            var request = new TeamUriBuilder()
                                .ProjectItemEndpoint(identifier)
                                .AddSection("MostRecent")
                                .BuildVersionedEndpoint();

                            var response = await RestService.GetMobileResponse<List<AlbumContentDto>>(request, token);
                            if (response != null)
                            {
                                if (response.Result?.IsNullOrEmpty() == false)
                                {
                                    photo = TeamMapper.Instance.Map<AlbumContent>(response.Result.FirstOrDefault());
                                }
                            }
                        }

                        if (photo != null)
                        {
                            var thumbnailUri = new TeamUriBuilder().ThumbnailEndpoint(identifier.ProjectIdentifier,
                                ConnectionService.CurrentDataCenter.AttachmentStorageHost,
                                photo.ClientId.ToString().ToLower(),
                                "256x256",
                                ".jpg");
                            await AlbumContentRepository.UpsertThumbnailUri(identifier.ItemClientId, thumbnailUri.ToString(), token);
                            // Add throws on a duplicate ItemClientId. That abort skips the event,
                            // although earlier links are already stored.
                            createdUris.Add(identifier.ItemClientId, thumbnailUri.ToString());
                        }
                    }
                    // This publishes only the albums that got a link. It is also published when
                    // the dictionary is empty.
                    EventAggregator.GetEvent<AlbumUrisCreatedEvent>().Publish(createdUris);
                }
                catch (OperationCanceledException e)
                {
                    Logger.Log($"[OPERATION CANCELED] -  {nameof(PhotoService)} - {nameof(CreateThumbnailUrisWithIdentifier)} - {e.Message}");
                }
                catch (Exception e)
                {
                    Logger?.Log($"[EXCEPTION : {typeof(Exception)}] - {nameof(CreateThumbnailUrisWithIdentifier)} - {e.Message}");
                }
            }
        }
        #endregion

        /// <summary>
        /// For each item of each list, tag relationship created and marked for sending or pending delete depending upon user's choice
        /// </summary>
        /// <param name="photos">List of our selected photos</param>
        /// <param name="tags">List of the selected tags</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        public async Task TagPhotosAndMarkForSending(ObservableCollection<AlbumContent> photos, ObservableCollection<Tag> tags, CancellationToken token = default(CancellationToken))
        {
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    if (!photos.IsNullOrEmpty() && !tags.IsNullOrEmpty())
                    {
                        foreach (var photo in photos)
                        {
                            foreach (var tag in tags)
                            {
                                // Existing links are not duplicated, and a link that is pending
                                // delete loses that flag, so tagging again revives it.
                                var existingRelationship = await RelationshipRepository.GetRelationshipByEntityClientIdAndRelatedEntityClientId(photo.ClientId, tag.ClientId, token);

                                if (existingRelationship == null)
                                {
                                    var relationship = new Relationship
                                    {
                                        EnterpriseId = photo.EnterpriseId,
                                        BusinessUnitId = photo.BusinessUnitId,
                                        ProjectId = photo.ProjectId,
                                        EntityId = photo.Id,
                                        EntityClientId = photo.ClientId,
                                        RelatedEntityId = tag.Id,
                                        RelatedEntityClientId = tag.ClientId,
                                        EntityType = EntityType.Photo,
                                        RelatedEntityType = EntityType.Tag
                                    };

                                    relationship.MarkForSending();
                                    await RelationshipRepository.Upsert(relationship, token);
                                }
                                else if (existingRelationship.IsPendingDelete)
                                {
                                    existingRelationship.IsPendingDelete = false;
                                    await RelationshipRepository.Upsert(existingRelationship, token);
                                }
                            }
                        }
                    }
                }
                catch (OperationCanceledException e)
                {
                    Logger.Log($"[OPERATION CANCELED] -  {nameof(PhotoService)} - {nameof(TagPhotosAndMarkForSending)} - {e.Message}");
                }
                catch (Exception e)
                {
                    Logger?.Log($"[EXCEPTION : {typeof(Exception)}] - {nameof(TagPhotosAndMarkForSending)} - {e.Message}");
                }
            }
        }

        /// <summary>
        /// For each item of each list, tag relationship marked for pending delete
        /// </summary>
        /// <param name="photos">List of our selected photos</param>
        /// <param name="tagsToRemove">List of the tags to remove</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        public async Task RemoveTagsFromPhotosAndMarkForSending(ObservableCollection<AlbumContent> photos, List<Tag> tagsToRemove, CancellationToken token = default(CancellationToken))
        {
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    if (!photos.IsNullOrEmpty() && !tagsToRemove.IsNullOrEmpty())
                    {
                        foreach (var photo in photos)
                        {
                            foreach (var tag in tagsToRemove)
                            {
                                var existingRelationship = await RelationshipRepository.GetRelationshipByEntityClientIdAndRelatedEntityClientId(photo.ClientId, tag.ClientId, token);
                                // Missing or already pending-delete links are skipped, so removing
                                // a tag twice makes no further change.
                                if (existingRelationship == null || existingRelationship.IsPendingDelete)
                                {
                                    continue;
                                }

                                existingRelationship.MarkForDeletion();
                                await RelationshipRepository.Upsert(existingRelationship, token);
                            }
                        }
                    }
                }
                catch (OperationCanceledException e)
                {
                    Logger.Log($"[OPERATION CANCELED] -  {nameof(PhotoService)} - {nameof(TagPhotosAndMarkForSending)} - {e.Message}");
                }
                catch (Exception e)
                {
                    Logger?.Log($"[EXCEPTION : {typeof(Exception)}] - {nameof(TagPhotosAndMarkForSending)} - {e.Message}");
                }
            }
        }

        /// <summary>
        /// Asynchronously retrieves the contacts that have taken photos in the given project.
        /// </summary>
        /// <param name="projectId">The project these items are in.</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        /// <returns>Returns a list of Contacts for the provided projectId.</returns>
        public async Task<List<Contact>> GetContactsByProjectIdAsync(int projectId, CancellationToken token = default(CancellationToken))
        {
            var contacts = new List<Contact>();

            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    cts.Token.ThrowIfCancellationRequested();

                    contacts = await PhotoRepository.GetTakenByProjectId(projectId, cts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException) { }
            }
            return contacts;
        }

        /// <summary>
        /// Asynchronously retrieves timeline photos based on the provided project, filter and skip/top variables.
        /// </summary>
        /// <param name="project">Identifier that represents a project the user is currently in.</param>
        /// <param name="limit">Max number of Photos to return in this request.</param>
        /// <param name="skip">Used for paging, number of Photos to skip, equals to previous amounts of data rendered in Timeline.</param>
        /// <param name="filter">Filter given from a user to trim down the amount of photos to be returned.</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        /// <returns>Returns all timeline photos for the provided project.</returns>
        public async Task<List<Photo>> GetTimelinePhotosAsync(ProjectIdentifier project, int limit, int skip, PhotoListFilter filter, CancellationToken token = default(CancellationToken))
        {
            var timelinePhotos = new List<Photo>();

            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    cts.Token.ThrowIfCancellationRequested();

                    // The tag-filtered server query is used only when the device is online and at
                    // least one tag is selected. Every other case, including a null filter, reads
                    // from the local store.
                    if (ConnectionService.IsOnline() && filter?.Tags != null && filter.Tags.Any())
                    {
                        timelinePhotos = await GetTagFilteredPhotosAsync(project, filter, limit, skip, token).ConfigureAwait(false);
                    }
                    else
                    {
                        timelinePhotos = await PhotoRepository.ReadFilteredPhotosForProject(project.ProjectId, filter, limit, skip, cts.Token).ConfigureAwait(false);
                    }
                }
                catch (OperationCanceledException) { }
            }

            return timelinePhotos;
        }

        /// <summary>
        /// Asynchronously retrieves a limited sorted set of Photos with a given projectId with a particular tag from the remote resource.
        /// </summary>
        /// <param name="projectIdentifier">The project these items are in.</param>
        /// <param name="filter">Filter class with admin defined filters</param>
        /// <param name="limit">Max number of Photos to return in this request.</param>
        /// <param name="skip">Used for paging, number of Photos to skip, equals to previous amounts of data rendered in Timeline.</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        /// <returns>Returns a list of Photos sorted by UpdatedDatetime with the provided projectId.</returns>
        public async Task<List<Photo>> GetTagFilteredPhotosAsync(ProjectIdentifier projectIdentifier, PhotoListFilter filter, int limit, int skip, CancellationToken token = default(CancellationToken))
        {
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    cts.Token.ThrowIfCancellationRequested();

                    // This builds a path segment such as "tagIds=[3,7]" from the tag ids. A null
                    // filter or a null Tags throws here, and the exception is caught below, which
                    // returns an empty list.
                    var tagsIds = $"tagIds=[{string.Join(",", filter.Tags.Select(c => c.Id))}]";

                    var requestUri = new TeamUriBuilder()
                                .ProjectEndpoint(projectIdentifier)
                                .AddSection("Photos")
                                .AddSection("Timeline")
                                .AddSection(tagsIds)
                                .BuildVersionedEndpoint();

                    var response = await RestService.GetMobileResponse<List<ExpandedPhotoDto>>(requestUri, token);

                    if (response != null)
                    {
                        if (response.HttpStatusCode == HttpStatusCode.OK)
                        {
                            var result = response.Result;
                            if (result != null)
                            {
                                var taggedPhotos = TeamMapper.Instance.Map<List<Photo>>(result);
                                if (taggedPhotos.Any())
                                {
                                    foreach (var photo in taggedPhotos)
                                    {
                                        photo.ThumbnailUri = CreateThumbnailUri(photo, token);
                                        // This assigns the property to itself, so the value stays
                                        // whatever the mapper produced.
                                        photo.ThumbnailUriCreationDateTime = photo.ThumbnailUriCreationDateTime;
                                    }

                                    // Server photos are stored first, then read back through the
                                    // local filter. The result therefore carries local state, and
                                    // the page is cut from local data by limit and skip.
                                    await PhotoRepository.UpsertAll(taggedPhotos, token);

                                    var photoClientIds = taggedPhotos.Select(c => c.ClientId).ToList();

                                    taggedPhotos = await PhotoRepository.ReadFilteredTagsPhotosForProject(projectIdentifier.ProjectId, filter, photoClientIds, limit, skip, cts.Token).ConfigureAwait(false);
                                    return taggedPhotos;
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger?.Log($"[ERROR] - Failed to fetch paged photos - Type: {e.GetType()} - Message: {e.Message}");
                    return new List<Photo>();
                }
            }

            return new List<Photo>();
        }

        /// <summary>
        /// Asynchronously retrieves photos count based on the provided project and filter options.
        /// </summary>
        /// <param name="projectIdentifier">Identifier that represents a project the user is currently in.</param>
        /// <param name="filter">Filter class with admin defined filters</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        /// <returns>Returns photos count for the provided project from the device.</returns>
        public async Task<int> GetLocalPhotosCountAsync(ProjectIdentifier projectIdentifier, PhotoListFilter filter, CancellationToken token = default(CancellationToken))
        {
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    cts.Token.ThrowIfCancellationRequested();

                    var count = await PhotoRepository.GetPhotosCount(projectIdentifier.ProjectId, filter, cts.Token).ConfigureAwait(false);

                    return count;
                }
                catch (OperationCanceledException) { }
            }
            return 0;
        }

        /// <summary>
        /// Asynchronously retrieves photos count based on the provided project.
        /// </summary>
        /// <param name="projectIdentifier">Identifier that represents a project the user is currently in.</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        /// <returns>Returns photos count for the provided project from the server.</returns>
        public async Task<int> GetRemotePhotosCountAsync(ProjectIdentifier projectIdentifier, CancellationToken token = default(CancellationToken))
        {
            var totalPhotos = 0;

            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    cts.Token.ThrowIfCancellationRequested();

                    var requestUri = new TeamUriBuilder()
                                .ProjectEndpoint(projectIdentifier)
                                .AddSection("Timeline")
                                .BuildVersionedEndpoint();

                    var response = await RestService.GetMobileResponse<int>(requestUri, token);

                    if (response != null)
                    {
                        if (response.HttpStatusCode == HttpStatusCode.OK)
                        {
                            totalPhotos = response.Result;
                        }
                    }
                }
                catch (OperationCanceledException) { }
                catch (Exception e)
                {
                    Logger?.Log($"[ERROR] - Failed to fetch photo count - Type: {e.GetType()} - Message: {e.Message}");
                }
            }
            return totalPhotos;
        }

        /// <summary>
        /// Asynchronously retrieves a limited set of photos with a given projectId.
        /// </summary>
        /// <param name="projectIdentifier">The project these items are in.</param>
        /// <param name="filter">Filter class with admin defined filters</param>
        /// <param name="limit">The limit on the set of photo-containing Album Content to return.</param>
        /// <param name="skip">The amount of albums to skip.</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        /// <returns>Returns photos for the provided project/filter/skip/limit from the device.</returns>
        public async Task<List<Photo>> GetPagedPhotosAsync(ProjectIdentifier projectIdentifier, PhotoListFilter filter, int limit, int skip, CancellationToken token = default(CancellationToken))
        {
            var localPhotos = new List<Photo>();
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    cts.Token.ThrowIfCancellationRequested();

                    localPhotos = await PhotoRepository.GetPagedPhotos(projectIdentifier.ProjectId, filter, limit, skip, cts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException) { }
            }
            return localPhotos;
        }

        /// <summary>
        /// Asynchronously retrieves all photos based on the provided project.
        /// </summary>
        /// <param name="projectIdentifier">The project these items are in.</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        public async Task GetRemotePhotosAsync(ProjectIdentifier projectIdentifier, CancellationToken token = default(CancellationToken))
        {
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    cts.Token.ThrowIfCancellationRequested();

                    var requestUri = new TeamUriBuilder()
                                .ProjectEndpoint(projectIdentifier)
                                .AddSection("Photos")
                                .AddSection("Timeline")
                                .Skip(0)
                                .Limit(200) // hardcoded and set to 200 intentionally. This api takes too long to skip a ton of Photos and can be potentially expensive due to having to iterate over every photo.
                                .BuildVersionedEndpoint();

                    var response = await RestService.GetMobileResponse<List<ExpandedPhotoDto>>(requestUri, token);

                    if (response != null)
                    {
                        if (response.HttpStatusCode == HttpStatusCode.OK)
                        {
                            var result = response.Result;
                            if (result != null)
                            {
                                List<Photo> photos = TeamMapper.Instance.Map<List<Photo>>(result);
                                // The IsNullOrEmpty check already covers Any, so the second test
                                // adds nothing.
                                if (!photos.IsNullOrEmpty() && photos.Any())
                                {
                                    foreach (var photo in photos)
                                    {
                                        photo.ThumbnailUri = CreateThumbnailUri(photo, token);
                                        photo.ThumbnailUriCreationDateTime = photo.ThumbnailUriCreationDateTime;
                                    }

                                    try
                                    {
                                        // The fetched page is merged against every local photo of
                                        // the project. If the merge or the tag extraction throws,
                                        // the fallback below only upserts the fetched photos and
                                        // logs the error.
                                        var localPhotos = await PhotoRepository.GetPhotosByProjectId(projectIdentifier.ProjectId, token).ConfigureAwait(false);

                                        await PhotoRepository.Merge(localPhotos, photos, token).ConfigureAwait(false);

                                        await ExtractTagRelationships(projectIdentifier, photos, token);
                                    }
                                    catch (Exception e)
                                    {
                                        await PhotoRepository.UpsertAll(photos, token).ConfigureAwait(false);
                                        Logger?.Log($"{e.Message} - exception thrown on {nameof(GetRemotePhotosAsync)}.");
                                    }

                                    // The success event is published even when the merge failed
                                    // and only the fallback upsert ran.
                                    EventAggregator.GetEvent<TimelineSyncSuccessfulEvent>()
                                    .Publish(PhotoManagementSyncKey.TimelineSync);
                                }
                                else
                                {
                                    // An empty server timeline deletes all local photos of the
                                    // project, including ones captured on the device and not yet
                                    // uploaded, unless that repository call keeps them.
                                    await PhotoRepository.DeleteByProjectId(projectIdentifier.ProjectId, token);
                                }

                                // The sync timestamp is recorded for both the filled and the empty
                                // case, but not when the request fails or Result is null.
                                await SyncInfoService.UpdateSyncInfoForSyncKey(requestUri, null, response.ResponseDate, token).ConfigureAwait(false);
                            }
                        }
                    }
                }
                catch (OperationCanceledException) { }
                catch (Exception e)
                {
                    Logger?.Log($"[ERROR] - Failed in {nameof(this.GetRemotePhotosAsync)} - Type: {e.GetType()} - Message: {e.Message}");
                }
            }
        }

        /// <summary>
        /// Asynchronously retrieves a limited set of photos with a given projectId.
        /// </summary>
        /// <param name="projectIdentifier">The project these items are in.</param>
        /// <param name="limit">The limit on the set of photo-containing Album Content to return.</param>
        /// <param name="skip">The amount of albums to skip.</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        public async Task GetRemotePagingPhotosAsync(ProjectIdentifier projectIdentifier, int limit, int skip, CancellationToken token = default(CancellationToken))
        {
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    cts.Token.ThrowIfCancellationRequested();

                    var requestUri = new TeamUriBuilder()
                                .ProjectEndpoint(projectIdentifier)
                                .AddSection("Photos")
                                .AddSection("Timeline")
                                .Skip(skip)
                                .Limit(limit)
                                .BuildVersionedEndpoint();

                    var response = await RestService.GetMobileResponse<List<ExpandedPhotoDto>>(requestUri, token);

                    if (response != null)
                    {
                        if (response.HttpStatusCode == HttpStatusCode.OK)
                        {
                            var result = response.Result;
                            if (result != null)
                            {
                                List<Photo> photos = TeamMapper.Instance.Map<List<Photo>>(result);
                                if (!photos.IsNullOrEmpty() && photos.Any())
                                {
                                    foreach (var photo in photos)
                                    {
                                        photo.ThumbnailUri = CreateThumbnailUri(photo, token);
                                        photo.ThumbnailUriCreationDateTime = photo.ThumbnailUriCreationDateTime;
                                    }

                                    try
                                    {
                                        var localPhotos = await PhotoRepository.GetPhotosByProjectId(projectIdentifier.ProjectId, token).ConfigureAwait(false);

                                        await PhotoRepository.Merge(localPhotos, photos, token).ConfigureAwait(false);

                                        await ExtractTagRelationships(projectIdentifier, photos, token);

                                        // Unlike the full sync, the sync info here is updated only
                                        // after a successful merge, and it is not updated when the
                                        // page is empty.
                                        await SyncInfoService.UpdateSyncInfoForSyncKey(requestUri, null, response.ResponseDate, token).ConfigureAwait(false);
                                    }
                                    catch (Exception e)
                                    {
                                        await PhotoRepository.UpsertAll(photos, token).ConfigureAwait(false);
                                        Logger?.Log($"{e.Message} - exception thrown on {nameof(GetRemotePagingPhotosAsync)}.");
                                    }

                                    EventAggregator.GetEvent<TimelineProgressiveLoadSuccessful>()
                                    .Publish(PhotoManagementSyncKey.TimelineSync);
                                }
                            }
                        }
                    }
                }
                catch (OperationCanceledException) { }
                catch (Exception e)
                {
                    Logger?.Log($"[ERROR] - Failed to fetch paged photos - Type: {e.GetType()} - Message: {e.Message}");
                }
            }
        }

        /// <summary>
        /// Parses photo tag relations from remote photo models and syncs down all tags and photos with merged and pending send states
        /// for a local populated timeline.
        /// </summary>
        /// <param name="projectIdentifier">Used to create relationships</param>
        /// <param name="photos">Photo to extrac tag relationships from</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        public async Task ExtractTagRelationships(ProjectIdentifier projectIdentifier, List<Photo> photos, CancellationToken token)
        {
            // Remote tags arrive nested in each photo; flattening them gives one list of photo-tag
            // links for the whole page. A photo whose Tags is null would throw here, and the
            // callers' catch blocks then fall back to a plain upsert of the photos.
            var remoteRelationships = photos.SelectMany(photo => photo.Tags).ToList();

            // With no remote links at all, the else branch deletes the local relationships of the
            // synced photos, keeping ones still waiting to be sent. The guard therefore decides
            // between merging and clearing.
            if (remoteRelationships.Any())
            {
                var mappedTags = TeamMapper.Instance.Map<List<Relationship>>(remoteRelationships);

                // Server links carry only server ids. The local client ids are filled in so that
                // the pending-send comparison and the final upsert key below can match device
                // rows. When a tag or photo is not stored locally, its client id keeps whatever
                // the mapper set.
                foreach (var relationship in mappedTags)
                {
                    var localTag = await TagRepository.GetTagById(relationship.RelatedEntityId, token);
                    var localPhoto = await PhotoRepository.GetPhotoById(relationship.EntityId, token);
                    if (localTag != null)
                    {
                        relationship.RelatedEntityClientId = localTag.ClientId;
                    }

                    if (localPhoto != null)
                    {
                        relationship.EntityClientId = localPhoto.ClientId;
                    }
                }

                // These three reads must run before DeleteAllByEntityId below, because that call
                // removes the local rows these lists are built from.
                var relationshipsPendingSend = await RelationshipRepository.GetAllPendingSendByEntityType(EntityType.Photo, token).ConfigureAwait(false);
                var tagsPendingDelete = await RelationshipRepository.GetAllPendingDeleteByEntityType(EntityType.Photo, token).ConfigureAwait(false);
                var deletedTags = await RelationshipRepository.GetAllDeletedByEntityType(EntityType.Photo, token).ConfigureAwait(false);

                Debug.WriteLine($"Mapped: {mappedTags?.Count}, ToSend: {relationshipsPendingSend?.Count}, ToDelete: {tagsPendingDelete?.Count}, Deleted: {deletedTags?.Count}");

                if (!relationshipsPendingSend.IsNullOrEmpty())
                {
                    // Iterating over a copy lets items be removed from relationshipsPendingSend
                    // inside the loop. Removing from the list itself while enumerating it would
                    // throw.
                    foreach (var relationship in relationshipsPendingSend.ToList())
                    {
                        // A pending link counts as already on the server only if the server copy
                        // has a non-zero Id. Such a link is dropped from the pending list, so the
                        // server copy wins. For example, one pending link matched by a server link
                        // with Id 42 is removed, and the server link is the one that gets stored.
                        var remoteRelationship = mappedTags.FirstOrDefault(x => x.EntityClientId == relationship.EntityClientId && x.RelatedEntityClientId == relationship.RelatedEntityClientId && x.Id != 0);
                        if (remoteRelationship != null)
                        {
                            relationshipsPendingSend.Remove(relationship);
                        }
                        else
                        {
                            // Links waiting for deletion keep their pending state and are re-added
                            // below, so the later tagsPendingDelete step can still mark them.
                            if (relationship.IsPendingDelete)
                            {
                                continue;
                            }

                            // A link with a server Id that the server no longer returns is marked
                            // as sent rather than re-sent. A link with Id 0 has never reached the
                            // server and stays pending.
                            if (relationship.Id != 0)
                            {
                                relationshipsPendingSend.First(x => x.Id == relationship.Id).MarkAsSent();
                            }
                        }
                    }

                    // Unsent local links are added to the server set so the rewrite below does not
                    // lose them.
                    mappedTags.AddRange(relationshipsPendingSend);
                }

                if (!tagsPendingDelete.IsNullOrEmpty())
                {
                    // PhotoRelationshipComparer decides which server links match local pending
                    // deletes. The matches are marked for deletion again, so a removal made
                    // offline is not undone by the sync.
                    var remoteTagsToDelete = mappedTags.Intersect(tagsPendingDelete, new PhotoRelationshipComparer()).ToList();
                    foreach (var remoteTag in remoteTagsToDelete)
                    {
                        // First() looks up by ClientId, so if several links in mappedTags share a
                        // ClientId, only the first of them is marked.
                        mappedTags.First(x => x.ClientId == remoteTag.ClientId).MarkForDeletion();
                    }
                }

                // Every local relationship of the synced photos is cleared before the rewrite.
                // Only links in mappedTags survive, so this must stay after all the reads and
                // merges above.
                foreach (var photo in photos)
                {
                    await RelationshipRepository.DeleteAllByEntityId(photo.Id, token).ConfigureAwait(false);
                }

                foreach (var tagRelationship in mappedTags)
                {
                    // Relationships are stamped with the project scope, because the mapped server
                    // links may not carry it.
                    tagRelationship.EnterpriseId = projectIdentifier.EnterpriseId;
                    tagRelationship.BusinessUnitId = projectIdentifier.BusinessUnitId;
                    tagRelationship.ProjectId = projectIdentifier.ProjectId;

                    // The upsert is keyed on the photo and tag client-id pair, so a server link
                    // and a re-added local pending link for the same pair end up as a single row.
                    await RelationshipRepository.UpsertByEntityClientIdAndRelatedEntityClientId(tagRelationship, tagRelationship.EntityClientId, tagRelationship.RelatedEntityClientId, token).ConfigureAwait(false);
                }

                EventAggregator.GetEvent<PhotoSyncSuccessfulEvent>()
                .Publish(PhotoManagementSyncKey.Photos);
            }
            else
            {
                var relationshipsForProject = await RelationshipRepository.GetAllByProjectAndEntityType(projectIdentifier, EntityType.Photo, token).ConfigureAwait(false);
                var pendingSend = await RelationshipRepository.GetAllPendingSendByEntityType(EntityType.Photo, token).ConfigureAwait(false);
                var relationshipsToDelete = relationshipsForProject
                    .Where(r => photos.Any(p => p.Id == r.EntityId) && !(pendingSend?.Any(s => s.ClientId == r.ClientId) == true))
                    .ToList();
                await RelationshipRepository.DeleteMany(relationshipsToDelete, token);
            }
        }

        /// <summary>
        /// Gets a photo from the server and creates an AlbumContent and inserts it into local storage.
        /// </summary>
        /// <param name="identifier">Project Identifier</param>
        /// <param name="photoId">Photo Id of the item we want to fetch from the server</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        public async Task<AlbumContent> GetPhotoFromServer(ProjectIdentifier identifier, long photoId, CancellationToken token = default(CancellationToken))
        {
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(token, BaseService.Token))
            {
                try
                {
                    var methodIdentifer = $"[IPhotoService : {nameof(GetPhotoFromServer)}]";

                    cts.Token.ThrowIfCancellationRequested();

                    var requestUri = new TeamUriBuilder()
                        .ProjectEndpoint(identifier)
                        .Photos(photoId)
                        .BuildVersionedEndpoint();

                    var response = await RestService.GetMobileResponse<ExpandedPhotoDto>(requestUri, cts.Token);

                    if (response != null)
                    {
                        // Any success status is accepted here, whereas the other fetches require
                        // exactly 200.
                        if (response.HttpStatusCode.IsSuccessfulStatusCode())
                        {
                            var traceDetail = response.Result;
                            if (traceDetail != null)
                            {
                                var upsertLogTimer = Logger.LogTimer($"{methodIdentifer} - [DB Upsert : {identifier.ProjectId}]");
                                Photo photo = TeamMapper.Instance.Map<Photo>(traceDetail);
                                // The photo is stored before the album-content row is mapped from
                                // it. Only cancellation is caught, so other errors reach the
                                // caller.
                                await PhotoRepository.Upsert(photo, token);

                                AlbumContent AlbumContent = TeamMapper.Instance.Map<AlbumContent>(photo);

                                await AlbumContentRepository.Upsert(AlbumContent, token);
                                upsertLogTimer.Log();
                                return AlbumContent;
                            }
                        }
                    }
                }
                catch (OperationCanceledException e)
                {
                    Logger.Log($"[OPERATION CANCELED]: {nameof(PhotoService)} - {nameof(GetPhotoFromServer)} - {e.Message}");
                }
            }

            return null;
        }

        /// <summary>
        /// Gets Album contents from the server from a particular project and creates an AlbumContent and inserts it into local storage.
        /// </summary>
        /// <param name="projectIdentifier">Project Identifier</param>
        /// <param name="albumId">Album Id of the item we want to fetch from the server</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        public async Task<List<AlbumContent>> GetAlbumContentFromServer(ProjectIdentifier projectIdentifier, long albumId, CancellationToken token = default(CancellationToken))
        {
            var albumContents = new List<AlbumContent>();
            try
            {
                var methodIdentifier = $"[IPhotoService : {nameof(GetAlbumContentFromServer)}]";

                if (projectIdentifier.Equals(ProjectIdentifier.Empty))
                {
                    Logger?.Log($"projectIdentifier cannot be empty. Error pulling albumContents by AlbumId");
                    return albumContents;
                }

                var requestUri = new TeamUriBuilder()
                    .ProjectEndpoint(projectIdentifier)
                    .Albums(albumId)
                    .AddSection("Contents")
                    .BuildVersionedEndpoint();

                var response = await RestService.GetMobileResponse<List<AlbumContentDto>>(requestUri, token);

                // A null response throws here and is logged by the generic catch, which returns an
                // empty list.
                if (response.HttpStatusCode == HttpStatusCode.OK)
                {
                    var albumContentDtos = response.Result;
                    if (albumContentDtos != null)
                    {
                        albumContents = TeamMapper.Instance.Map<List<AlbumContent>>(response.Result);
                        if (albumContents.Any())
                        {
                            var upsertLogTimer = Logger.LogTimer($"{methodIdentifier} - [DB Upsert : {projectIdentifier.ProjectId}]");

                            await AlbumContentRepository.UpsertAll(albumContents, token);

                            upsertLogTimer.Log();
                        }
                    }
                }
                else
                {
                    Logger.Log($"FAILED: {nameof(PhotoService)} - {nameof(GetAlbumContentFromServer)} - {response.HttpStatusCode}");
                }
            }
            catch (OperationCanceledException e)
            {
                Logger.Log($"[OPERATION CANCELED] -  {nameof(PhotoService)} - {nameof(GetAlbumContentFromServer)} - {e.Message}");
            }
            catch (Exception e)
            {
                Logger?.Log($"[EXCEPTION : {typeof(Exception)}] - {nameof(GetAlbumContentFromServer)} - {e.Message}");
            }
            return albumContents;
        }

        /// <summary>
        /// Gets Albums from the server from a particular project and creates an Album and inserts it into local storage.
        /// </summary>
        /// <param name="projectIdentifier">Project Identifier</param>
        /// <param name="albumId">Album Id of the item we want to fetch from the server</param>
        /// <param name="token">An optional token to allow this process to be canceled.</param>
        public async Task<Album> GetAlbumByIdFromServer(ProjectIdentifier projectIdentifier, long albumId, CancellationToken token = default(CancellationToken))
        {
            var album = new Album();
            try
            {
                var methodIdentifier = $"[IPhotoService : {nameof(GetAlbumByIdFromServer)}]";

                if (projectIdentifier.Equals(ProjectIdentifier.Empty))
                {
                    Logger?.Log($"projectIdentifier cannot be empty. Error fetching AlbumId");
                    // An empty project returns null, while a failed request returns an empty
                    // Album. Callers need to handle both.
                    return null;
                }

                var requestUri = new TeamUriBuilder()
                    .ProjectEndpoint(projectIdentifier)
                    .Albums(albumId)
                    .BuildVersionedEndpoint();

                var response = await RestService.GetMobileResponse<AlbumDto>(requestUri, token);

                if (response.HttpStatusCode == HttpStatusCode.OK)
                {
                    var albumDto = response.Result;
                    if (albumDto != null)
                    {
                        var upsertLogTimer = Logger.LogTimer($"{methodIdentifier} - [DB Upsert : {projectIdentifier.ProjectId}]");
                        album = TeamMapper.Instance.Map<Album>(albumDto);

                        await AlbumRepository.Upsert(album, token).ConfigureAwait(false);

                        upsertLogTimer.Log();
                    }
                }
                else
                {
                    Logger.Log($"FAILED: {nameof(PhotoService)} - {nameof(GetAlbumByIdFromServer)} - {response.HttpStatusCode}");
                }
            }
            catch (OperationCanceledException e)
            {
                Logger.Log($"[OPERATION CANCELED] -  {nameof(PhotoService)} - {nameof(GetAlbumByIdFromServer)} - {e.Message}");
            }
            catch (Exception e)
            {
                Logger?.Log($"[EXCEPTION : {typeof(Exception)}] - {nameof(GetAlbumByIdFromServer)} - {e.Message}");
            }
            return album;
        }
    }
}
