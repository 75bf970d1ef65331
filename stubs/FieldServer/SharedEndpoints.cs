// Stands in for the field API's endpoints that several modules share: comments and activity logs
// of an item, attachments (with their files in the blob store), tags, related records and the
// addresses of the notification hubs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.DTOs.Relations;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using RelationshipDto = Field.DTOs.Relations.RelationshipDto;

namespace FieldServer
{
    public static class SharedEndpoints
    {
        static readonly Dictionary<string, (CommentEntityType Comment, WorkItemEntityType Item)> Kinds =
            new Dictionary<string, (CommentEntityType, WorkItemEntityType)>(StringComparer.OrdinalIgnoreCase)
            {
                ["rfis"] = (CommentEntityType.Rfi, WorkItemEntityType.Rfi),
                ["issues"] = (CommentEntityType.Issue, WorkItemEntityType.Issue),
                ["submittals"] = (CommentEntityType.Submittal, WorkItemEntityType.Submittal),
                ["dailylogs"] = (CommentEntityType.None, WorkItemEntityType.DailyLog),
                ["documents"] = (CommentEntityType.None, WorkItemEntityType.Document),
                ["folders"] = (CommentEntityType.None, WorkItemEntityType.Folder),
                ["drawingManagement"] = (CommentEntityType.None, WorkItemEntityType.Drawing)
            };

