// Stands in for the field API's drawing endpoints: drawings with their versions, revisions, sets,
// disciplines, areas and settings, the markups and custom annotations of a version, and the
// files (blobs) of the versions.
using System;
using System.Collections.Generic;
using System.Linq;
using Field.DTOs;
using Field.DTOs.Drawings;
using Field.DTOs.Enums;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using BlobDto = Field.DTOs.BlobDto;

namespace FieldServer
{
    public static class DrawingEndpoints
    {
        /// <summary>
        /// A drawing blob as the app's DrawingBlob reads it: the blob fields with the SAS address
        /// and the ExternalId.
        /// </summary>
        public sealed class DrawingBlobAnswer : BlobDto
        {
            public Guid ExternalId { get; set; }
        }

        public static void Map(RouteGroupBuilder project, Api api)
        {
            var store = api.Store;
            DrawingItemDto Drawing(int proj, long id) => store.Drawings.Where(x => x.ProjectId == proj && x.Id == id).FirstOrDefault();

            project.MapGet("/drawingManagement", (HttpContext c, int ent, int proj) => api.Read(() =>
                api.Project(ent, proj) == null ? null : store.Drawings.Since(Api.LastSync(c), x => x.ProjectId == proj).Select(x => Expand(api, c, x)).ToList()));
            project.MapGet("/drawingManagement/{id:long}", (HttpContext c, int proj, long id) => api.Read(() => Drawing(proj, id) is DrawingItemDto drawing ? Expand(api, c, drawing) : null));
            project.MapGet("/drawingManagement/{id:long}/latest", (HttpContext c, int proj, long id) => api.Read(() => Drawing(proj, id) is DrawingItemDto drawing ? Expand(api, c, drawing) : null));
            project.MapGet("/drawingManagement/{id:long}/versions", (HttpContext c, int proj, long id) => api.Read(() =>
                Drawing(proj, id) == null ? null : store.DrawingVersions.Since(Api.LastSync(c), x => x.DrawingId == id).OrderBy(x => x.VersionNumber).Select(x => (DrawingVersionDto)x).ToList()));
            project.MapGet("/drawingManagement/{id:long}/versions/{versionId:long}", (HttpContext c, int proj, long id, long versionId) => api.Read(() =>
                Drawing(proj, id) is DrawingItemDto drawing && store.DrawingVersions.Find(versionId) is ExpandedDrawingVersionDto version && version.DrawingId == id
                    ? ExpandVersion(api, c, drawing, version)
                    : null));
            project.MapGet("/drawingManagement/{id:long}/revisions", (HttpContext c, int proj, long id) => api.Read(() =>
                Drawing(proj, id) == null ? null : store.DrawingRevisions.Since(Api.LastSync(c), x => x.DrawingId == id).OrderBy(x => x.RevisionNumber).ToList()));
            project.MapPost("/drawingManagement/{id:long}/versions/{versionId:long}/markups", async (HttpContext c, int proj, long id, long versionId) =>
            {
                var annotations = await Api.Body<string>(c);
                return api.Write(() => Annotate(api, c, proj, id, versionId, version => version.Annotations = annotations));
            });
            project.MapPost("/drawingManagement/{id:long}/versions/{versionId:long}/markups/customannotations", async (HttpContext c, int proj, long id, long versionId) =>
            {
                var sent = await Api.Body<ExpandedDrawingVersionDto>(c);
                return api.Write(() => Annotate(api, c, proj, id, versionId, version =>
                {
                    version.Annotations = sent?.Annotations ?? version.Annotations;
                    version.CustomAnnotations = (sent?.CustomAnnotations ?? new List<CustomAnnotationDto>()).Select(x =>
                    {
                        x.Id = x.Id == 0 ? store.NextId() : x.Id;
                        x.DrawingVersionId = versionId;
                        return x;
                    }).ToList();
                }));
            });
            project.MapPost("/drawingManagement/blobsForVersions", async (HttpContext c, int proj) =>
            {
                var ids = await Api.Body<List<long>>(c) ?? new List<long>();
                return api.Write(() => api.Ok(store.DrawingVersions
                    .Where(x => ids.Contains(x.Id) && x.ProjectId == proj)
                    .Select(x => (BlobDto)Blob(api, c, x))
                    .ToList()));
            });
            project.MapGet("/drawingManagement/markups/{id:long}/relationships", (HttpContext c, int proj, long id) => api.Read(() =>
                store.EntityRelationships.Since(Api.LastSync(c), x => x.ProjectId == proj && x.EntityType == EntityType.DrawingMarkup && x.EntityId == id)));
            project.MapGet("/drawingSets", (HttpContext c, int proj) => api.Read(() => store.DrawingSets.Since(Api.LastSync(c), x => x.ProjectId == proj)));
            project.MapGet("/drawingDisciplines", (HttpContext c, int proj) => api.Read(() => store.DrawingDisciplines.Since(Api.LastSync(c), x => x.ProjectId == proj)));
            project.MapGet("/drawingAreas", (HttpContext c, int proj) => api.Read(() => store.DrawingAreas.Since(Api.LastSync(c), x => x.ProjectId == proj).Select(area =>
            {
                area.Drawings = store.Drawings.Where(x => x.DrawingAreaId == area.Id).Select(x => new DrawingDto
                {
                    Id = x.Id, ClientId = x.ExternalId, DrawingDescription = x.SheetName, EnterpriseId = x.EnterpriseId, BusinessUnitId = x.BusinessUnitId,
                    ProjectId = x.ProjectId, DrawingAreaId = x.DrawingAreaId, CreatedDateTime = x.CreatedDateTime, UpdatedDateTime = x.UpdatedDateTime ?? x.CreatedDateTime
                }).ToList();
                return area;
            }).ToList()));
            project.MapGet("/drawingProjectSettings", (int proj) => api.Read(() => store.DrawingProjectSettings.Where(x => x.ProjectId == proj).FirstOrDefault()));
        }

