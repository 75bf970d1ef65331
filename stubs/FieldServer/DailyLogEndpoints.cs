// Stands in for the field API's daily log endpoints: the project's daily logs and settings, each
// log with its work, activities, equipment, notes, call logs, weather and captured weather, and a
// log's PDF (Pdfs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using Field.DTOs;
using Field.DTOs.Enums;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace FieldServer
{
    public static class DailyLogEndpoints
    {
        public static void Map(RouteGroupBuilder project, Api api)
        {
            var store = api.Store;

            project.MapGet("/dailylogs", (HttpContext c, int ent, int proj) => api.Read(() =>
            {
                var min = DateTime.TryParseExact(c.Request.Query["assignedDateMin"], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : DateTime.MinValue;
                return api.Project(ent, proj) == null ? null : store.DailyLogs.Since(Api.LastSync(c), x => x.ProjectId == proj && x.AssignedDate >= min).Select(x => WithParticipants(api, x)).ToList();
            }));
            project.MapGet("/dailylogs/{id:long}", (int proj, long id) => api.Read(() => Find(api, proj, id) is DailyLogDto log ? WithParticipants(api, log) : null));
            project.MapPost("/dailylogs", async (HttpContext c, int ent, long bu, int proj) =>
            {
                var sent = await Api.Body<List<DailyLogDto>>(c) ?? new List<DailyLogDto>();
                return api.Write(() => Api.Json(sent.Select(dto => Create(api, c, ent, bu, proj, dto)).ToList()));
            });
            project.MapPut("/dailylogs/{id:long}", async (HttpContext c, int proj, long id) =>
            {
                var sent = await Api.Body<DailyLogDto>(c);
                return api.Write(() =>
                {
                    var log = Find(api, proj, id);
                    if (log == null)
                        return api.NotFound<DailyLogDto>();
                    if (sent == null)
                        return api.BadRequest<DailyLogDto>("No daily log sent");
                    if (sent.State != log.State)
                    {
                        log.PreviousState = log.State;
                        log.State = sent.State;
                        log.OpenedDate = sent.State == 1 ? log.OpenedDate ?? DateTimeOffset.UtcNow : log.OpenedDate;
                        log.CompletedDate = sent.State >= 2 ? DateTimeOffset.UtcNow : (DateTimeOffset?)null;
                    }
                    log.Title = sent.Title ?? log.Title;
                    log.Description = sent.Description;
                    log.DescriptionHTML = sent.DescriptionHTML;
                    log.Notes = sent.Notes;
                    log.SafetyObservations = sent.SafetyObservations;
                    log.QualityObservations = sent.QualityObservations;
                    log.Summary = sent.Summary;
                    log.ResponsibleAssignment = sent.ResponsibleAssignment ?? log.ResponsibleAssignment;
                    log.ResponsibleAssignmentId = sent.ResponsibleAssignmentId ?? log.ResponsibleAssignmentId;
                    log.ApproverAssignment = sent.ApproverAssignment ?? log.ApproverAssignment;
                    log.UpdatedDateTime = DateTimeOffset.UtcNow;
                    api.SaveParticipants(ParticipantEntityType.DailyLog, log.Id, log.EnterpriseId, sent.DailyLogParticipants);
                    api.Log(c, WorkItemEntityType.DailyLog, log.Id, log.EnterpriseId, "Updated");
                    return api.Ok(WithParticipants(api, store.DailyLogs.Save(log)));
                });
            });
            project.MapPost("/dailylogs/{id:long}/GeneratePdf", (HttpContext c, int proj, long id, Notices notices) => Pdfs.Generate(api, c, notices, proj, $"Daily log {id}", () =>
                Find(api, proj, id) is DailyLogDto log ? $"Daily Log {log.AssignedDate:yyyy-MM-dd} {log.Title}" : null));
            project.MapGet("/dailylogsettings", (HttpContext c, int proj) => api.Read(() => store.DailyLogSettings.Where(x => x.ProjectId == proj).FirstOrDefault()));
            project.MapGet("/weatherobservationsettings", (int proj) => api.Read(() => store.WeatherObservationSettings.Where(x => x.ProjectId == proj).FirstOrDefault()));
            project.MapGet("/dailylogs/{id:long}/dailylogcapturedweather", (HttpContext c, int proj, long id) => api.Read(() =>
                Find(api, proj, id) == null ? null : store.DailyLogCapturedWeather.Since(Api.LastSync(c), x => x.DailyLogId == id)));
            project.MapGet("/dailylogs/{id:long}/dailylogcapturedweathersummary", (int proj, long id) => api.Read(() =>
                Find(api, proj, id) == null ? null : store.DailyLogCapturedWeatherSummaries.Where(x => x.DailyLogId == id).FirstOrDefault()));

            MapChildren(project, api, "dailylogwork", store.DailyLogWork, AttachmentEntityType.DailyLogWork);
            MapChildren(project, api, "dailylogactivities", store.DailyLogActivities, AttachmentEntityType.DailyLogActivity);
            MapChildren(project, api, "dailylogequipment", store.DailyLogEquipment, AttachmentEntityType.DailyLogEquipment);
            MapChildren(project, api, "dailylognotes", store.DailyLogNotes, AttachmentEntityType.DailyLogNote);
            MapChildren(project, api, "dailylogcalllogs", store.DailyLogCallLogs, AttachmentEntityType.DailyLogCallLog);
            MapChildren(project, api, "dailylogweather", store.DailyLogWeather, AttachmentEntityType.DailyLogWeather);
        }

        static DailyLogDto Find(Api api, int projectId, long id)
        {
            var log = api.Store.DailyLogs.Find(id);
            return log != null && log.ProjectId == projectId ? log : null;
        }

        static DailyLogDto WithParticipants(Api api, DailyLogDto log)
        {
            log.DailyLogParticipants = api.Participants(ParticipantEntityType.DailyLog, log.Id);
            return log;
        }

        /// <summary>
        /// A new log needs its date and a title; it gets a server id and keeps the ClientId and
        /// ExternalId it came with, by which the app finds it again.
        /// </summary>
        static MobileResponse<DailyLogDto> Create(Api api, HttpContext context, int enterpriseId, long businessUnitId, int projectId, DailyLogDto log)
        {
            var clientId = log.ExternalId ?? log.ClientId;
            if (api.Project(enterpriseId, projectId) == null)
                return api.Error(HttpStatusCode.NotFound, "Not Found", clientId, log);
            if (log.AssignedDate == default || string.IsNullOrWhiteSpace(log.Title))
                return api.Error(HttpStatusCode.BadRequest, "A daily log needs an assigned date and a title", clientId, log);

            var now = DateTimeOffset.UtcNow;
            log.Id = api.Store.NextId();
            log.ExternalId = clientId;
            log.ClientId = clientId;
            log.EnterpriseId = enterpriseId;
            log.BusinessUnitId = businessUnitId;
            log.ProjectId = projectId;
            log.CompanyId = api.Store.Projects.Find(projectId).CompanyId;
            log.ActionAuthorization = api.Store.ItemActionAuthorization;
            log.CreatedDateTime = now;
            log.UpdatedDateTime = now;
            log.OpenedDate = log.State == 1 ? now : log.OpenedDate;
            log.ResponsibleAssignmentId ??= log.ResponsibleAssignment?.Id ?? Api.User(context);
            api.SaveParticipants(ParticipantEntityType.DailyLog, log.Id, enterpriseId, log.DailyLogParticipants);
            api.Log(context, WorkItemEntityType.DailyLog, log.Id, enterpriseId, "Created");
            return api.Answer(WithParticipants(api, api.Store.DailyLogs.Save(log)));
        }

        /// <summary>
        /// A log's section records share their shape: Id, DailyLogId (JSON "EntityId"),
        /// EnterpriseId, created/updated stamps and their attachments.
        /// </summary>
        static void MapChildren<T>(RouteGroupBuilder project, Api api, string name, Table<T> table, AttachmentEntityType attachmentType) where T : class
        {
            var path = "/dailylogs/{id:long}/" + name;
            T WithAttachments(HttpContext context, T item)
            {
                dynamic record = item;
                record.Attachments = SharedEndpoints.Attachments(api, context, attachmentType, (long)record.Id, null);
                return item;
            }
            bool OfLog(T item, long id) => ((dynamic)item).DailyLogId == id;

            project.MapGet(path, (HttpContext c, int proj, long id) => api.Read(() =>
                Find(api, proj, id) == null ? null : table.Since(Api.LastSync(c), x => OfLog(x, id)).Select(x => WithAttachments(c, x)).ToList()));
            project.MapGet(path + "/{childId:long}", (HttpContext c, int proj, long id, long childId) => api.Read(() =>
                Find(api, proj, id) != null && table.Find(childId) is T item && OfLog(item, id) ? WithAttachments(c, item) : null));
            project.MapPost(path, async (HttpContext c, int proj, long id) =>
            {
                var sent = await Api.Body<List<T>>(c) ?? new List<T>();
                return api.Write(() =>
                {
                    var log = Find(api, proj, id);
                    var now = DateTimeOffset.UtcNow;
                    return Api.Json(sent.Select(item =>
                    {
                        if (log == null)
                            return api.Error(HttpStatusCode.NotFound, "Not Found", null, item);
                        dynamic record = item;
                        record.Id = api.Store.NextId();
                        record.DailyLogId = log.Id;
                        record.EnterpriseId = log.EnterpriseId;
                        record.CreatedById = Api.User(c);
                        record.UpdatedById = Api.User(c);
                        record.CreatedDateTime = now;
                        record.UpdatedDateTime = now;
                        api.Store.DailyLogs.Save(log);
                        return api.Answer(WithAttachments(c, table.Save(item)));
                    }).ToList());
                });
            });
            project.MapPut(path + "/{childId:long}", async (HttpContext c, int proj, long id, long childId) =>
            {
                var sent = await Api.Body<T>(c);
                return api.Write(() =>
                {
                    var log = Find(api, proj, id);
                    var old = table.Find(childId);
                    if (log == null || old == null || !OfLog(old, id))
                        return api.NotFound<T>();
                    dynamic record = sent;
                    dynamic before = old;
                    record.Id = childId;
                    record.DailyLogId = id;
                    record.EnterpriseId = log.EnterpriseId;
                    record.CreatedById = before.CreatedById;
                    record.CreatedDateTime = before.CreatedDateTime;
                    record.UpdatedById = Api.User(c);
                    record.UpdatedDateTime = DateTimeOffset.UtcNow;
                    api.Store.DailyLogs.Save(log);
                    return api.Ok(WithAttachments(c, table.Save(sent)));
                });
            });
            project.MapDelete(path + "/{childId:long}", (int proj, long id, long childId) => api.Write(() =>
            {
                var log = Find(api, proj, id);
                var old = table.Find(childId);
                if (log == null || old == null || !OfLog(old, id))
                    return api.NotFound<object>();
                table.Delete(childId);
                api.Store.DailyLogs.Save(log);
                return api.Ok<object>(childId);
            }));
        }
    }
}
