// Stands in for the field API's workflow items: RFIs with their responses and workflow actions,
// issues with their workflow actions, submittals with revisions, packages and workflow actions;
// the PDFs of issues and submittals (Pdfs).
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
    public static class WorkflowEndpoints
    {
        public static void Map(RouteGroupBuilder project, Api api)
        {
            MapRfis(project, api);
            MapIssues(project, api);
            MapSubmittals(project, api);
        }

        #region Lists

        /// <summary>
        /// Filters, sorts and pages a list as the query says: a search text, stateFilter and
        /// typeFilter (repeatable), organizationNameFilters (the assignee's organization),
        /// orderBy (a property name) with isDescendingOrderBy, skip and top.
        /// </summary>
        static List<T> Query<T>(Api api, HttpContext context, IEnumerable<T> items, string searchParameter, Func<T, string> text,
            Func<T, int> state, Func<T, long?> type, Func<T, Guid?> assignee, out int count)
        {
            var query = context.Request.Query;
            string search = query[searchParameter];
            var states = query["stateFilter"].Select(int.Parse).ToList();
            var types = query["typeFilter"].Select(long.Parse).ToList();
            var organizations = query["organizationNameFilters"].ToList();
            var list = items
                .Where(x => string.IsNullOrWhiteSpace(search) || (text(x) ?? string.Empty).Contains(search, StringComparison.OrdinalIgnoreCase))
                .Where(x => !states.Any() || states.Contains(state(x)))
                .Where(x => !types.Any() || types.Contains(type(x) ?? 0))
                .Where(x => !organizations.Any() || organizations.Contains(OrganizationOf(api, assignee(x)), StringComparer.OrdinalIgnoreCase))
                .ToList();
            count = list.Count;

            var order = typeof(T).GetProperty(query["orderBy"].ToString() ?? string.Empty,
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase) ?? typeof(T).GetProperty("Id");
            list = bool.TryParse(query["isDescendingOrderBy"], out var descending) && descending
                ? list.OrderByDescending(x => order.GetValue(x)).ToList()
                : list.OrderBy(x => order.GetValue(x)).ToList();
            return list.Skip(Math.Max(0, Api.QueryInt(context, "skip", 0))).Take(Api.QueryInt(context, "top", int.MaxValue)).ToList();
        }

        static string OrganizationOf(Api api, Guid? contactId)
        {
            var contact = contactId.HasValue ? api.Store.Contacts.Find(contactId.Value) : null;
            return contact == null ? null : api.Store.Organizations.Find(contact.OrganizationId)?.OrganizationName;
        }

        /// <summary>
        /// The next number of a kind of item in a project, e.g. "RFI-003".
        /// </summary>
        static string NextNumber(IEnumerable<string> numbers, string prefix) =>
            $"{prefix}-{numbers.Select(x => int.TryParse((x ?? string.Empty).Replace(prefix + "-", string.Empty), out var n) ? n : 0).DefaultIfEmpty(0).Max() + 1:000}";

        static AssignmentDto Assignment(Api api, Guid? id, short type = 0)
        {
            if (!id.HasValue || id == Guid.Empty)
                return null;
            var contact = api.Store.Contacts.Find(id.Value);
            return new AssignmentDto { Id = id.Value, Type = type, AssignmentUser = contact == null ? null : new AssignmentUserDto { Id = contact.GlobalId, Name = contact.Name } };
        }

        static AssignmentDto Assignment(Api api, BaseAssignmentDto assignment) =>
            assignment == null ? null : Assignment(api, assignment.Id, assignment.Type);

        static void Comment(Api api, HttpContext context, CommentEntityType type, long id, int enterpriseId, long businessUnitId, int projectId, string comment, string html)
        {
            if (!string.IsNullOrWhiteSpace(comment) || !string.IsNullOrWhiteSpace(html))
                SharedEndpoints.AddComment(api, context, type, id, enterpriseId, businessUnitId, projectId, new CommentDto { Comment = comment, CommentHTML = html, ClientId = Guid.NewGuid() });
        }

        #endregion

        #region RFIs

        static void MapRfis(RouteGroupBuilder project, Api api)
        {
            var store = api.Store;
            project.MapGet("/rfis", (HttpContext c, int ent, int proj) => api.Read(() =>
            {
                if (api.Project(ent, proj) == null)
                    return null;
                var rfis = Query(api, c, store.Rfis.Since(Api.LastSync(c), x => x.ProjectId == proj && x.IsCurrentRevision), "subjectQuery",
                    x => x.Number + " " + x.Subject, x => x.State, x => x.DocumentTypeId, x => x.AssignedToAssignmentId, out var count);
                return new EntitiesAndEntireRemoteCount<ExpandedRfiDto>(rfis.Select(x => ExpandRfi(api, x)).ToList(), count);
            }));
            project.MapGet("/rfisettings", (int ent, int proj) => api.Read(() => api.Project(ent, proj)?.RfiSettings));
            project.MapGet("/rfis/{id:long}", (int proj, long id) => api.Read(() => FindRfi(api, proj, id) is RfiDto rfi ? ExpandRfi(api, rfi) : null));
            project.MapGet("/rfis/{id:long}/responses", (HttpContext c, int proj, long id) => api.Read(() =>
                FindRfi(api, proj, id) == null ? null : store.RfiResponses.Since(Api.LastSync(c), x => x.EntityId == id).OrderBy(x => x.ResponseTime).ToList()));
            project.MapPost("/rfis", async (HttpContext c, int ent, long bu, int proj) =>
            {
                var sent = await Api.Body<List<ExpandedRfiDto>>(c) ?? new List<ExpandedRfiDto>();
                return api.Write(() => Api.Json(sent.Select(x => CreateRfi(api, c, ent, bu, proj, x)).ToList()));
            });
            project.MapPut("/rfis/{id:long}", async (HttpContext c, int proj, long id) =>
            {
                var sent = await Api.Body<ExpandedRfiDto>(c);
                return api.Write(() =>
                {
                    var rfi = FindRfi(api, proj, id);
                    if (rfi == null)
                        return api.NotFound<RfiDto>();
                    if (string.IsNullOrWhiteSpace(sent?.RfiDto?.Subject))
                        return api.BadRequest<RfiDto>("An RFI needs a subject", rfi.ClientId);
                    CopyRfi(api, sent.RfiDto, rfi);
                    api.SaveParticipants(ParticipantEntityType.Rfi, rfi.Id, rfi.EnterpriseId, sent.RfiParticipantDtos);
                    api.Log(c, WorkItemEntityType.Rfi, rfi.Id, rfi.EnterpriseId, "Updated");
                    return api.Ok(store.Rfis.Save(rfi));
                });
            });
            project.MapDelete("/rfis/{id:long}", (HttpContext c, int proj, long id) => api.Write(() =>
            {
                var rfi = FindRfi(api, proj, id);
                if (rfi == null)
                    return api.NotFound<object>();
                if (rfi.State != 0)
                    return api.BadRequest<object>("Only a draft RFI can be deleted", rfi.ClientId);
                store.Rfis.Delete(id);
                api.Log(c, WorkItemEntityType.Rfi, id, rfi.EnterpriseId, "Deleted");
                return api.Ok<object>(id);
            }));
            project.MapPut("/rfis/{id:long}/send", async (HttpContext c, int proj, long id) =>
            {
                var sent = await Api.Body<RfiDto>(c);
                return api.Write(() => RfiAction(api, c, proj, id, rfi =>
                {
                    if (sent != null)
                        CopyRfi(api, sent, rfi);
                    var to = rfi.ToAssignment?.Id ?? rfi.ToAssignmentId;
                    if (to == null || to == Guid.Empty)
                        return "An RFI is sent to someone";
                    rfi.State = 1;
                    rfi.SentDate = DateTimeOffset.UtcNow;
                    rfi.AssignedFromAssignment = Assignment(api, Api.User(c));
                    rfi.AssignedFromAssignmentId = Api.User(c);
                    rfi.AssignedToAssignment = Assignment(api, to);
                    rfi.AssignedToAssignmentId = to;
                    return null;
                }, rfi => rfi));
            });
            project.MapPut("/rfis/{id:long}/forward", async (HttpContext c, int ent, long bu, int proj, long id) =>
            {
                var action = await Api.Body<WorkflowActionDto>(c);
                return api.Write(() => RfiAction(api, c, proj, id, rfi =>
                {
                    if (action?.ToAssignment == null)
                        return "An RFI is forwarded to someone";
                    rfi.State = 2;
                    rfi.ForwardedDate = DateTimeOffset.UtcNow;
                    rfi.AssignedFromAssignment = Assignment(api, Api.User(c));
                    rfi.AssignedFromAssignmentId = Api.User(c);
                    rfi.AssignedToAssignment = Assignment(api, action.ToAssignment);
                    rfi.AssignedToAssignmentId = action.ToAssignment.Id;
                    rfi.ToAssignment = rfi.AssignedToAssignment;
                    rfi.ToAssignmentId = action.ToAssignment.Id;
                    rfi.ToAssignmentType = action.ToAssignment.Type;
                    rfi.StatusCodeId = action.StatusCodeId ?? rfi.StatusCodeId;
                    AddRfiParticipants(api, rfi, action.ParticipantAssignments);
                    Comment(api, c, CommentEntityType.Rfi, rfi.Id, ent, bu, proj, action.Comment, action.CommentHTML);
                    return null;
                }, rfi => ExpandRfi(api, rfi)));
            });
            project.MapPut("/rfis/{id:long}/markAsAnswered", async (HttpContext c, int ent, long bu, int proj, long id) =>
            {
                var action = await Api.Body<WorkflowActionDto>(c);
                return api.Write(() => RfiAction(api, c, proj, id, rfi =>
                {
                    if (!store.RfiResponses.Where(x => x.EntityId == rfi.Id).Any())
                        return "An RFI is marked as answered once it has a response";
                    rfi.State = 5;
                    rfi.AnswerMarkedDate = DateTimeOffset.UtcNow;
                    rfi.StatusCodeId = action?.StatusCodeId ?? rfi.StatusCodeId;
                    rfi.AssignedToAssignment = null;
                    rfi.AssignedToAssignmentId = null;
                    AddRfiParticipants(api, rfi, action?.ParticipantAssignments);
                    Comment(api, c, CommentEntityType.Rfi, rfi.Id, ent, bu, proj, action?.Comment, action?.CommentHTML);
                    return null;
                }, rfi => rfi));
            });
            project.MapPost("/rfis/{id:long}/responses", async (HttpContext c, int proj, long id) =>
            {
                var action = await Api.Body<WorkflowActionDto>(c);
                return api.Write(() =>
                {
                    ResponseDto response = null;
                    return RfiAction(api, c, proj, id, rfi =>
                    {
                        if (string.IsNullOrWhiteSpace(action?.Comment) && string.IsNullOrWhiteSpace(action?.CommentHTML))
                            return "A response needs some text";
                        var to = action.ToAssignment ?? (BaseAssignmentDto)rfi.AssignedFromAssignment;
                        response = store.RfiResponses.Save(new ResponseDto
                        {
                            Id = store.NextId(),
                            ClientId = action.ResponseClientId,
                            EntityId = rfi.Id,
                            EnterpriseId = rfi.EnterpriseId,
                            FromGlobalUserId = Api.User(c),
                            ToAssignment = Assignment(api, to),
                            ToAssignmentId = to?.Id,
                            ToAssignmentType = to?.Type ?? 0,
                            ResponseType = "Response",
                            Response = action.Comment,
                            ResponseHTML = action.CommentHTML,
                            ResponseTime = DateTimeOffset.UtcNow
                        });
                        rfi.State = 4;
                        rfi.RespondedDate = response.ResponseTime;
                        rfi.AssignedFromAssignment = Assignment(api, Api.User(c));
                        rfi.AssignedFromAssignmentId = Api.User(c);
                        rfi.AssignedToAssignment = response.ToAssignment;
                        rfi.AssignedToAssignmentId = response.ToAssignmentId;
                        return null;
                    }, rfi => new ExpandedResponseDto { RfiDto = rfi, ResponseDto = response });
                });
            });
        }

        static RfiDto FindRfi(Api api, int projectId, long id)
        {
            var rfi = api.Store.Rfis.Find(id);
            return rfi != null && rfi.ProjectId == projectId ? rfi : null;
        }

        static ExpandedRfiDto ExpandRfi(Api api, RfiDto rfi) => new ExpandedRfiDto
        {
            RfiDto = rfi,
            DocumentTypeDto = rfi.DocumentTypeId.HasValue ? api.Store.DocumentTypes.Find(rfi.DocumentTypeId.Value) : null,
            SpecSectionDto = rfi.SpecSectionId.HasValue ? api.Store.SpecSections.Find(rfi.SpecSectionId.Value) : null,
            StatusCodeDto = rfi.StatusCodeId.HasValue ? api.Store.StatusCodes.Find(rfi.StatusCodeId.Value) : null,
            ContactDtos = api.ProjectContacts(rfi.ProjectId),
            DistributionGroups = api.ProjectGroups(rfi.ProjectId),
            RfiParticipantDtos = api.Participants(ParticipantEntityType.Rfi, rfi.Id),
            // The app merges both lists of an RFI it pulls; this stand-in keeps no additional responders.
            AdditionalResponderDtos = new List<RfiAdditionalResponderDto>()
        };

        static void CopyRfi(Api api, RfiDto from, RfiDto to)
        {
            to.Subject = from.Subject;
            to.Question = from.Question;
            to.QuestionHTML = from.QuestionHTML;
            to.Suggestion = from.Suggestion;
            to.SuggestionHTML = from.SuggestionHTML;
            to.Notes = from.Notes;
            to.NotesHTML = from.NotesHTML;
            to.Priority = from.Priority;
            to.ImpactDescription = from.ImpactDescription;
            to.IsScheduleImpact = from.IsScheduleImpact;
            to.ScheduleImpact = from.ScheduleImpact;
            to.ScheduleImpactNumeric = from.ScheduleImpactNumeric;
            to.IsCostImpact = from.IsCostImpact;
            to.CostImpact = from.CostImpact;
            to.CostImpactNumeric = from.CostImpactNumeric;
            to.IsDrawingImpact = from.IsDrawingImpact;
            to.DrawingReference = from.DrawingReference;
            to.DueByDate = from.DueByDate;
            to.DocumentTypeId = from.DocumentTypeId;
            to.SpecSectionId = from.SpecSectionId;
            to.StatusCodeId = from.StatusCodeId;
            to.FromAssignmentId = from.FromAssignment?.Id ?? from.FromAssignmentId;
            to.FromAssignment = Assignment(api, to.FromAssignmentId, from.FromAssignmentType);
            to.ToAssignmentId = from.ToAssignment?.Id ?? from.ToAssignmentId;
            to.ToAssignment = Assignment(api, to.ToAssignmentId, from.ToAssignmentType);
            to.UpdatedDateTime = DateTimeOffset.UtcNow;
        }

        static void AddRfiParticipants(Api api, RfiDto rfi, List<AssignmentDto> assignments)
        {
            var participants = api.Participants(ParticipantEntityType.Rfi, rfi.Id);
            foreach (var assignment in assignments ?? new List<AssignmentDto>())
            {
                if (participants.Any(x => x.AssignmentId == assignment.Id))
                    continue;
                participants.Add(new ParticipantDto { ClientId = Guid.NewGuid(), AssignmentId = assignment.Id, AssignmentType = assignment.Type, Assignment = Assignment(api, assignment) });
            }
            api.SaveParticipants(ParticipantEntityType.Rfi, rfi.Id, rfi.EnterpriseId, participants);
        }

        /// <summary>
        /// Applies a workflow step to an RFI; a step that returns a message is refused with it.
        /// </summary>
        static IResult RfiAction<T>(Api api, HttpContext context, int projectId, long id, Func<RfiDto, string> step, Func<RfiDto, T> answer)
        {
            var rfi = FindRfi(api, projectId, id);
            if (rfi == null)
                return api.NotFound<T>();
            var refusal = step(rfi);
            if (refusal != null)
                return api.BadRequest<T>(refusal, rfi.ClientId);
            rfi.UpdatedDateTime = DateTimeOffset.UtcNow;
            rfi.UpdatedByContactId = Api.User(context);
            api.Log(context, WorkItemEntityType.Rfi, rfi.Id, rfi.EnterpriseId, ((WorkflowStateName)rfi.State).ToString());
            return api.Ok(answer(api.Store.Rfis.Save(rfi)));
        }

        enum WorkflowStateName { Draft, Sent, Forwarded, Answered, Responded, AnswerMarked, Closed }

        static MobileResponse<RfiDto> CreateRfi(Api api, HttpContext context, int enterpriseId, long businessUnitId, int projectId, ExpandedRfiDto sent)
        {
            var rfi = sent?.RfiDto;
            if (api.Project(enterpriseId, projectId) == null || rfi == null)
                return api.Error(HttpStatusCode.NotFound, "Not Found", rfi?.ClientId, rfi);
            if (string.IsNullOrWhiteSpace(rfi.Subject))
                return api.Error(HttpStatusCode.BadRequest, "An RFI needs a subject", rfi.ClientId, rfi);

            var user = Api.User(context);
            var now = DateTimeOffset.UtcNow;
            var created = new RfiDto { ClientId = rfi.ClientId ?? Guid.NewGuid() };
            CopyRfi(api, rfi, created);
            created.Id = api.Store.NextId();
            created.Number = NextNumber(api.Store.Rfis.Where(x => x.ProjectId == projectId).Select(x => x.Number), "RFI");
            created.Revision = 0;
            created.IsCurrentRevision = true;
            created.EnterpriseId = enterpriseId;
            created.BusinessUnitId = businessUnitId;
            created.ProjectId = projectId;
            created.CompanyId = api.Store.Projects.Find(projectId).CompanyId;
            created.ActionAuthorization = api.Store.ItemActionAuthorization;
            created.AuthorGlobalUserId = user;
            created.CreatedByContactId = created.UpdatedByContactId = user;
            created.CreatedDateTime = created.UpdatedDateTime = now;
            created.State = 0;
            if (rfi.State == 1 && created.ToAssignmentId.HasValue)
            {
                created.State = 1;
                created.SentDate = now;
                created.AssignedFromAssignment = Assignment(api, user);
                created.AssignedFromAssignmentId = user;
                created.AssignedToAssignment = created.ToAssignment;
                created.AssignedToAssignmentId = created.ToAssignmentId;
            }
            api.Store.Rfis.Save(created);
            api.SaveParticipants(ParticipantEntityType.Rfi, created.Id, enterpriseId, sent.RfiParticipantDtos);
            api.Log(context, WorkItemEntityType.Rfi, created.Id, enterpriseId, "Created");
            return api.Answer(created);
        }

        #endregion

        #region Issues

        static void MapIssues(RouteGroupBuilder project, Api api)
        {
            var store = api.Store;
            project.MapGet("/issues", (HttpContext c, int ent, int proj) => api.Read(() =>
            {
                if (api.Project(ent, proj) == null)
                    return null;
                var issues = Query(api, c, store.Issues.Since(Api.LastSync(c), x => x.ProjectId == proj && x.IsCurrentRevision), "titleQuery",
                    x => x.Number + " " + x.Title, x => x.State, x => x.DocumentTypeId, x => x.AssignedToAssignmentId ?? x.ResponsibleAssignmentId, out var count);
                return new EntitiesAndEntireRemoteCount<ExpandedIssueDto>(issues.Select(x => ExpandIssue(api, c, x)).ToList(), count);
            }));
            project.MapGet("/issuesettings", (int ent, int proj) => api.Read(() => api.Project(ent, proj)?.IssueSettings));
            project.MapGet("/issues/{id:long}", (HttpContext c, int proj, long id) => api.Read(() => FindIssue(api, proj, id) is IssueDto issue ? ExpandIssue(api, c, issue) : null));
            project.MapPost("/issues/{id:long}/GeneratePdf", (HttpContext c, int proj, long id, Notices notices) => Pdfs.Generate(api, c, notices, proj, $"Issue {id}", () =>
                FindIssue(api, proj, id) is IssueDto issue ? $"Issue {issue.Number} {issue.Title}" : null));
            project.MapPost("/issues", async (HttpContext c, int ent, long bu, int proj) =>
            {
                var sent = await Api.Body<List<ExpandedIssueDto>>(c) ?? new List<ExpandedIssueDto>();
                return api.Write(() => Api.Json(sent.Select(x => PostIssue(api, c, ent, bu, proj, x)).ToList()));
            });
            project.MapPut("/issues/{id:long}/send", async (HttpContext c, int proj, long id) =>
            {
                var sent = await Api.Body<ExpandedIssueDto>(c);
                return api.Write(() =>
                {
                    var issue = FindIssue(api, proj, id);
                    if (issue == null)
                        return api.NotFound<IssueDto>();
                    if (sent?.IssueDto != null)
                        CopyIssue(api, sent.IssueDto, issue);
                    var to = issue.ResponsibleAssignmentId ?? issue.ToAssignmentId;
                    if (to == null || to == Guid.Empty)
                        return api.BadRequest<IssueDto>("An issue is sent to someone responsible", issue.ClientId);
                    issue.PreviousState = issue.State;
                    issue.State = 1;
                    issue.SentDate = DateTimeOffset.UtcNow;
                    issue.AssignedFromAssignmentId = Api.User(c);
                    issue.AssignedFromAssignment = Assignment(api, Api.User(c));
                    issue.AssignedToAssignmentId = to;
                    issue.AssignedToAssignment = Assignment(api, to);
                    issue.UpdatedDateTime = DateTimeOffset.UtcNow;
                    api.SaveParticipants(ParticipantEntityType.Issue, issue.Id, issue.EnterpriseId, sent?.ParticipantDtos);
                    api.Log(c, WorkItemEntityType.Issue, issue.Id, issue.EnterpriseId, "Sent");
                    return api.Ok(store.Issues.Save(issue));
                });
            });
            project.MapPut("/issues/{id:long}/workflowaction/{type:int}", async (HttpContext c, int ent, long bu, int proj, long id, int type) =>
            {
                var action = await Api.Body<IssueWorkflowActionDto>(c);
                return api.Write(() =>
                {
                    var issue = FindIssue(api, proj, id);
                    if (issue == null)
                        return api.NotFound<ExpandedIssueDto>();
                    if (action == null)
                        return api.BadRequest<ExpandedIssueDto>("No workflow action sent", issue.ClientId);
                    var now = DateTimeOffset.UtcNow;
                    // The app names the step in the path (WorkflowActionType: Respond 1, Forward 4, MarkComplete 8,
                    // Close 9, Assign 10) and sends no State; a completion to nobody completes and closes.
                    var state = type switch { 1 => 4, 4 => 2, 8 => action.ToAssignment == null ? 6 : 5, 9 => 6, 10 => 3, _ => action.State };
                    issue.PreviousState = issue.State;
                    issue.State = state;
                    issue.ClosedDate = state == 6 ? now : (DateTimeOffset?)null;
                    issue.CompletedDate = state == 5 ? now : issue.CompletedDate;
                    issue.StatusCodeId = (int?)action.StatusCodeId ?? issue.StatusCodeId;
                    issue.DueByDate = action.DueByDate ?? issue.DueByDate;
                    if (action.ResponsibleAssignment != null)
                    {
                        issue.ResponsibleAssignmentId = action.ResponsibleAssignment.Id;
                        issue.ResponsibleAssignment = Assignment(api, action.ResponsibleAssignment);
                    }
                    if (type == 10 && action.ToAssignment != null)
                    {
                        issue.ToAssignmentId = action.ToAssignment.Id;
                        issue.ToAssignmentType = action.ToAssignment.Type;
                        issue.ToAssignment = Assignment(api, action.ToAssignment);
                    }
                    var to = action.ToAssignment ?? (state == 6 ? null : (BaseAssignmentDto)issue.ResponsibleAssignment);
                    issue.AssignedToAssignmentId = to?.Id;
                    issue.AssignedToAssignment = Assignment(api, to);
                    issue.UpdatedDateTime = now;
                    issue.UpdatedByContactId = Api.User(c);
                    if (action.ParticipantAssignments != null)
                        api.SaveParticipants(ParticipantEntityType.Issue, issue.Id, issue.EnterpriseId,
                            action.ParticipantAssignments.Select(x => new ParticipantDto { ClientId = Guid.NewGuid(), AssignmentId = x.Id, AssignmentType = x.Type, Assignment = Assignment(api, x) }));
                    Comment(api, c, CommentEntityType.Issue, issue.Id, ent, bu, proj, action.Comment, action.CommentHTML);
                    api.Log(c, WorkItemEntityType.Issue, issue.Id, issue.EnterpriseId, $"Workflow action {type}");
                    return api.Ok(ExpandIssue(api, c, store.Issues.Save(issue)));
                });
            });
        }

        static IssueDto FindIssue(Api api, int projectId, long id)
        {
            var issue = api.Store.Issues.Find(id);
            return issue != null && issue.ProjectId == projectId ? issue : null;
        }

        static ExpandedIssueDto ExpandIssue(Api api, HttpContext context, IssueDto issue) => new ExpandedIssueDto
        {
            IssueDto = Authorize(api, issue),
            ContactDtos = api.ProjectContacts(issue.ProjectId),
            DistributionGroupDtos = api.ProjectGroups(issue.ProjectId),
            DocumentTypeDto = issue.DocumentTypeId.HasValue ? api.Store.DocumentTypes.Find(issue.DocumentTypeId.Value) : null,
            SpecSectionDto = issue.SpecSectionId.HasValue ? api.Store.SpecSections.Find(issue.SpecSectionId.Value) : null,
            StatusCodeDto = issue.StatusCodeId.HasValue ? api.Store.StatusCodes.Find(issue.StatusCodeId.Value) : null,
            AttachmentDtos = SharedEndpoints.Attachments(api, context, AttachmentEntityType.Issue, issue.Id, null),
            ParticipantDtos = api.Participants(ParticipantEntityType.Issue, issue.Id)
        };

        /// <summary>
        /// The rights the issue's state leaves of the setting's (IssueActionAuthorization): a completed
        /// issue may be closed but not marked complete (16) or completed and closed (32768) again; a
        /// closed one has none.
        /// </summary>
        static IssueDto Authorize(Api api, IssueDto issue)
        {
            issue.ActionAuthorization = issue.State == 6 ? 0 : api.Store.ItemActionAuthorization & ~(issue.State == 5 ? 16L | 32768 : 0);
            return issue;
        }

        static void CopyIssue(Api api, IssueDto from, IssueDto to)
        {
            to.Title = from.Title;
            to.Description = from.Description;
            to.DescriptionHTML = from.DescriptionHTML;
            to.Priority = from.Priority;
            to.DueByDate = from.DueByDate;
            to.ImpactDescription = from.ImpactDescription;
            to.IsScheduleImpact = from.IsScheduleImpact;
            to.ScheduleImpact = from.ScheduleImpact;
            to.ScheduleImpactNumeric = from.ScheduleImpactNumeric;
            to.IsCostImpact = from.IsCostImpact;
            to.CostImpact = from.CostImpact;
            to.CostImpactNumeric = from.CostImpactNumeric;
            to.IsDrawingImpact = from.IsDrawingImpact;
            to.Reference = from.Reference;
            to.Notes = from.Notes;
            to.IsPublic = from.IsPublic;
            to.DrawingReference = from.DrawingReference;
            to.SpecSectionId = from.SpecSectionId;
            to.PackageId = from.PackageId;
            to.StatusCodeId = from.StatusCodeId;
            to.DocumentTypeId = from.DocumentTypeId;
            to.ResponsibleAssignmentId = from.ResponsibleAssignment?.Id ?? from.ResponsibleAssignmentId;
            to.ResponsibleAssignment = Assignment(api, to.ResponsibleAssignmentId, from.ResponsibleAssignmentType);
            to.ToAssignmentId = from.ToAssignment?.Id ?? from.ToAssignmentId;
            to.ToAssignmentType = from.ToAssignmentType;
            to.ToAssignment = Assignment(api, to.ToAssignmentId, from.ToAssignmentType);
            to.UpdatedDateTime = DateTimeOffset.UtcNow;
        }

        /// <summary>
        /// One entry of the issue batch: SyncAction 0 creates, 1 updates, 2 deletes. The answer
        /// carries the ClientId the issue came with and its server id.
        /// </summary>
        static MobileResponse<IssueDto> PostIssue(Api api, HttpContext context, int enterpriseId, long businessUnitId, int projectId, ExpandedIssueDto sent)
        {
            var issue = sent?.IssueDto;
            if (api.Project(enterpriseId, projectId) == null || issue == null)
                return api.Error(HttpStatusCode.NotFound, "Not Found", issue?.ClientId, issue);
            var user = Api.User(context);
            var now = DateTimeOffset.UtcNow;

            if (sent.SyncAction != SyncAction.Create)
            {
                var stored = FindIssue(api, projectId, issue.Id);
                if (stored == null)
                    return api.Error(HttpStatusCode.NotFound, "Not Found", issue.ClientId, issue);
                if (sent.SyncAction == SyncAction.Delete)
                {
                    api.Store.Issues.Delete(stored.Id);
                    api.Log(context, WorkItemEntityType.Issue, stored.Id, enterpriseId, "Deleted");
                    return api.Answer(stored);
                }
                if (string.IsNullOrWhiteSpace(issue.Title))
                    return api.Error(HttpStatusCode.BadRequest, "An issue needs a title", issue.ClientId, issue);
                CopyIssue(api, issue, stored);
                stored.UpdatedByContactId = user;
                api.SaveParticipants(ParticipantEntityType.Issue, stored.Id, enterpriseId, sent.ParticipantDtos);
                api.Log(context, WorkItemEntityType.Issue, stored.Id, enterpriseId, "Updated");
                return api.Answer(api.Store.Issues.Save(stored));
            }

            if (string.IsNullOrWhiteSpace(issue.Title))
                return api.Error(HttpStatusCode.BadRequest, "An issue needs a title", issue.ClientId, issue);
            var created = new IssueDto { ClientId = issue.ClientId ?? Guid.NewGuid() };
            CopyIssue(api, issue, created);
            created.Id = api.Store.NextId();
            created.Number = NextNumber(api.Store.Issues.Where(x => x.ProjectId == projectId).Select(x => x.Number), "ISS");
            created.IsCurrentRevision = true;
            created.State = issue.State;
            created.EnterpriseId = enterpriseId;
            created.BusinessUnitId = businessUnitId;
            created.ProjectId = projectId;
            created.CompanyId = api.Store.Projects.Find(projectId).CompanyId;
            created.ActionAuthorization = api.Store.ItemActionAuthorization;
            created.AuthorGlobalUserId = user;
            created.CreatedByContactId = created.UpdatedByContactId = user;
            created.CreatedDateTime = created.UpdatedDateTime = now;
            if (created.State != 0 && created.ResponsibleAssignmentId.HasValue)
            {
                created.SentDate = now;
                created.AssignedFromAssignmentId = user;
                created.AssignedFromAssignment = Assignment(api, user);
                created.AssignedToAssignmentId = created.ResponsibleAssignmentId;
                created.AssignedToAssignment = created.ResponsibleAssignment;
            }
            api.Store.Issues.Save(created);
            api.SaveParticipants(ParticipantEntityType.Issue, created.Id, enterpriseId, sent.ParticipantDtos);
            api.Log(context, WorkItemEntityType.Issue, created.Id, enterpriseId, "Created");
            return api.Answer(created);
        }

        #endregion

        #region Submittals

        static void MapSubmittals(RouteGroupBuilder project, Api api)
        {
            var store = api.Store;
            project.MapGet("/submittals", (HttpContext c, int ent, int proj) => api.Read(() =>
                api.Project(ent, proj) == null ? null : store.Submittals.Since(Api.LastSync(c), x => x.ProjectId == proj && x.IsCurrentRevision).Select(x => ExpandSubmittal(api, c, x)).ToList()));
            project.MapGet("/submittals/ViewModels", (HttpContext c, int ent, int proj) => api.Read(() =>
            {
                if (api.Project(ent, proj) == null)
                    return null;
                var views = Query(api, c, store.Submittals.Where(x => x.ProjectId == proj && x.IsCurrentRevision).Select(x => View(api, x)), "titleQuery",
                    x => x.Number + " " + x.Title, x => x.State, x => x.DocumentTypeId, x => x.AssignedToAssignmentId, out var count);
                return new ViewModelsAndCountDTO<SubmittalViewModelDto> { Count = count, Items = views };
            }));
            project.MapGet("/submittalsettings", (int proj) => api.Read(() => store.SubmittalSettings.Where(x => x.ProjectId == proj).FirstOrDefault()));
            project.MapGet("/packages", (HttpContext c, int proj) => api.Read(() => store.Packages.Since(Api.LastSync(c), x => x.ProjectId == proj)));
            // New packages: each needs a number and gets a server id, keeping its ClientId.
            project.MapPost("/packages", async (HttpContext c, int ent, long bu, int proj) =>
            {
                var sent = await Api.Body<List<PackageDto>>(c) ?? new List<PackageDto>();
                return api.Write(() => Api.Json(sent.Select(x =>
                {
                    if (api.Project(ent, proj) == null)
                        return api.Error(HttpStatusCode.NotFound, "Not Found", x.ClientId, x);
                    if (string.IsNullOrWhiteSpace(x.PackageNumber))
                        return api.Error(HttpStatusCode.BadRequest, "A package needs a number", x.ClientId, x);
                    x.Id = (int)store.NextId();
                    x.EnterpriseId = ent;
                    x.BusinessUnitId = bu;
                    x.ProjectId = proj;
                    x.CompanyId = store.Projects.Find(proj).CompanyId;
                    return api.Answer(store.Packages.Save(x));
                }).ToList()));
            });
            project.MapGet("/submittals/{id:long}", (HttpContext c, int proj, long id) => api.Read(() => FindSubmittal(api, proj, id) is SubmittalDto submittal ? ExpandSubmittal(api, c, submittal) : null));
            project.MapPost("/submittals/{id:long}/GeneratePdf", (HttpContext c, int proj, long id, Notices notices) => Pdfs.Generate(api, c, notices, proj, $"Submittal {id}", () =>
                FindSubmittal(api, proj, id) is SubmittalDto submittal ? $"Submittal {submittal.Number} {submittal.Title}" : null));
            project.MapGet("/submittals/{id:long}/revisions", (HttpContext c, int proj, long id) => api.Read(() =>
                FindSubmittal(api, proj, id) is SubmittalDto submittal
                    ? store.Submittals.Where(x => x.ProjectId == proj && x.Number == submittal.Number).OrderBy(x => x.Revision).Select(x => ExpandSubmittal(api, c, x)).ToList()
                    : null));
            project.MapPost("/submittals", async (HttpContext c, int ent, long bu, int proj) =>
            {
                var sent = await Api.Body<List<SubmittalDto>>(c) ?? new List<SubmittalDto>();
                return api.Write(() => Api.Json(sent.Select(x => SaveSubmittal(api, c, ent, bu, proj, x)).ToList()));
            });
            project.MapPut("/submittals/{id:long}", async (HttpContext c, int ent, long bu, int proj, long id) =>
            {
                var sent = await Api.Body<SubmittalDto>(c);
                return api.Write(() =>
                {
                    if (sent == null || FindSubmittal(api, proj, id) == null)
                        return api.NotFound<ExpandedSubmittalDto>();
                    sent.Id = id;
                    var answer = SaveSubmittal(api, c, ent, bu, proj, sent);
                    return Api.Json(answer, answer.HasError ? StatusCodes.Status400BadRequest : StatusCodes.Status200OK);
                });
            });
            project.MapPost("/submittals/{id:long}/{action}", async (HttpContext c, int ent, long bu, int proj, long id, string action) =>
            {
                var sent = await Api.Body<SubmittalWorkflowActionDto>(c) ?? new SubmittalWorkflowActionDto();
                return api.Write(() => SubmittalAction(api, c, ent, bu, proj, id, action, sent));
            });
        }

        static SubmittalDto FindSubmittal(Api api, int projectId, long id)
        {
            var submittal = api.Store.Submittals.Find(id);
            return submittal != null && submittal.ProjectId == projectId ? submittal : null;
        }

        static ExpandedSubmittalDto ExpandSubmittal(Api api, HttpContext context, SubmittalDto submittal)
        {
            submittal.SubmittalParticipants = api.Participants(ParticipantEntityType.Submittal, submittal.Id);
            return new ExpandedSubmittalDto
            {
                SubmittalDto = submittal,
                PackageDto = submittal.PackageId.HasValue ? api.Store.Packages.Find(submittal.PackageId.Value) : null,
                ContactDtos = api.ProjectContacts(submittal.ProjectId),
                DistributionGroupDtos = api.ProjectGroups(submittal.ProjectId),
                DocumentTypeDto = submittal.DocumentTypeId.HasValue ? api.Store.DocumentTypes.Find(submittal.DocumentTypeId.Value) : null,
                SpecSectionDto = submittal.SpecSectionId.HasValue ? api.Store.SpecSections.Find(submittal.SpecSectionId.Value) : null,
                StatusCodeDto = submittal.StatusCodeId.HasValue ? api.Store.StatusCodes.Find(submittal.StatusCodeId.Value) : null,
                AttachmentDtos = SharedEndpoints.Attachments(api, context, AttachmentEntityType.Submittal, submittal.Id, null),
                AdditionalApproverDtos = submittal.SubmittalAdditionalApprovers?.ToList() ?? new List<AdditionalApproverDto>(),
                AdditionalReviewerDtos = submittal.SubmittalAdditionalReviewers?.ToList() ?? new List<AdditionalReviewerDto>(),
                ParticipantDtos = submittal.SubmittalParticipants.ToList()
            };
        }

        static SubmittalViewModelDto View(Api api, SubmittalDto x)
        {
            string Name(Guid? id) => id.HasValue ? api.Store.Contacts.Find(id.Value)?.Name : null;
            return new SubmittalViewModelDto
            {
                Id = x.Id, Revision = x.Revision, Number = x.Number, Title = x.Title, Description = x.Description, State = x.State,
                Priority = (short)x.Priority, IsPublic = x.IsPublic, IssuedDate = x.IssuedDate, SubmittedDate = x.SubmittedDate,
                InReviewDate = x.InReviewDate, ApprovedDate = x.ApprovedDate, RejectedDate = x.RejectedDate, ClosedDate = x.ClosedDate,
                CreatedDateTime = x.CreatedDateTime, LeadDays = x.LeadDays, Reference = x.Reference, IssueDueDate = x.IssueDueDate,
                SubmitterDueDate = x.SubmitterDueDate, ReviewerDueDate = x.ReviewerDueDate, ApproverDueDate = x.ApproverDueDate,
                DueOnSiteDate = x.DueOnSiteDate, AssigneeDueDate = x.AssigneeDueDate, IssuerUserId = x.IssuerContactId,
                AssignedToAssignmentId = x.AssignedToAssignmentId, AssignedToAssignmentType = x.AssignedToAssignmentType,
                AssignedToName = Name(x.AssignedToAssignmentId), AssignedToOrganization = OrganizationOf(api, x.AssignedToAssignmentId),
                SubmitterAssignmentId = x.DownstreamAssignmentId, SubmitterAssignmentType = x.DownstreamAssignmentType, SubmitterName = Name(x.DownstreamAssignmentId),
                SubmitterOrganization = OrganizationOf(api, x.DownstreamAssignmentId),
                ApproverAssignmentId = x.UpstreamAssignmentId, ApproverAssignmentType = x.UpstreamAssignmentType, ApproverName = Name(x.UpstreamAssignmentId),
                ApproverOrganization = OrganizationOf(api, x.UpstreamAssignmentId),
                DocumentTypeId = x.DocumentTypeId, DocumentTypeDescription = x.DocumentTypeId.HasValue ? api.Store.DocumentTypes.Find(x.DocumentTypeId.Value)?.DocumentTypeDescription : null,
                SpecSectionId = x.SpecSectionId, SpecSectionCode = x.SpecSectionId.HasValue ? api.Store.SpecSections.Find(x.SpecSectionId.Value)?.SpecSectionName : null,
                PackageId = x.PackageId, PackageDescription = x.PackageId.HasValue ? api.Store.Packages.Find(x.PackageId.Value)?.PackageDescription : null,
                StatusCodeId = x.StatusCodeId, StatusCodeDescription = x.StatusCodeId.HasValue ? api.Store.StatusCodes.Find(x.StatusCodeId.Value)?.StatusCodeDescription : null,
                EnterpriseId = x.EnterpriseId, BusinessUnitId = x.BusinessUnitId, ProjectId = x.ProjectId,
                ActionAuthorization = (int)x.ActionAuthorization
            };
        }

        /// <summary>
        /// Creates a submittal sent with Id 0 and updates one sent with its id; the answer carries
        /// the ClientId it came with.
        /// </summary>
        static MobileResponse<ExpandedSubmittalDto> SaveSubmittal(Api api, HttpContext context, int enterpriseId, long businessUnitId, int projectId, SubmittalDto sent)
        {
            if (api.Project(enterpriseId, projectId) == null)
                return api.Error<ExpandedSubmittalDto>(HttpStatusCode.NotFound, "Not Found", sent.ClientId);
            if (string.IsNullOrWhiteSpace(sent.Title))
                return api.Error<ExpandedSubmittalDto>(HttpStatusCode.BadRequest, "A submittal needs a title", sent.ClientId);
            var user = Api.User(context);
            var now = DateTimeOffset.UtcNow;
            var stored = sent.Id == 0 ? null : FindSubmittal(api, projectId, sent.Id);
            if (sent.Id != 0 && stored == null)
                return api.Error<ExpandedSubmittalDto>(HttpStatusCode.NotFound, "Not Found", sent.ClientId);

            sent.EnterpriseId = enterpriseId;
            sent.BusinessUnitId = businessUnitId;
            sent.ProjectId = projectId;
            sent.UpdatedByContactId = user;
            sent.UpdatedDateTime = now;
            sent.ItemOwnerAssignment = Assignment(api, sent.ItemOwnerAssignment?.Id ?? sent.ItemOwnerAssignmentId, sent.ItemOwnerAssignmentType);
            sent.DownstreamAssignment = Assignment(api, sent.DownstreamAssignment?.Id ?? sent.DownstreamAssignmentId, sent.DownstreamAssignmentType);
            sent.UpstreamAssignment = Assignment(api, sent.UpstreamAssignment?.Id ?? sent.UpstreamAssignmentId, sent.UpstreamAssignmentType);
            if (stored == null)
            {
                sent.Id = api.Store.NextId();
                sent.ClientId ??= Guid.NewGuid();
                // A number typed on the device (no auto-numbering) stays; else the next one is given.
                sent.Number = string.IsNullOrWhiteSpace(sent.Number) ? NextNumber(api.Store.Submittals.Where(x => x.ProjectId == projectId).Select(x => x.Number), "SUB") : sent.Number;
                sent.IsCurrentRevision = true;
                sent.State = 0;
                sent.CompanyId = api.Store.Projects.Find(projectId).CompanyId;
                sent.ActionAuthorization = api.Store.ItemActionAuthorization;
                sent.IssuerContactId ??= user;
                sent.CreatedByContactId = user;
                sent.CreatedDateTime = now;
                sent.AssignedToAssignmentId = sent.ItemOwnerAssignment?.Id ?? user;
                sent.AssignedToAssignment = Assignment(api, sent.AssignedToAssignmentId);
            }
            else
            {
                sent.Number = stored.Number;
                sent.Revision = stored.Revision;
                sent.IsCurrentRevision = stored.IsCurrentRevision;
                sent.State = stored.State;
                sent.ActionAuthorization = stored.ActionAuthorization;
                sent.CreatedByContactId = stored.CreatedByContactId;
                sent.CreatedDateTime = stored.CreatedDateTime;
                sent.AssignedToAssignmentId = stored.AssignedToAssignmentId;
                sent.AssignedToAssignment = stored.AssignedToAssignment;
            }
            api.Store.Submittals.Save(sent);
            api.SaveParticipants(ParticipantEntityType.Submittal, sent.Id, enterpriseId, sent.SubmittalParticipants);
            api.Log(context, WorkItemEntityType.Submittal, sent.Id, enterpriseId, stored == null ? "Created" : "Updated");
            return api.Answer(ExpandSubmittal(api, context, sent));
        }

        /// <summary>
        /// Moves a submittal along its workflow: Issue to the submitter, Submit to the approver,
        /// ReadyForReview, Respond, Approve and Reject back to the owner, Close, Forward to a new
        /// assignee, and CreateRevision, which makes the next revision the current one.
        /// </summary>
        static IResult SubmittalAction(Api api, HttpContext context, int enterpriseId, long businessUnitId, int projectId, long id, string action, SubmittalWorkflowActionDto sent)
        {
            var submittal = FindSubmittal(api, projectId, id);
            if (submittal == null)
                return api.NotFound<ExpandedSubmittalDto>();
            var now = DateTimeOffset.UtcNow;
            void AssignTo(BaseAssignmentDto assignment)
            {
                submittal.AssignedFromAssignmentId = Api.User(context);
                submittal.AssignedFromAssignment = Assignment(api, Api.User(context));
                submittal.AssignedToAssignmentId = assignment?.Id;
                submittal.AssignedToAssignmentType = assignment?.Type ?? 0;
                submittal.AssignedToAssignment = Assignment(api, assignment);
            }
            if (sent.UpstreamAssignment != null)
                submittal.UpstreamAssignment = Assignment(api, sent.UpstreamAssignment);
            if (sent.DownstreamAssignment != null)
                submittal.DownstreamAssignment = Assignment(api, sent.DownstreamAssignment);
            if (sent.ItemOwnerAssignment != null)
                submittal.ItemOwnerAssignment = Assignment(api, sent.ItemOwnerAssignment);
            submittal.UpstreamAssignmentId = submittal.UpstreamAssignment?.Id;
            submittal.DownstreamAssignmentId = submittal.DownstreamAssignment?.Id;
            submittal.ItemOwnerAssignmentId = submittal.ItemOwnerAssignment?.Id;
            submittal.UpstreamAssignmentType = submittal.UpstreamAssignment?.Type ?? submittal.UpstreamAssignmentType;
            submittal.DownstreamAssignmentType = submittal.DownstreamAssignment?.Type ?? submittal.DownstreamAssignmentType;
            submittal.ItemOwnerAssignmentType = submittal.ItemOwnerAssignment?.Type ?? submittal.ItemOwnerAssignmentType;
            submittal.SubmitterDueDate = sent.SubmitterDueDate ?? submittal.SubmitterDueDate;
            submittal.ApproverDueDate = sent.ApproverDueDate ?? submittal.ApproverDueDate;
            submittal.StatusCodeId = (int?)sent.StatusCodeId ?? submittal.StatusCodeId;
            var state = submittal.State;
            switch (action.ToLowerInvariant())
            {
                case "issue":
                    if (submittal.DownstreamAssignment == null)
                        return api.BadRequest<ExpandedSubmittalDto>("A submittal is issued to a submitter", submittal.ClientId);
                    state = 1;
                    submittal.IssuedDate = now;
                    AssignTo(submittal.DownstreamAssignment);
                    break;
                case "submit":
                    if (submittal.UpstreamAssignment == null)
                        return api.BadRequest<ExpandedSubmittalDto>("A submittal is submitted to an approver", submittal.ClientId);
                    state = 2;
                    submittal.SubmittedDate = now;
                    AssignTo(submittal.UpstreamAssignment);
                    break;
                case "readyforreview":
                    state = 3;
                    submittal.InReviewDate = now;
                    break;
                case "respond":
                    submittal.RespondedDate = now;
                    AssignTo(submittal.UpstreamAssignment);
                    break;
                case "approve":
                    state = 5;
                    submittal.ApprovedDate = now;
                    AssignTo(submittal.ItemOwnerAssignment);
                    break;
                case "reject":
                    state = 4;
                    submittal.RejectedDate = now;
                    AssignTo(submittal.ItemOwnerAssignment);
                    break;
                case "close":
                    state = 6;
                    submittal.ClosedDate = now;
                    AssignTo(null);
                    break;
                case "forward":
                    var to = sent.UpstreamAssignment ?? sent.DownstreamAssignment;
                    if (to == null)
                        return api.BadRequest<ExpandedSubmittalDto>("A submittal is forwarded to someone", submittal.ClientId);
                    AssignTo(to);
                    break;
                case "createrevision":
                    return CreateRevision(api, context, enterpriseId, businessUnitId, projectId, submittal, sent);
                default:
                    return api.NotFound<ExpandedSubmittalDto>();
            }
            submittal.PreviousState = submittal.State;
            submittal.State = sent.State ?? state;
            submittal.UpdatedDateTime = now;
            submittal.UpdatedByContactId = Api.User(context);
            if (sent.ParticipantAssignments != null)
                api.SaveParticipants(ParticipantEntityType.Submittal, submittal.Id, enterpriseId,
                    sent.ParticipantAssignments.Select(x => new ParticipantDto { ClientId = Guid.NewGuid(), AssignmentId = x.Id, AssignmentType = x.Type, Assignment = Assignment(api, x) }));
            Comment(api, context, CommentEntityType.Submittal, submittal.Id, enterpriseId, businessUnitId, projectId, sent.Comment, sent.CommentHTML);
            api.Log(context, WorkItemEntityType.Submittal, submittal.Id, enterpriseId, action);
            return api.Ok(ExpandSubmittal(api, context, api.Store.Submittals.Save(submittal)));
        }

        static IResult CreateRevision(Api api, HttpContext context, int enterpriseId, long businessUnitId, int projectId, SubmittalDto submittal, SubmittalWorkflowActionDto sent)
        {
            if (!submittal.IsCurrentRevision)
                return api.BadRequest<ExpandedSubmittalDto>("Only the current revision can be revised", submittal.ClientId);
            var revision = Newtonsoft.Json.JsonConvert.DeserializeObject<SubmittalDto>(Newtonsoft.Json.JsonConvert.SerializeObject(submittal));
            submittal.IsCurrentRevision = false;
            api.Store.Submittals.Save(submittal);
            var now = DateTimeOffset.UtcNow;
            revision.Id = api.Store.NextId();
            revision.ClientId = Guid.NewGuid();
            revision.Revision = submittal.Revision + 1;
            revision.IsCurrentRevision = true;
            revision.PreviousState = submittal.State;
            revision.State = sent.State ?? 0;
            revision.IssuedDate = revision.SubmittedDate = revision.InReviewDate = revision.ApprovedDate = revision.RespondedDate = revision.RejectedDate = revision.ClosedDate = null;
            revision.CreatedByContactId = revision.UpdatedByContactId = Api.User(context);
            revision.CreatedDateTime = revision.UpdatedDateTime = now;
            revision.AssignedToAssignmentId = revision.ItemOwnerAssignment?.Id ?? Api.User(context);
            revision.AssignedToAssignment = Assignment(api, revision.AssignedToAssignmentId);
            api.Store.Submittals.Save(revision);
            Comment(api, context, CommentEntityType.Submittal, revision.Id, enterpriseId, businessUnitId, projectId, sent.Comment, sent.CommentHTML);
            api.Log(context, WorkItemEntityType.Submittal, revision.Id, enterpriseId, $"Revision {revision.Revision} created");
            return api.Ok(ExpandSubmittal(api, context, revision));
        }

        #endregion
    }
}
