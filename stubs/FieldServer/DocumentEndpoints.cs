// Stands in for the field API's project files: folders (root, tree, children, content, create,
// update, bulk delete) and documents with their versions, whose files go to the blob store at
// the SAS address handed out and count once the version is set active; folders and documents made
// or renamed here get a line in their activity logs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Field.DTOs;
using Field.DTOs.Enums;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace FieldServer
{
    public static class DocumentEndpoints
    {
        const int FolderType = 3;
        const int DocumentType = 4;

        public static void Map(RouteGroupBuilder project, Api api)
        {
            var store = api.Store;
            IEnumerable<ProjectDocumentsNavigationItemDto> Folders(int proj) => store.Folders.Where(x => x.ProjectId == proj && !x.IsTrash);

            // A project's root folder has ParentId 1, as the app reads it (FolderMetaDataRepository.ReadRootFolderByProjectId).
            project.MapGet("/folders/root", (int proj) => api.Read(() => Folders(proj).FirstOrDefault(x => x.ParentId == 1)));
            project.MapGet("/folders/tree", (HttpContext c, int proj) => api.Read(() => store.Folders.Since(Api.LastSync(c), x => x.ProjectId == proj && !x.IsTrash).Select(x => WithChildren(api, x)).ToList()));
            project.MapGet("/folders/{id:long}", (int proj, long id) => api.Read(() => Folders(proj).FirstOrDefault(x => x.Id == id) is ProjectDocumentsNavigationItemDto folder ? FolderItem(folder) : null));
            project.MapGet("/folders/{id:long}/children", (int proj, long id) => api.Read(() =>
                Folders(proj).Any(x => x.Id == id) ? Folders(proj).Where(x => x.ParentId == id).Select(x => WithChildren(api, x)).ToList() : null));
            project.MapGet("/folders/{id:long}/content", (HttpContext c, int proj, long id) => api.Read(() =>
            {
                if (!Folders(proj).Any(x => x.Id == id))
                    return null;
                var since = Api.LastSync(c);
                return store.Folders.Since(since, x => x.ProjectId == proj && x.ParentId == id).Select(FolderItem)
                    .Concat(store.Documents.Since(since, x => x.ProjectId == proj && x.ParentId == id).Select(x => DocumentItem(api, x)))
                    .ToList();
            }));
            project.MapPost("/folders/create", async (HttpContext c, int ent, long bu, int proj) =>
            {
                var sent = await Api.Body<ProjectDocumentsNavigationItemDto>(c);
                return api.Write(() =>
                {
                    var parent = sent == null ? null : Folders(proj).FirstOrDefault(x => x.Id == (sent.ParentId ?? 0));
                    if (parent == null || string.IsNullOrWhiteSpace(sent.Name))
                        return api.BadRequest<ProjectDocumentsNavigationItemDto>("A folder needs a name and a parent folder", sent?.ClientId);
                    if (Folders(proj).Any(x => x.ParentId == parent.Id && x.Name.Equals(sent.Name.Trim(), StringComparison.OrdinalIgnoreCase)))
                        return Api.Json(api.Error<ProjectDocumentsNavigationItemDto>(HttpStatusCode.Conflict, "A folder of that name is already there", sent.ClientId), StatusCodes.Status409Conflict);
                    sent.Id = store.NextId();
                    sent.Name = sent.Name.Trim();
                    sent.EnterpriseId = ent;
                    sent.BusinessUnitId = bu;
                    sent.ProjectId = proj;
                    sent.Level = parent.Level + 1;
                    sent.FolderPath = $"{parent.FolderPath}/{sent.Name}";
                    sent.Hierarchy = $"{parent.Hierarchy}/{sent.Id}";
                    sent.ActionAuthorization = (int)store.ItemActionAuthorization;
                    sent.CreatedByGlobalUserId = sent.UpdatedByGlobalUserId = Api.User(c);
                    sent.CreatedDateTime = sent.UpdatedDateTime = DateTimeOffset.UtcNow;
                    store.Folders.Save(parent);
                    api.Log(c, WorkItemEntityType.Folder, sent.Id, ent, "Created");
                    return api.Ok(WithChildren(api, store.Folders.Save(sent)));
                });
            });
            project.MapPut("/folders/update", async (HttpContext c, int proj) =>
            {
                var sent = await Api.Body<ProjectDocumentsNavigationItemDto>(c);
                return api.Write(() =>
                {
                    var folder = sent == null ? null : Folders(proj).FirstOrDefault(x => x.Id == sent.Id);
                    if (folder == null)
                        return api.NotFound<ProjectDocumentsNavigationItemDto>();
                    if (string.IsNullOrWhiteSpace(sent.Name))
                        return api.BadRequest<ProjectDocumentsNavigationItemDto>("A folder needs a name", sent.ClientId);
                    folder.Name = sent.Name.Trim();
                    folder.UpdatedByGlobalUserId = Api.User(c);
                    folder.UpdatedDateTime = DateTimeOffset.UtcNow;
                    api.Log(c, WorkItemEntityType.Folder, folder.Id, folder.EnterpriseId, "Modified");
                    return api.Ok(WithChildren(api, store.Folders.Save(folder)));
                });
            });
            project.MapPost("/folders/bulkdelete", async (HttpContext c, int proj) =>
            {
                var sent = await Api.Body<List<ProjectDocumentsNavigationItemDto>>(c) ?? new List<ProjectDocumentsNavigationItemDto>();
                return api.Write(() =>
                {
                    var deleted = sent.Where(x => (Folders(proj).FirstOrDefault(f => f.Id == x.Id)?.ParentId ?? 1) != 1).ToList();
                    foreach (var folder in deleted)
                        DeleteFolder(api, proj, folder.Id);
                    return api.Ok(deleted);
                });
            });

            project.MapPost("/documents", async (HttpContext c, int ent, long bu, int proj) =>
            {
                var sent = await Api.Body<DocumentDto>(c);
                return api.Write(() =>
                {
                    var folder = sent == null ? null : Folders(proj).FirstOrDefault(x => x.Id == sent.ParentId);
                    if (folder == null || string.IsNullOrWhiteSpace(sent.Name))
                        return api.BadRequest<DocumentDto>("A document needs a name and a folder", sent?.ClientId);
                    var now = DateTimeOffset.UtcNow;
                    sent.Id = store.NextId();
                    sent.EnterpriseId = ent;
                    sent.BusinessUnitId = bu;
                    sent.ProjectId = proj;
                    sent.ObjectTypeId = DocumentType;
                    sent.FolderPath = folder.FolderPath;
                    sent.Status = "Draft";
                    sent.CurrentVersionId = null;
                    sent.ActionAuthorization = (int)store.ItemActionAuthorization;
                    sent.CreatedBy = sent.OwnedBy = sent.ModifiedBy = Api.User(c);
                    sent.CreatedDate = sent.ModifiedDate = now;
                    api.Log(c, WorkItemEntityType.Document, sent.Id, ent, "Created");
                    return api.Ok(store.Documents.Save(sent));
                });
            });
            project.MapDelete("/documents", async (HttpContext c, int proj) =>
            {
                var sent = await Api.Body<List<ProjectDocumentsNavigationItemDto>>(c) ?? new List<ProjectDocumentsNavigationItemDto>();
                return api.Write(() => Api.Json(sent.Select(x =>
                {
                    var document = store.Documents.Find(x.Id);
                    if (document == null || document.ProjectId != proj)
                        return api.Error(HttpStatusCode.NotFound, "Not Found", x.ClientId, x);
                    store.Documents.Delete(x.Id);
                    return api.Answer(x);
                }).ToList()));
            });
            project.MapGet("/documents/{id:long}", (HttpContext c, int proj, long id) => api.Read(() => FindDocument(api, proj, id) is DocumentDto document ? Expand(api, c, document) : null));
            project.MapGet("/documents/{id:long}/versions", (HttpContext c, int proj, long id) => api.Read(() =>
                FindDocument(api, proj, id) == null ? null : store.DocumentVersions.Where(x => x.ParentId == id).OrderBy(x => x.VersionNumber).Select(x => WithBlob(api, c, x)).ToList()));
            project.MapGet("/documents/{id:long}/versions/{versionId:long}", (HttpContext c, int proj, long id, long versionId) => api.Read(() =>
                FindDocument(api, proj, id) != null && store.DocumentVersions.Find(versionId) is ExpandedDocumentVersionDto version && version.ParentId == id ? WithBlob(api, c, version) : null));
            project.MapPost("/documents/{id:long}/versions", async (HttpContext c, int ent, long bu, int proj, long id) =>
            {
                var sent = await Api.Body<DocumentVersionDto>(c);
                return api.Write(() =>
                {
                    var document = FindDocument(api, proj, id);
                    if (document == null || sent == null)
                        return api.NotFound<ExpandedDocumentVersionDto>();
                    var version = Newtonsoft.Json.JsonConvert.DeserializeObject<ExpandedDocumentVersionDto>(Newtonsoft.Json.JsonConvert.SerializeObject(sent));
                    var now = DateTimeOffset.UtcNow;
                    version.Id = store.NextId();
                    version.BlobId = store.NextId();
                    version.ParentId = id;
                    version.EnterpriseId = ent;
                    version.BusinessUnitId = bu;
                    version.ProjectId = proj;
                    version.FileName = string.IsNullOrWhiteSpace(version.FileName) ? document.Name : version.FileName;
                    version.VersionNumber = store.DocumentVersions.Where(x => x.ParentId == id).Select(x => x.VersionNumber ?? 0).DefaultIfEmpty(0).Max() + 1;
                    version.Status = "Pending";
                    version.ActionAuthorization = (int)store.ItemActionAuthorization;
                    version.CreatedBy = version.ModifiedBy = Api.User(c);
                    version.CreatedDate = version.ModifiedDate = now;
                    return api.Ok(WithBlob(api, c, store.DocumentVersions.Save(version)));
                });
            });
            project.MapPost("/documentversions/{versionId:long}/setActive", (HttpContext c, int proj, long versionId) => api.Write(() =>
            {
                var version = store.DocumentVersions.Find(versionId);
                var document = version == null ? null : FindDocument(api, proj, version.ParentId);
                if (document == null)
                    return api.NotFound<DocumentVersionDto>();
                if (!store.Blobs.TryGetValue(BlobKey(version), out var bytes))
                    return api.BadRequest<DocumentVersionDto>("The version's file has not been uploaded", version.ClientId);
                foreach (var older in store.DocumentVersions.Where(x => x.ParentId == document.Id && x.Status == "Active").ToList())
                {
                    older.Status = "Superseded";
                    store.DocumentVersions.Save(older);
                }
                version.Status = "Active";
                version.FileSize = bytes.Length;
                version.ModifiedDate = DateTimeOffset.UtcNow;
                document.CurrentVersionId = version.Id;
                document.Status = "Active";
                document.ModifiedBy = Api.User(c);
                document.ModifiedDate = version.ModifiedDate;
                store.Documents.Save(document);
                return api.Ok<DocumentVersionDto>(store.DocumentVersions.Save(version));
            }));
            project.MapPost("/documents/{id:long}/Markup/{versionId:long}/Revise", async (HttpContext c, int proj, long id, long versionId) =>
            {
                var sent = await Api.Body<DocumentVersionDto>(c);
                return api.Write(() =>
                {
                    var version = FindDocument(api, proj, id) == null ? null : store.DocumentVersions.Find(versionId);
                    if (version == null || version.ParentId != id)
                        return api.NotFound<ExpandedDocumentVersionDto>();
                    version.Annotations = sent?.Annotations;
                    version.IsRevision = true;
                    version.RevisionBy = Api.User(c);
                    version.RevisionDate = DateTimeOffset.UtcNow;
                    version.RevisionReference = sent?.RevisionReference ?? version.RevisionReference;
                    return api.Ok(WithBlob(api, c, store.DocumentVersions.Save(version)));
                });
            });
        }

        static DocumentDto FindDocument(Api api, int projectId, long id)
        {
            var document = api.Store.Documents.Find(id);
            return document != null && document.ProjectId == projectId && !document.IsTrash ? document : null;
        }

        static string BlobKey(DocumentVersionDto version) => $"documents/{version.BlobId}/{version.FileName}";

        static ExpandedDocumentVersionDto WithBlob(Api api, HttpContext context, ExpandedDocumentVersionDto version)
        {
            var size = api.Store.Blobs.TryGetValue(BlobKey(version), out var bytes) ? bytes.Length : 0;
            version.Blob = new DocumentBlobDto
            {
                Id = version.BlobId,
                StorageId = BlobKey(version),
                Size = size,
                BlobSize = size,
                Status = bytes == null ? "Pending" : "Completed",
                SAS = api.BlobSas(context, BlobKey(version))
            };
            return version;
        }

        static ExpandedDocumentDto Expand(Api api, HttpContext context, DocumentDto document)
        {
            var expanded = Newtonsoft.Json.JsonConvert.DeserializeObject<ExpandedDocumentDto>(Newtonsoft.Json.JsonConvert.SerializeObject(document));
            expanded.CurrentVersion = document.CurrentVersionId.HasValue && api.Store.DocumentVersions.Find(document.CurrentVersionId.Value) is ExpandedDocumentVersionDto version
                ? WithBlob(api, context, version)
                : null;
            return expanded;
        }

        static ProjectDocumentsNavigationItemDto WithChildren(Api api, ProjectDocumentsNavigationItemDto folder)
        {
            folder.HasChildren = api.Store.Folders.Where(x => x.ParentId == folder.Id && !x.IsTrash).Any();
            return folder;
        }

        // The app's FolderType, whose member names a folder's FolderType holds and whose numbers the
        // app reads from a folder row's ItemTypeId.
        enum FolderTypeName { Private, Public, InactivePrivate, InactivePublic, NONE, Folder, PendingFolder, DisabledFolder, DisabledFolderFromFolder, WORKFLOW, WORKFLOW_ITEMS, ISSUE_LOG, ISSUE_LOG_ITEMS }

        static NavigationGridItemDto FolderItem(ProjectDocumentsNavigationItemDto folder) => new NavigationGridItemDto
        {
            Id = folder.Id, ItemID = folder.Id, FolderId = folder.Id, ObjectTypeId = FolderType, Name = folder.Name,
            ItemTypeId = Enum.TryParse(folder.FolderType, out FolderTypeName type) ? (int)type : (int?)null,
            ParentId = folder.ParentId ?? 0, ClientId = folder.ClientId, EnterpriseId = folder.EnterpriseId,
            BusinessUnitId = folder.BusinessUnitId, ProjectId = folder.ProjectId, IsTrash = folder.IsTrash, IsDeleted = folder.IsDeleted,
            ActionAuthorization = folder.ActionAuthorization, CreatedDate = folder.CreatedDateTime ?? DateTimeOffset.MinValue,
            CreatedBy = folder.CreatedByGlobalUserId ?? Guid.Empty, ModifiedDate = folder.UpdatedDateTime, ModifiedBy = folder.UpdatedByGlobalUserId,
            // The app reads the newer fields that the obsolete ones above mirror.
            CreatedDateTime = folder.CreatedDateTime, CreatedByGlobalUserId = folder.CreatedByGlobalUserId, UpdatedDateTime = folder.UpdatedDateTime, UpdatedByGlobalUserId = folder.UpdatedByGlobalUserId
        };

        static NavigationGridItemDto DocumentItem(Api api, DocumentDto document)
        {
            var version = document.CurrentVersionId.HasValue ? api.Store.DocumentVersions.Find(document.CurrentVersionId.Value) : null;
            return new NavigationGridItemDto
            {
                Id = document.Id, ItemID = document.Id, DocumentId = document.Id, ObjectTypeId = DocumentType, Name = document.Name,
                ParentId = document.ParentId, ClientId = document.ClientId, EnterpriseId = (int)document.EnterpriseId,
                BusinessUnitId = document.BusinessUnitId, ProjectId = (int)document.ProjectId, IsTrash = document.IsTrash, IsDeleted = document.IsDeleted,
                ActionAuthorization = document.ActionAuthorization, FileSize = version?.FileSize ?? 0, CurrentVersionId = document.CurrentVersionId,
                CurrentVersionNumber = version?.VersionNumber ?? 0, CurrentVersionCreatedBy = version?.CreatedBy,
                CurrentVersionCreatedByGlobalUserId = version?.CreatedBy, CurrentVersionCreatedDate = version?.CreatedDate ?? document.CreatedDate,
                CurrentVersionCreatedDateTime = version?.CreatedDate ?? document.CreatedDate, CreatedDate = document.CreatedDate,
                CreatedBy = document.CreatedBy, ModifiedDate = document.ModifiedDate, ModifiedBy = document.ModifiedBy,
                CreatedDateTime = document.CreatedDate, CreatedByGlobalUserId = document.CreatedBy, UpdatedDateTime = document.ModifiedDate, UpdatedByGlobalUserId = document.ModifiedBy
            };
        }

        static void DeleteFolder(Api api, int projectId, long id)
        {
            foreach (var child in api.Store.Folders.Where(x => x.ProjectId == projectId && x.ParentId == id).ToList())
                DeleteFolder(api, projectId, child.Id);
            foreach (var document in api.Store.Documents.Where(x => x.ProjectId == projectId && x.ParentId == id).ToList())
                api.Store.Documents.Delete(document.Id);
            api.Store.Folders.Delete(id);
        }
    }
}
