// Stands in for the field API's photo endpoints: albums (root, tree, children, contents, create,
// delete), photos (upload to the SAS address handed out, then setActive; delete), the timeline and tags.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.DTOs.PhotoManagement;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace FieldServer
{
    public static class PhotoEndpoints
    {
        const int AlbumType = 3;
        // The app's repositories take the album whose ParentId is 1 as a project's root album.
        const long RootParentId = 1;
        const int PhotoType = 4;

        public static void Map(RouteGroupBuilder project, Api api)
        {
            var store = api.Store;
            IEnumerable<AlbumDto> Albums(int proj) => store.Albums.Where(x => x.ProjectId == proj && !x.IsDeleted);
            IEnumerable<ExpandedPhotoDto> Photos(int proj) => store.Photos.Where(x => x.ProjectId == proj && !x.IsTrash && x.Status == "Active");
            AlbumDto Album(int proj, long id) => Albums(proj).FirstOrDefault(x => x.Id == id);
            List<AlbumContentDto> Contents(HttpContext c, int proj, long id) =>
                Albums(proj).Where(x => x.ParentId == id).Select(x => Content(x))
                    .Concat(Photos(proj).Where(x => x.ParentId == id).OrderByDescending(x => x.TakenDateTime ?? x.CreatedDateTime).Select(x => Content(api, x)))
                    .ToList();

            project.MapGet("/Albums/root", (int proj) => api.Read(() => Albums(proj).FirstOrDefault(x => x.ParentId == RootParentId) is AlbumDto root ? WithChildren(api, root) : null));
            project.MapGet("/Albums/tree", (int proj) => api.Read(() => Albums(proj).Select(x => WithChildren(api, x)).ToList()));
            project.MapGet("/Albums/{id:long}", (int proj, long id) => api.Read(() => Album(proj, id) is AlbumDto album ? WithChildren(api, album) : null));
            project.MapGet("/Albums/{id:long}/Children", (int proj, long id) => api.Read(() =>
                Album(proj, id) == null ? null : Albums(proj).Where(x => x.ParentId == id).Select(x => WithChildren(api, x)).ToList()));
            project.MapGet("/Albums/{id:long}/Contents", (HttpContext c, int proj, long id) => api.Read(() => Album(proj, id) == null ? null : Contents(c, proj, id)));
            project.MapGet("/Albums/{id:long}/Contents/Count", (HttpContext c, int proj, long id) => api.Read<int?>(() => Album(proj, id) == null ? null : Contents(c, proj, id).Count));
            project.MapGet("/Albums/{id:long}/Contents/{skip:int}/{limit:int}", (HttpContext c, int proj, long id, int skip, int limit) => api.Read(() =>
                Album(proj, id) == null ? null : Contents(c, proj, id).Skip(skip).Take(limit).ToList()));
            project.MapGet("/Albums/{id:long}/MostRecent", (HttpContext c, int proj, long id) => api.Read(() =>
                Album(proj, id) == null ? null : Photos(proj).Where(x => x.ParentId == id).OrderByDescending(x => x.CreatedDateTime).Take(4).Select(x => Content(api, x)).ToList()));
            project.MapGet("/Albums/{id:long}/Photos", (HttpContext c, int proj, long id) => api.Read(() =>
                Album(proj, id) == null ? null : store.Photos.Since(Api.LastSync(c), x => x.ProjectId == proj && x.ParentId == id && x.Status == "Active").Select(x => WithBlob(api, c, x)).ToList()));
            project.MapPost("/Albums/Create", async (HttpContext c, int ent, long bu, int proj) =>
            {
                var sent = await Api.Body<AlbumDto>(c);
                return api.Write(() =>
                {
                    if (sent == null || Album(proj, sent.ParentId) == null || string.IsNullOrWhiteSpace(sent.Name))
                        return api.BadRequest<AlbumDto>("An album needs a name and a parent album", sent?.ClientId);
                    sent.Id = store.NextId();
                    sent.Name = sent.Name.Trim();
                    sent.EnterpriseId = ent;
                    sent.BusinessUnitId = bu;
                    sent.ProjectId = proj;
                    sent.ObjectTypeId = AlbumType;
                    sent.AlbumType ??= "Public";
                    sent.ActionAuthorization = (int)store.ItemActionAuthorization;
                    sent.CreatedByGlobalUserId = sent.UpdatedByGlobalUserId = Api.User(c);
                    sent.CreatedDateTime = sent.UpdatedDateTime = DateTimeOffset.UtcNow;
                    store.Albums.Save(Album(proj, sent.ParentId));
                    return api.Ok(WithChildren(api, store.Albums.Save(sent)));
                });
            });
            project.MapPost("/albums/Delete", async (HttpContext c, int proj) =>
            {
                var sent = await Api.Body<List<AlbumDto>>(c) ?? new List<AlbumDto>();
                return api.Write(() =>
                {
                    var deleted = sent.Where(x => Album(proj, x.Id) is AlbumDto album && album.ParentId != 0).ToList();
                    foreach (var album in deleted)
                        DeleteAlbum(api, proj, album.Id);
                    return api.Ok(deleted);
                });
            });

            project.MapPost("/Photos/Upload", async (HttpContext c, int ent, long bu, int proj) =>
            {
                var sent = await Api.Body<PhotoDto>(c);
                return api.Write(() =>
                {
                    if (sent == null || Album(proj, sent.ParentId) == null)
                        return api.BadRequest<PhotoDto>("A photo goes into an album of the project", sent?.ClientId);
                    var photo = Newtonsoft.Json.JsonConvert.DeserializeObject<ExpandedPhotoDto>(Newtonsoft.Json.JsonConvert.SerializeObject(sent));
                    photo.Id = store.NextId();
                    photo.BlobId = store.NextId();
                    photo.Name = string.IsNullOrWhiteSpace(photo.Name) ? $"{photo.ClientId}.jpg" : photo.Name;
                    photo.Status = "Inactive";
                    photo.EnterpriseId = ent;
                    photo.BusinessUnitId = bu;
                    photo.ProjectId = proj;
                    photo.ActionAuthorization = (int)store.ItemActionAuthorization;
                    photo.Tags = new List<PhotoTagRelationDto>();
                    photo.CreatedByGlobalUserId = photo.UpdatedByGlobalUserId = Api.User(c);
                    photo.CreatedDateTime = photo.UpdatedDateTime = DateTimeOffset.UtcNow;
                    return api.Ok<PhotoDto>(WithBlob(api, c, store.Photos.Save(photo)));
                });
            });
            project.MapPost("/Photos/Delete", async (HttpContext c, int proj) =>
            {
                var sent = await Api.Body<List<PhotoDto>>(c) ?? new List<PhotoDto>();
                return api.Write(() =>
                {
                    var deleted = sent.Where(x => store.Photos.Find(x.Id) is ExpandedPhotoDto photo && photo.ProjectId == proj).ToList();
                    foreach (var photo in deleted)
                    {
                        if (Album(proj, store.Photos.Find(photo.Id).ParentId) is AlbumDto album)
                            store.Albums.Save(album);
                        store.Photos.Delete(photo.Id);
                    }
                    return api.Ok(deleted);
                });
            });
            project.MapPost("/Photos/{id:long}/setActive", (HttpContext c, int proj, long id) => api.Write(() =>
            {
                var photo = store.Photos.Find(id);
                if (photo == null || photo.ProjectId != proj)
                    return api.NotFound<PhotoDto>();
                if (!store.Blobs.ContainsKey(BlobKey(photo)))
                    return api.BadRequest<PhotoDto>("The photo's file has not been uploaded", photo.ClientId);
                photo.Status = "Active";
                photo.UpdatedDateTime = DateTimeOffset.UtcNow;
                store.Albums.Save(Album(proj, photo.ParentId));
                return api.Ok<PhotoDto>(WithBlob(api, c, store.Photos.Save(photo)));
            }));
            project.MapGet("/Photos/{id:long}", (HttpContext c, int proj, long id) => api.Read(() => Photos(proj).FirstOrDefault(x => x.Id == id) is ExpandedPhotoDto photo ? WithBlob(api, c, photo) : null));
            project.MapGet("/Photos/{id:long}/blob", (HttpContext c, int proj, long id) => api.Read(() => Photos(proj).FirstOrDefault(x => x.Id == id) is ExpandedPhotoDto photo ? (PhotoDto)WithBlob(api, c, photo) : null));
            project.MapGet("/Timeline", (int proj) => api.Read<int?>(() => Photos(proj).Count()));
            project.MapGet("/Photos/Timeline/{skip:int}/{limit:int}", (HttpContext c, int proj, int skip, int limit) => api.Read(() =>
                Timeline(Photos(proj)).Skip(skip).Take(limit).Select(x => WithBlob(api, c, x)).ToList()));
            project.MapGet("/Photos/Timeline/{filter}", (HttpContext c, int proj, string filter) => api.Read(() =>
            {
                // "tagIds=[1,2]": the photos that carry any of these tags.
                var tags = filter.Replace("tagIds=", string.Empty).Trim('[', ']').Split(',', StringSplitOptions.RemoveEmptyEntries).Select(long.Parse).ToList();
                return Timeline(Photos(proj).Where(x => (x.Tags ?? new List<PhotoTagRelationDto>()).Any(t => tags.Contains(t.TagId)))).Select(x => WithBlob(api, c, x)).ToList();
            }));
            project.MapPost("/Photos/{id:long}/Tag/Create", async (HttpContext c, int ent, long bu, int proj, long id) =>
            {
                var sent = await Api.Body<List<TagDto>>(c) ?? new List<TagDto>();
                return api.Write(() => Tag(api, c, ent, bu, proj, id, sent, add: true));
            });
            project.MapDelete("/Photos/{id:long}/Tag/Remove", async (HttpContext c, int ent, long bu, int proj, long id) =>
            {
                var sent = await Api.Body<List<TagDto>>(c) ?? new List<TagDto>();
                return api.Write(() => Tag(api, c, ent, bu, proj, id, sent, add: false));
            });
        }

        static IEnumerable<ExpandedPhotoDto> Timeline(IEnumerable<ExpandedPhotoDto> photos) => photos.OrderByDescending(x => x.TakenDateTime ?? x.CreatedDateTime);

        static string BlobKey(PhotoDto photo) => $"photos/{photo.BlobId}/{photo.Name}";

        static ExpandedPhotoDto WithBlob(Api api, HttpContext context, ExpandedPhotoDto photo)
        {
            photo.Blob = new PhotoBlobDto
            {
                Id = photo.BlobId,
                EnterpriseId = photo.EnterpriseId,
                BusinessUnitId = photo.BusinessUnitId,
                ProjectId = photo.ProjectId,
                Name = photo.Name,
                SAS = api.BlobSas(context, BlobKey(photo)),
                Size = api.Store.Blobs.TryGetValue(BlobKey(photo), out var bytes) ? bytes.Length : 0
            };
            return photo;
        }

        static AlbumDto WithChildren(Api api, AlbumDto album)
        {
            album.HasChildren = api.Store.Albums.Where(x => x.ParentId == album.Id && !x.IsDeleted).Any();
            return album;
        }

        static AlbumContentDto Content(AlbumDto album) => new AlbumContentDto
        {
            Id = album.Id, ClientId = album.ClientId, AlbumId = album.Id, ParentId = album.ParentId, ObjectTypeId = AlbumType,
            Name = album.Name, EnterpriseId = album.EnterpriseId, BusinessUnitId = album.BusinessUnitId, ProjectId = album.ProjectId,
            ActionAuthorization = album.ActionAuthorization, CreatedDateTime = album.CreatedDateTime, CreatedByGlobalUserId = album.CreatedByGlobalUserId
        };

        static AlbumContentDto Content(Api api, ExpandedPhotoDto photo) => new AlbumContentDto
        {
            Id = photo.Id, ClientId = photo.ClientId, PhotoId = photo.Id, ParentId = photo.ParentId, ObjectTypeId = PhotoType,
            Name = photo.Name, EnterpriseId = photo.EnterpriseId, BusinessUnitId = photo.BusinessUnitId, ProjectId = photo.ProjectId,
            ActionAuthorization = photo.ActionAuthorization, IsTrash = photo.IsTrash, CreatedDateTime = photo.CreatedDateTime,
            CreatedByGlobalUserId = photo.CreatedByGlobalUserId,
            FileSize = api.Store.Blobs.TryGetValue(BlobKey(photo), out var bytes) ? bytes.Length : 0,
            CommentCount = 0
        };

        /// <summary>
        /// Adds or removes tags of the project on a photo; the answer lists the photo's tag links.
        /// </summary>
        static IResult Tag(Api api, HttpContext context, int enterpriseId, long businessUnitId, int projectId, long photoId, List<TagDto> tags, bool add)
        {
            var photo = api.Store.Photos.Find(photoId);
            if (photo == null || photo.ProjectId != projectId)
                return api.NotFound<List<RelationshipDto>>();
            photo.Tags ??= new List<PhotoTagRelationDto>();
            foreach (var sent in tags)
            {
                var tag = api.Store.Tags.Find(sent.Id);
                if (tag == null || tag.ProjectId != projectId)
                    return api.BadRequest<List<RelationshipDto>>($"Tag {sent.Id} is not a tag of the project", sent.ClientId);
                photo.Tags.RemoveAll(x => x.TagId == tag.Id);
                if (add)
                    photo.Tags.Add(new PhotoTagRelationDto { Id = api.Store.NextId(), PhotoId = photo.Id, TagId = tag.Id, Name = tag.Name });
            }
            api.Store.Photos.Save(photo);
            return api.Ok(photo.Tags.Select(x => new RelationshipDto
            {
                Id = x.Id, EnterpriseId = enterpriseId, BusinessUnitId = businessUnitId, ProjectId = projectId,
                EntityId = photo.Id, EntityType = EntityType.Photo, RelatedEntityId = x.TagId, RelatedEntityType = EntityType.Tag,
                ExternalId = Guid.NewGuid(), CreatedByGlobalUserId = Api.User(context), CreatedDateTime = DateTimeOffset.UtcNow
            }).ToList());
        }

        static void DeleteAlbum(Api api, int projectId, long id)
        {
            foreach (var child in api.Store.Albums.Where(x => x.ProjectId == projectId && x.ParentId == id).ToList())
                DeleteAlbum(api, projectId, child.Id);
            foreach (var photo in api.Store.Photos.Where(x => x.ProjectId == projectId && x.ParentId == id).ToList())
                api.Store.Photos.Delete(photo.Id);
            api.Store.Albums.Delete(id);
        }
    }
}