        static string BlobKey(DrawingVersionDto version) => $"drawings/{version.BlobId}.pdf";

        static DrawingBlobAnswer Blob(Api api, HttpContext context, DrawingVersionDto version) => new DrawingBlobAnswer
        {
            Id = version.BlobId,
            ExternalId = version.ExternalId,
            StorageId = BlobKey(version),
            Size = api.Store.Blobs.TryGetValue(BlobKey(version), out var bytes) ? bytes.Length : 0,
            Status = bytes == null ? "Pending" : "Completed",
            SAS = api.BlobSas(context, BlobKey(version))
        };

        static ExpandedDrawingVersionDto ExpandVersion(Api api, HttpContext context, DrawingItemDto drawing, ExpandedDrawingVersionDto version)
        {
            version.Drawing = drawing;
            version.DrawingRevision = version.DrawingRevisionId.HasValue ? api.Store.DrawingRevisions.Find(version.DrawingRevisionId.Value) : null;
            version.Blob = Blob(api, context, version);
            return version;
        }

        static ExpandedDrawingDto Expand(Api api, HttpContext context, DrawingItemDto drawing)
        {
            var store = api.Store;
            var expanded = Newtonsoft.Json.JsonConvert.DeserializeObject<ExpandedDrawingDto>(Newtonsoft.Json.JsonConvert.SerializeObject(drawing));
            var versions = store.DrawingVersions.Where(x => x.DrawingId == drawing.Id).OrderBy(x => x.VersionNumber).ToList();
            var revisions = store.DrawingRevisions.Where(x => x.DrawingId == drawing.Id).OrderBy(x => x.RevisionNumber).ToList();
            expanded.DrawingDiscipline = drawing.DrawingDisciplineId.HasValue ? store.DrawingDisciplines.Find(drawing.DrawingDisciplineId.Value) : null;
            expanded.DrawingVersions = versions.Select(x => ExpandVersion(api, context, drawing, x)).ToList();
            expanded.CurrentVersion = expanded.DrawingVersions.FirstOrDefault(x => x.Id == drawing.CurrentVersionId) ?? expanded.DrawingVersions.LastOrDefault();
            expanded.DrawingRevisions = revisions.Select(x =>
            {
                var revision = Newtonsoft.Json.JsonConvert.DeserializeObject<ExpandedDrawingRevisionDto>(Newtonsoft.Json.JsonConvert.SerializeObject(x));
                revision.Drawing = drawing;
                revision.DrawingSet = store.DrawingSets.Find(x.DrawingSetId);
                revision.DrawingVersions = versions.Where(v => v.DrawingRevisionId == x.Id).Select(v => (DrawingVersionDto)v).ToList();
                return revision;
            }).ToList();
            expanded.CurrentRevision = expanded.DrawingRevisions.FirstOrDefault(x => x.Id == drawing.CurrentRevisionId) ?? expanded.DrawingRevisions.LastOrDefault();
            return expanded;
        }

        static IResult Annotate(Api api, HttpContext context, int projectId, long drawingId, long versionId, Action<ExpandedDrawingVersionDto> change)
        {
            var version = api.Store.DrawingVersions.Find(versionId);
            if (version == null || version.DrawingId != drawingId || version.ProjectId != projectId)
                return api.NotFound<DrawingVersionDto>();
            change(version);
            version.UpdatedByGlobalUserId = Api.User(context);
            version.UpdatedDateTime = DateTimeOffset.UtcNow;
            var drawing = api.Store.Drawings.Find(drawingId);
            if (drawing != null)
                api.Store.Drawings.Save(drawing);
            return api.Ok<DrawingVersionDto>(api.Store.DrawingVersions.Save(version));
        }
    }
}
