// Stands in for the field API's forms: templates, lookup lists, the project's form instances
// (create from a template, replace, patch, bulk delete), the files of form answers and a form's
// PDF (Pdfs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Field.DTOs;
using Field.DTOs.Forms;
using Field.DTOs.Forms.Requests;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json.Linq;

namespace FieldServer
{
    public static class FormEndpoints
    {
        /// <summary>
        /// A form instance as the stand-in keeps it: the DTO, whose ContextId is the form's number
        /// within its project, with the project it belongs to (the app knows that from the address).
        /// </summary>
        public sealed class ProjectForm : TemplateInstanceDto
        {
            public int ProjectId { get; set; }
        }

        public static void Map(RouteGroupBuilder project, Api api)
        {
            var store = api.Store;
            ProjectForm Instance(int proj, Guid id) => store.FormInstances.Find(id) is ProjectForm form && form.ProjectId == proj && !form.Deleted ? form : null;

            project.MapGet("/Forms", (HttpContext c, int ent, int proj) => api.Read(() =>
                api.Project(ent, proj) == null ? null : store.FormInstances.Since(Api.LastSync(c, delta: true), x => x.ProjectId == proj).Select(x => WithGroups(api, x)).ToList()));
            project.MapGet("/Forms/{id:guid}", (int proj, Guid id) => api.Read(() => Instance(proj, id) == null ? null : store.FormInstanceDetails.Find(id)));
            project.MapPost("/Forms/{id:guid}/GeneratePdf", (HttpContext c, int proj, Guid id, Notices notices) => Pdfs.Generate(api, c, notices, proj, $"Form {id}", () =>
                Instance(proj, id) is ProjectForm form ? $"Form {form.ContextId} - {form.Description}" : null));
            project.MapGet("/Forms/templates", (HttpContext c) => api.Read(() => store.FormTemplates.Since(Api.LastSync(c), x => x.Active)));
            project.MapGet("/Forms/lookupLists", () => api.Read(() => new LookupListIdentitiesDto
            {
                LookupListIdentities = store.FormLookupLists.Live.Select(x => new LookupListIdentityDto { Id = x.Id, Name = x.Name, Active = true, CanDelete = false }).ToList()
            }));
            project.MapGet("/Forms/lookupLists/{id:guid}", (Guid id) => api.Read(() => store.FormLookupLists.Find(id)));

            project.MapPost("/Forms", async (HttpContext c, int ent, int proj) =>
            {
                var sent = await Api.Body<JObject>(c);
                return api.Write(() =>
                {
                    var id = (Guid?)sent?["Id"] ?? Guid.Empty;
                    var template = sent == null ? null : store.FormTemplates.Find((Guid?)sent["TemplateId"] ?? Guid.Empty);
                    if (api.Project(ent, proj) == null || template == null || id == Guid.Empty)
                        return api.BadRequest<TemplateInstanceDetailDto>("A form needs its id and a template", id == Guid.Empty ? (Guid?)null : id);
                    if (Instance(proj, id) != null)
                        return api.Ok(store.FormInstanceDetails.Find(id));
                    var detail = new TemplateInstanceDetailDto
                    {
                        Id = id,
                        ContextId = store.FormInstances.Since(null, x => x.ProjectId == proj).Select(x => x.ContextId).DefaultIfEmpty(0).Max() + 1,
                        Name = (string)sent["Number"] ?? template.Name,
                        Description = (string)sent["Description"] ?? template.Name,
                        ETag = Guid.NewGuid().ToString("N"),
                        TemplateId = template.Id,
                        TemplateVersionId = template.TemplateVersionId,
                        MostRecentTemplateVersion = true,
                        EffectivePermissions = template.EffectivePermissions,
                        Groups = (template.Groups ?? new List<GroupDto>()).Select(group => new FormElementGroupDto
                        {
                            Id = group.Id,
                            Name = group.Name,
                            FormElementInstances = (group.FormElements ?? new List<FormElementDto>()).Select(element => new FormElementInstanceDto
                            {
                                Id = element.Id, HeaderText = element.HeaderText, ShortPrompt = element.ShortPrompt, LongPromptText = element.LongPromptText,
                                LongPromptHtml = element.LongPromptHtml, AdvancedSettings = element.AdvancedSettings, ResponseType = element.ResponseType,
                                FormElementAttachment = element.Attachment, Attachments = new List<FormElementInstanceAttachmentDto>(), Comments = new List<FormCommentDto>()
                            }).ToList()
                        }).ToList()
                    };
                    Answer(detail, Elements(sent["GroupInstances"]));
                    var now = DateTimeOffset.UtcNow;
                    store.FormInstances.Save(new ProjectForm
                    {
                        Id = id, ProjectId = proj, ContextId = detail.ContextId, TemplateId = template.Id, TemplateVersionId = template.TemplateVersionId, CategoryId = template.CategoryId,
                        MostRecentTemplateVersion = template.TemplateVersionId, CreatedDateTime = now, ModifiedDateTime = now, ModifiedByUserId = Api.User(c),
                        Description = detail.Description, TemplateName = template.Name,
                        EffectivePermissions = template.EffectivePermissions
                    });
                    return api.Ok(store.FormInstanceDetails.Save(detail));
                });
            });
            project.MapPut("/Forms/{id:guid}", async (HttpContext c, int proj, Guid id) =>
            {
                var sent = await Api.Body<JObject>(c);
                return api.Write(() => Change(api, c, proj, id, sent, detail =>
                {
                    Answer(detail, Elements(sent["Groups"]));
                    detail.Assignment = sent["Assignment"]?.ToObject<FormAssignmentDto>() ?? detail.Assignment;
                    return sent["DistributionGroupUserIds"]?.ToObject<List<Guid>>();
                }));
            });
            project.MapPatch("/Forms/{id:guid}", async (HttpContext c, int proj, Guid id) =>
            {
                var sent = await Api.Body<JObject>(c);
                return api.Write(() => Change(api, c, proj, id, sent, detail =>
                {
                    Answer(detail, (sent["FormElementInstances"] as JArray)?.OfType<JObject>().ToList() ?? new List<JObject>());
                    return null;
                }));
            });
            project.MapPut("/Forms/bulkdelete", async (HttpContext c, int proj) =>
            {
                var sent = await Api.Body<InstanceDeleteRequestDto>(c);
                return api.Write(() =>
                {
                    var forms = (sent?.TemplateInstanceIds ?? new List<Guid>()).Select(x => Instance(proj, x)).ToList();
                    if (!forms.Any() || forms.Any(x => x == null))
                        return api.NotFound<object>();
                    foreach (var form in forms)
                    {
                        form.Deleted = true;
                        store.FormInstances.Save(form);
                        if (sent.IsPermanentDelete)
                        {
                            store.FormInstances.Delete(form.Id);
                            store.FormInstanceDetails.Delete(form.Id);
                        }
                    }
                    return api.Ok<object>(sent.TemplateInstanceIds);
                });
            });

            project.MapPost("/Forms/attachments", async (HttpContext c, int proj) =>
            {
                var sent = await Api.Body<FormElementInstanceAttachmentDto>(c);
                return api.Write(() =>
                {
                    if (sent?.FileBytes == null)
                        return api.BadRequest<FormElementInstanceAttachmentDto>("No file sent", sent?.ClientId);
                    sent.StorageId = Guid.NewGuid();
                    sent.Size = sent.FileBytes.Length;
                    sent.CreatedByUserId = Api.User(c);
                    sent.CanDelete = true;
                    store.Blobs[BlobKey(sent)] = sent.FileBytes;
                    sent.FileBytes = null;
                    return api.Ok(WithSas(api, c, store.FormAttachments.Save(sent)));
                });
            });
            project.MapGet("/Forms/attachments/{clientId:guid}", (HttpContext c, Guid clientId) => api.Read(() =>
                store.FormAttachments.Find(clientId) is FormElementInstanceAttachmentDto attachment ? WithSas(api, c, attachment) : null));
        }