        public static void Map(RouteGroupBuilder root, RouteGroupBuilder project, Api api)
        {
            var store = api.Store;

            project.MapGet("/{kind}/{id:long}/comments", (HttpContext c, int proj, string kind, long id) => api.Read(() =>
                !Kinds.TryGetValue(kind, out var type) || type.Comment == CommentEntityType.None ? null : Comments(api, type.Comment, id, Api.LastSync(c))));
            project.MapPost("/{kind}/{id:long}/comments", async (HttpContext c, int ent, long bu, int proj, string kind, long id) =>
            {
                var sent = await Api.Body<CommentDto>(c);
                return api.Write(() =>
                {
                    if (!Kinds.TryGetValue(kind, out var type) || type.Comment == CommentEntityType.None || sent == null)
                        return api.NotFound<CommentDto>();
                    return api.Ok(AddComment(api, c, type.Comment, id, ent, bu, proj, sent));
                });
            }).WithOrder(-1); // before the submittals' /submittals/{id}/{action}, which would take it
            project.MapGet("/{kind}/{id:long}/activityLogs", (HttpContext c, string kind, long id) => api.Read(() => ActivityLogs(api, c, kind, id)));
            project.MapGet("/{kind}/{id:long}/highlightActivityLogs", (HttpContext c, string kind, long id) => api.Read(() => ActivityLogs(api, c, kind, id)));
            project.MapGet("/{kind}/{id:long}/attachments", (HttpContext c, string kind, long id) => api.Read(() =>
            {
                var type = kind.Equals("rfis", StringComparison.OrdinalIgnoreCase) ? AttachmentEntityType.Rfi
                    : kind.Equals("submittals", StringComparison.OrdinalIgnoreCase) ? AttachmentEntityType.Submittal
                    : kind.Equals("issues", StringComparison.OrdinalIgnoreCase) ? AttachmentEntityType.Issue
                    : AttachmentEntityType.None;
                return type == AttachmentEntityType.None ? null : Attachments(api, c, type, id, Api.LastSync(c));
            }));

            project.MapPost("/attachment", async (HttpContext c, int ent, long bu, int proj) =>
            {
                var sent = await Api.Body<AttachmentDto>(c);
                return api.Write(() => sent?.FileBytes == null
                    ? api.BadRequest<ExpandedAttachmentDto>("No file sent", sent?.ClientId)
                    : api.Ok(Expand(api, c, SaveAttachment(api, c, ent, bu, proj, sent))));
            });
            project.MapGet("/attachments/{id:long}", (HttpContext c, int proj, long id) => api.Read(() =>
            {
                var attachment = store.Attachments.Find(id);
                return attachment == null || attachment.ProjectId != proj ? null : Expand(api, c, attachment);
            }));
            project.MapDelete("/attachments/{id:long}", (int proj, long id) => api.Write(() =>
            {
                var attachment = store.Attachments.Find(id);
                if (attachment == null || attachment.ProjectId != proj)
                    return api.NotFound<object>();
                store.Attachments.Delete(id);
                store.Blobs.Remove(BlobKey(attachment));
                return api.Ok<object>(id);
            }));

            project.MapGet("/Tags", (HttpContext c, int proj) => api.Read(() => store.Tags.Since(Api.LastSync(c), x => x.ProjectId == proj)));
            project.MapPost("/Tags/Create", async (HttpContext c, int ent, long bu, int proj) =>
            {
                var sent = await Api.Body<TagDto>(c);
                return api.Write(() =>
                {
                    if (string.IsNullOrWhiteSpace(sent?.Name))
                        return api.BadRequest<TagDto>("A tag needs a name", sent?.ClientId);
                    var existing = store.Tags.Where(x => x.ProjectId == proj && x.Name.Equals(sent.Name.Trim(), StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                    if (existing != null)
                        return api.Ok(existing);
                    sent.Id = store.NextId();
                    sent.Name = sent.Name.Trim();
                    sent.EnterpriseId = ent;
                    sent.BusinessUnitId = bu;
                    sent.ProjectId = proj;
                    sent.ActionAuthorization = (int)store.ItemActionAuthorization;
                    sent.CreatedByGlobalUserId = Api.User(c);
                    sent.CreatedDateTime = DateTimeOffset.UtcNow;
                    return api.Ok(store.Tags.Save(sent));
                });
            });

            // The hubs of this server (Notices) and the methods their clients listen on.
            root.MapGet("/notificationsettings", (HttpContext c) => api.Write(() => api.Ok(Notices.Settings(c, Notices.Path, Notices.Method))));
            root.MapGet("/changemgmtnotificationsettings", (HttpContext c) => api.Write(() => api.Ok(Notices.Settings(c, Notices.ChangePath, Notices.ChangeMethod))));

            root.MapPost("/relations/RelatedEntities", (Func<HttpContext, Task<IResult>>)(async c =>
            {
                var sent = await Api.Body<RelatedEntityRequestDto>(c);
                return api.Write(() => sent == null ? api.BadRequest<RelatedEntitiesDto>("No entity sent") : api.Ok(new RelatedEntitiesDto
                {
                    RelatedEntities = store.Relationships
                        .Where(x => Is(x.SourceId, x.SourceEntityTypeId, sent.EntityId, sent.EntityTypeId) || Is(x.TargetId, x.TargetEntityTypeId, sent.EntityId, sent.EntityTypeId))
                        .Select(x => Is(x.SourceId, x.SourceEntityTypeId, sent.EntityId, sent.EntityTypeId)
                            ? Related(api, x, x.TargetId, x.TargetEntityTypeId)
                            : Related(api, x, x.SourceId, x.SourceEntityTypeId))
                        .ToList()
                }));
            }));
            root.MapPost("/relations/UpsertRelationship", (Func<HttpContext, Task<IResult>>)(async c =>
            {
                var sent = await Api.Body<RelationshipDto>(c);
                return api.Write(() =>
                {
                    if (string.IsNullOrEmpty(sent?.SourceId) || string.IsNullOrEmpty(sent.TargetId))
                        return api.BadRequest<RelatedEntityDto>("A relationship needs a source and a target");
                    store.Relationships.Save(sent);
                    return api.Ok(Related(api, sent, sent.TargetId, sent.TargetEntityTypeId));
                });
            }));
            root.MapDelete("/relations/DeleteRelationship", (Func<HttpContext, Task<IResult>>)(async c =>
            {
                var sent = await Api.Body<RelationshipDto>(c);
                return api.Write(() => sent != null && store.Relationships.Delete(Store.RelationshipKey(sent)) ? api.Ok<object>(true) : api.NotFound<object>());
            }));
        }

        static bool Is(string id, string typeId, string otherId, string otherTypeId) =>
            string.Equals(id, otherId, StringComparison.OrdinalIgnoreCase) && string.Equals(typeId, otherTypeId, StringComparison.OrdinalIgnoreCase);

        static RelatedEntityDto Related(Api api, RelationshipDto relationship, string id, string typeId) => new RelatedEntityDto
        {
            Id = id,
            TypeId = typeId,
            Name = NameOf(api, id, typeId),
            RelationType = relationship.RelationshipType,
            EnterpriseId = relationship.EnterpriseId,
            BusinessUnitId = relationship.BusinessUnitId,
            ProjectId = relationship.ProjectId
        };

        /// <summary>
        /// The title the app shows for a related item; type ids are WorkItemEntityType numbers.
        /// </summary>
        static string NameOf(Api api, string id, string typeId)
        {
            long.TryParse(id, out var number);
            switch (int.TryParse(typeId, out var type) ? (WorkItemEntityType)type : WorkItemEntityType.Default)
            {
                case WorkItemEntityType.Rfi:
                    var rfi = api.Store.Rfis.Find(number);
                    return rfi == null ? id : $"{rfi.Number} {rfi.Subject}";
                case WorkItemEntityType.Issue:
                    var issue = api.Store.Issues.Find(number);
                    return issue == null ? id : $"{issue.Number} {issue.Title}";
                case WorkItemEntityType.Submittal:
                    var submittal = api.Store.Submittals.Find(number);
                    return submittal == null ? id : $"{submittal.Number} {submittal.Title}";
                case WorkItemEntityType.DailyLog:
                    var dailyLog = api.Store.DailyLogs.Find(number);
                    return dailyLog == null ? id : dailyLog.Title;
                case WorkItemEntityType.ProjectForm:
                    var form = Guid.TryParse(id, out var formId) ? api.Store.FormInstanceDetails.Find(formId) : null;
                    return form == null ? id : form.Name;
                case WorkItemEntityType.PCO:
                    var order = Guid.TryParse(id, out var orderId) ? api.Store.ChangeOrderSummaries.Find(orderId) : null;
                    return order == null ? id : $"{order.Number} {order.Subject}";
                default:
                    return id;
            }
        }

        public static ExpandedCommentListDto Comments(Api api, CommentEntityType type, long entityId, DateTimeOffset? since)
        {
            var comments = api.Store.Comments.Since(since, x => x.EntityType == type && x.EntityId == entityId);
            var users = comments.Select(x => x.GlobalUserId).ToList();
            return new ExpandedCommentListDto
            {
                Comments = comments,
                Contacts = api.Store.Contacts.Where(x => users.Contains(x.GlobalId)).ToList()
            };
        }

        public static CommentDto AddComment(Api api, HttpContext context, CommentEntityType type, long entityId, int enterpriseId, long businessUnitId, int projectId, CommentDto comment)
        {
            comment.Id = api.Store.NextId();
            comment.EntityId = entityId;
            comment.ObjectId = entityId;
            comment.EntityType = type;
            comment.ObjectTypeId = (int)type;
            comment.EnterpriseId = enterpriseId;
            comment.BusinessUnitId = businessUnitId;
            comment.ProjectId = projectId;
            comment.GlobalUserId = Api.User(context);
            comment.CommentTime = DateTimeOffset.UtcNow;
            comment.CreatedByGlobalUserId = comment.GlobalUserId;
            comment.CreatedDateTime = comment.CommentTime;
            return api.Store.Comments.Save(comment);
        }

        static List<ActivityLogDto> ActivityLogs(Api api, HttpContext context, string kind, long id) =>
            Kinds.TryGetValue(kind, out var type)
                ? api.Store.ActivityLogs.Since(Api.LastSync(context), x => x.EntityTypeId == (int)type.Item && x.EntityId == id).OrderByDescending(x => x.ActivityTime).ToList()
                : null;

        public static List<AttachmentDto> Attachments(Api api, HttpContext context, AttachmentEntityType type, long entityId, DateTimeOffset? since) =>
            api.Store.Attachments.Since(since, x => x.EntityType == type && x.EntityId == entityId).Select(x => Thumbnail(api, context, x)).ToList();

        static string BlobKey(AttachmentDto attachment) => $"attachments/{attachment.StorageId}/{attachment.FileName}";

        static AttachmentDto Thumbnail(Api api, HttpContext context, AttachmentDto attachment)
        {
            var isImage = (attachment.FileType ?? string.Empty).StartsWith("image", StringComparison.OrdinalIgnoreCase)
                          || new[] { ".jpg", ".jpeg", ".png", ".gif" }.Any(x => (attachment.FileName ?? string.Empty).EndsWith(x, StringComparison.OrdinalIgnoreCase));
            attachment.ThumbnailUrl = isImage ? api.BlobSas(context, BlobKey(attachment)) : null;
            return attachment;
        }

        /// <summary>
        /// Stores the file that came with the attachment and gives the attachment its ids.
        /// </summary>
        public static AttachmentDto SaveAttachment(Api api, HttpContext context, int enterpriseId, long businessUnitId, int projectId, AttachmentDto attachment)
        {
            var now = DateTimeOffset.UtcNow;
            // The item is named in EntityIdentifiers: by its id, or (an RFI) by its client id.
            if (attachment.EntityIdentifiers != null && attachment.EntityIdentifiers.TryGetValue(attachment.EntityType, out var item))
            {
                attachment.EntityId = long.TryParse(item, out var itemId) ? itemId
                    : api.Store.Rfis.Live.FirstOrDefault(x => x.ClientId.ToString() == item)?.Id ?? attachment.EntityId;
            }
            attachment.Id = api.Store.NextId();
            attachment.AttachmentId = attachment.Id;
            attachment.StorageId = Guid.NewGuid();
            attachment.EnterpriseId = enterpriseId;
            attachment.BusinessUnitId = businessUnitId;
            attachment.ProjectId = projectId;
            attachment.FileName = string.IsNullOrWhiteSpace(attachment.FileName) ? attachment.StorageId + ".bin" : attachment.FileName;
            attachment.FileSize = attachment.FileBytes.Length;
            attachment.CreatedById = attachment.UpdatedById = Api.User(context);
            attachment.CreatedDateTime = attachment.UpdatedDateTime = now;
            api.Store.Blobs[BlobKey(attachment)] = attachment.FileBytes;
            attachment.FileBytes = null;
            return api.Store.Attachments.Save(Thumbnail(api, context, attachment));
        }

        static ExpandedAttachmentDto Expand(Api api, HttpContext context, AttachmentDto attachment)
        {
            var address = api.BlobAddress(context, BlobKey(attachment));
            var expanded = Newtonsoft.Json.JsonConvert.DeserializeObject<ExpandedAttachmentDto>(Newtonsoft.Json.JsonConvert.SerializeObject(Thumbnail(api, context, attachment)));
            expanded.AttachmentContent = new AttachmentContentDto
            {
                Id = (int)attachment.Id,
                Url = address.Url,
                SAS = address.Sas,
                Size = api.Store.Blobs.TryGetValue(BlobKey(attachment), out var bytes) ? bytes.Length : attachment.FileSize,
                State = (int)BlobStatus.Completed
            };
            return expanded;
        }
    }
}