        static string BlobKey(FormElementInstanceAttachmentDto attachment) => $"forms/{attachment.StorageId}/{attachment.FileName}";

        static FormElementInstanceAttachmentDto WithSas(Api api, HttpContext context, FormElementInstanceAttachmentDto attachment)
        {
            attachment.SAS = api.BlobSas(context, BlobKey(attachment));
            return attachment;
        }

        static TemplateInstanceDto WithGroups(Api api, TemplateInstanceDto form)
        {
            form.Groups = (api.Store.FormInstanceDetails.Find(form.Id)?.Groups ?? Enumerable.Empty<FormElementGroupDto>())
                .Select(x => new GroupInstanceDto { Id = x.Id, FormElementInstances = x.FormElementInstances?.ToList() })
                .ToList();
            return form;
        }

        /// <summary>
        /// The element answers of a list of groups ({"FormElementInstances": [...]}), in order.
        /// </summary>
        static List<JObject> Elements(JToken groups) =>
            (groups as JArray)?.OfType<JObject>().SelectMany(x => (x["FormElementInstances"] as JArray)?.OfType<JObject>() ?? Enumerable.Empty<JObject>()).ToList()
            ?? new List<JObject>();

        /// <summary>
        /// Puts the sent answers on the form's elements: by element Id where the answer has one,
        /// otherwise in the order of the form's elements.
        /// </summary>
        static void Answer(TemplateInstanceDetailDto detail, List<JObject> answers)
        {
            var elements = (detail.Groups ?? Enumerable.Empty<FormElementGroupDto>()).SelectMany(x => x.FormElementInstances ?? Enumerable.Empty<FormElementInstanceDto>()).ToList();
            for (var i = 0; i < answers.Count; i++)
            {
                var answer = answers[i];
                var id = (string)answer["Id"];
                var element = id != null ? elements.FirstOrDefault(x => x.Id == id) : (i < elements.Count ? elements[i] : null);
                if (element == null)
                    continue;
                element.Value = (answer["Value"] ?? answer["Answer"])?.ToObject<object>();
                var attachments = answer["Attachments"] ?? answer["FormElementInstanceAttachments"];
                if (attachments is JArray)
                    element.Attachments = attachments.ToObject<List<FormElementInstanceAttachmentDto>>().Select(x => { x.FileBytes = null; return x; }).ToList();
                // The app sends an answer's comments whole each time, a deleted one marked
                // IsDeleted (kept out) and the others without their ids (given new ones).
                if (answer["Comments"] is JArray comments)
                    element.Comments = comments.ToObject<List<FormCommentDto>>().Where(x => !x.IsDeleted).Select(x => { x.Id ??= Guid.NewGuid().ToString(); return x; }).ToList();
            }
        }

        static IResult Change(Api api, HttpContext context, int projectId, Guid id, JObject sent, Func<TemplateInstanceDetailDto, List<Guid>> change)
        {
            var form = api.Store.FormInstances.Find(id);
            var detail = api.Store.FormInstanceDetails.Find(id);
            if (form == null || detail == null || form.ProjectId != projectId || form.Deleted)
                return api.NotFound<TemplateInstanceDetailDto>();
            if (sent == null)
                return api.BadRequest<TemplateInstanceDetailDto>("No form sent", id);
            if (form.IsClosed)
                return api.BadRequest<TemplateInstanceDetailDto>("A closed form cannot be changed", id);
            form.DistributionGroupUserIds = change(detail) ?? form.DistributionGroupUserIds;
            form.Assignment = detail.Assignment;
            form.IsClosed = (bool?)sent["MarkClosed"] ?? false;
            form.Description = detail.Description = (string)sent["Description"] ?? detail.Description;
            form.ModifiedByUserId = Api.User(context);
            form.ModifiedDateTime = DateTimeOffset.UtcNow;
            detail.ETag = Guid.NewGuid().ToString("N");
            api.Store.FormInstances.Save(form);
            return api.Ok(api.Store.FormInstanceDetails.Save(detail));
        }
    }
}
