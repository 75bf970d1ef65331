// Stands in for the field API's enterprise and project endpoints: the post-login bootstrap
// (enterprises, detailedEnterprises, the enterprise lists, banner messages, work items, profile),
// project search and opening a project.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Field.DTOs;
using Field.DTOs.Contacts;
using Field.DTOs.Enums;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace FieldServer
{
    public static class EnterpriseEndpoints
    {
        public static void Map(RouteGroupBuilder root, RouteGroupBuilder project, Api api)
        {
            var store = api.Store;

            // The app replaces its enterprises and their projects with these lists, so they are
            // always whole.
            root.MapGet("/enterprises", () => api.Read(() => store.Enterprises.Live.ToList()));
            root.MapGet("/detailedEnterprises", () => api.Read(() => new ExpandedEnterpriseDto
            {
                EnterpriseDtos = store.Enterprises.Live.ToList(),
                ExpandedProjectDtos = store.Enterprises.Live.Select(enterprise => Projects(api, enterprise.Id)).ToList()
            }));

            var enterprise = root.MapGroup("/enterprises/{ent:int}");
            enterprise.MapGet("/contacts", (HttpContext c, int ent) => api.Read(() => store.Contacts.Since(Api.LastSync(c), x => true)));
            enterprise.MapGet("/organizations", (HttpContext c, int ent) => api.Read(() => store.Organizations.Since(Api.LastSync(c), x => true)));
            enterprise.MapGet("/documentTypes", (HttpContext c, int ent) => api.Read(() => store.DocumentTypes.Since(Api.LastSync(c), x => x.EnterpriseId == ent)));
            enterprise.MapGet("/statusCodes", (HttpContext c, int ent) => api.Read(() => store.StatusCodes.Since(Api.LastSync(c), x => x.EnterpriseId == ent)));
            enterprise.MapGet("/customresourcestrings", (HttpContext c, int ent) => api.Read(() => store.CustomResourceStrings.Since(Api.LastSync(c), x => x.EnterpriseId == ent)));
            enterprise.MapGet("/equipment", (HttpContext c, int ent) => api.Read(() => store.Equipment.Since(Api.LastSync(c), x => x.EnterpriseId == ent)));
            enterprise.MapGet("/companies", (HttpContext c, int ent) => api.Read(() =>
            {
                var ids = store.Projects.Where(x => x.EnterpriseId == ent).Select(x => x.CompanyId).ToList();
                return store.Companies.Since(Api.LastSync(c), x => ids.Contains(x.Id));
            }));
            enterprise.MapGet("/projects", (int ent) => api.Read(() => store.Enterprises.Find(ent) == null ? null : Projects(api, ent)));
            enterprise.MapPost("/projects", async (HttpContext c, int ent) =>
            {
                var sent = await Api.Body<List<ProjectDto>>(c) ?? new List<ProjectDto>();
                return api.Write(() => Api.Json(sent.Select(dto => UpdateProject(api, c, ent, dto)).ToList()));
            });
            enterprise.MapGet("/businessUnits/{bu:long}/ProjectSearch", (HttpContext c, int ent, long bu) => api.Read(() => Search(api, c, ent, bu)));

            root.MapGet("/bannerMessages", (HttpContext c) => api.Read(() => store.BannerMessages.Since(Api.LastSync(c), x => x.Active)));
            // The app replaces all its work items with this list, so it is always whole.
            root.MapGet("/workitems", (HttpContext c) => api.Read(() => WorkItems(api, Api.User(c))));
            root.MapGet("/workitems/DailyLog/any", (HttpContext c) => api.Read<bool?>(() =>
            {
                var from = DateTime.TryParse(c.Request.Query["fromdate"], out var date) ? date : DateTime.MinValue;
                var user = Api.User(c);
                return store.DailyLogs.Where(x => x.ResponsibleAssignmentId == user && x.AssignedDate >= from && IsOpenDailyLog(x)).Any();
            }));
            root.MapGet("/profile/{id:guid}", (Guid id) => api.Read(() => store.Profiles.Find(id)));
            root.MapPut("/profile/{id:guid}", async (HttpContext c, Guid id) =>
            {
                var sent = await Api.Body<UserProfileDto>(c);
                return api.Write(() =>
                {
                    if (id != Api.User(c))
                        return Api.Json(api.Error<UserProfileDto>(HttpStatusCode.Forbidden, "Only the signed-in user's profile can be changed"), StatusCodes.Status403Forbidden);
                    if (sent == null)
                        return api.BadRequest<UserProfileDto>("No profile sent");
                    sent.GlobalUserId = id;
                    sent.OrganizationName = store.Organizations.Find(sent.OrganizationId)?.OrganizationName ?? sent.OrganizationName;
                    return api.Ok(store.Profiles.Save(sent));
                });
            });
            root.MapGet("/organizations/{org:int}/contacts", (HttpContext c, int org) => api.Read(() => store.Contacts.Since(Api.LastSync(c), x => x.OrganizationId == org)));

            project.MapGet("", (int ent, int proj) => api.Read(() => api.Project(ent, proj)));
            project.MapGet("/projectsettings", (HttpContext c, int ent, int proj) => api.Read(() => store.ProjectSettings.Since(Api.LastSync(c), x => x.ProjectId == proj)));
            project.MapGet("/specSections", (HttpContext c, int ent, int proj) => api.Read(() => store.SpecSections.Since(Api.LastSync(c), x => x.ProjectId == proj)));
            project.MapGet("/metrics", (HttpContext c, int ent, int proj) => api.Read(() => Metrics(api, Api.User(c), ent, proj)));
            project.MapGet("/contacts", (HttpContext c, int ent, int proj) => api.Read(() =>
            {
                var since = Api.LastSync(c);
                var projectContacts = store.ProjectContacts.Since(since, x => x.ProjectId == proj);
                var ids = projectContacts.Select(x => x.GlobalId).ToList();
                var contacts = store.Contacts.Where(x => ids.Contains(x.GlobalId)).ToList();
                var organizations = contacts.Select(x => x.OrganizationId).ToList();
                return new ExpandedProjectContactDto
                {
                    ProjectContactDtos = projectContacts,
                    ContactDtos = contacts,
                    OrganizationDtos = store.Organizations.Where(x => organizations.Contains(x.Id)).ToList(),
                    DistributionGroupDtos = store.DistributionGroups.Since(since, x => x.ProjectId == proj)
                };
            }));
            project.MapPost("/contacts", async (HttpContext c, int ent, int proj) =>
            {
                var sent = await Api.Body<CreateProjectContactDto>(c);
                return api.Write(() =>
                {
                    var contactId = sent?.ContactId != Guid.Empty ? sent?.ContactId : sent?.Contact?.GlobalId;
                    var contact = contactId == null ? null : store.Contacts.Find(contactId.Value);
                    if (api.Project(ent, proj) == null || contact == null)
                        return api.NotFound<ProjectContactExpandedDto>();
                    var projectContact = store.ProjectContacts.Save(new ProjectContactExpandedDto
                    {
                        Id = store.NextId(),
                        GlobalId = contact.GlobalId,
                        ContactId = contact.GlobalId,
                        OrganizationId = contact.OrganizationId,
                        ProjectId = proj,
                        EnterpriseId = ent,
                        RoleId = sent.RoleId,
                        CreatedByContactId = Api.User(c),
                        CreatedDateTime = DateTimeOffset.UtcNow,
                        Contact = contact
                    });
                    return api.Ok(projectContact);
                });
            });
        }

        static ExpandedProjectDto Projects(Api api, int enterpriseId)
        {
            var projects = api.Store.Projects.Where(x => x.EnterpriseId == enterpriseId).ToList();
            var companies = projects.Select(x => x.CompanyId).ToList();
            return new ExpandedProjectDto
            {
                ProjectDtos = projects,
                CompanyDtos = api.Store.Companies.Where(x => companies.Contains(x.Id)).ToList()
            };
        }

        /// <summary>
        /// The app sends its projects back to change the user's favourites.
        /// </summary>
        static MobileResponse<ProjectDto> UpdateProject(Api api, HttpContext context, int enterpriseId, ProjectDto sent)
        {
            var project = api.Store.Projects.Find(sent.Id);
            if (project == null || project.EnterpriseId != enterpriseId)
                return api.Error(HttpStatusCode.NotFound, "Not Found", sent.ClientId, sent);
            project.IsProjectFavorite = sent.IsProjectFavorite;
            project.ProjectFavoriteId = sent.IsProjectFavorite == true ? project.ProjectFavoriteId ?? (int)api.Store.NextId() : (int?)null;
            project.UpdatedByContactId = Api.User(context);
            project.UpdatedDateTime = DateTimeOffset.UtcNow;
            return api.Answer(api.Store.Projects.Save(project));
        }

        /// <summary>
        /// Before the user has chosen a project the app searches under enterprise and business
        /// unit 0: then every project that the user may open.
        /// </summary>
        static List<ProjectSearchDto> Search(Api api, HttpContext context, int enterpriseId, long businessUnitId)
        {
            var page = Math.Max(1, Api.QueryInt(context, "page", 1));
            var pageSize = Math.Max(1, Api.QueryInt(context, "pageSize", 50));
            string text = context.Request.Query["searchText"];
            return api.Store.Projects
                .Where(x => (enterpriseId == 0 || x.EnterpriseId == enterpriseId) && (businessUnitId == 0 || x.BusinessUnitId == businessUnitId) && x.HasAccess && !x.IsArchived)
                .Where(x => string.IsNullOrWhiteSpace(text)
                            || (x.ProjectCode ?? string.Empty).Contains(text, StringComparison.OrdinalIgnoreCase)
                            || (x.ProjectDescription ?? string.Empty).Contains(text, StringComparison.OrdinalIgnoreCase))
                .OrderBy(x => x.ProjectDescription)
                .Skip((page - 1) * pageSize)
                .Take(pageSize)
                .Select(x => new ProjectSearchDto
                {
                    ProjectId = x.Id,
                    EnterpriseId = x.EnterpriseId,
                    BusinessUnitId = x.BusinessUnitId,
                    CompanyId = x.CompanyId,
                    CompanyDescription = api.Store.Companies.Find(x.CompanyId)?.CompanyDescription,
                    ProjectCode = x.ProjectCode,
                    ProjectDescription = x.ProjectDescription,
                    ActionAuthorization = x.ActionAuthorization,
                    IsProjectFavorite = x.IsProjectFavorite,
                    ProjectFavoriteId = x.ProjectFavoriteId
                })
                .ToList();
        }

        public static bool IsOpenDailyLog(DailyLogDto dailyLog) => dailyLog.State == 0 || dailyLog.State == 1;

        /// <summary>
        /// The open items that wait on the user: RFIs, issues and submittals assigned to them, and
        /// daily logs they are responsible for.
        /// </summary>
        static List<WorkItemDto> WorkItems(Api api, Guid user)
        {
            var store = api.Store;
            var items = new List<WorkItemDto>();
            void Add(WorkItemEntityType type, long id, int projectId, string status, DateTimeOffset? due, DateTimeOffset created, string number, string title)
            {
                var project = store.Projects.Find(projectId);
                if (project == null)
                    return;
                var workItemId = (long)type * 1000000000L + id;
                items.Add(new WorkItemDto
                {
                    Id = workItemId,
                    UserId = user,
                    EntityId = id.ToString(),
                    EntityTypeId = (int)type,
                    EnterpriseId = project.EnterpriseId,
                    ProjectId = project.Id,
                    CompanyId = project.CompanyId,
                    BusinessUnitId = project.BusinessUnitId,
                    WorkflowStatus = status,
                    DueDate = due,
                    CreatedDate = created,
                    ProjectCode = project.ProjectCode,
                    ProjectDescription = project.ProjectDescription,
                    Properties = new[]
                    {
                        new WorkItemPropertiesDto { Id = workItemId * 10 + 1, WorkItemId = workItemId, Name = "Number", Value = number },
                        new WorkItemPropertiesDto { Id = workItemId * 10 + 2, WorkItemId = workItemId, Name = "Title", Value = title },
                        // The to-do list shows an issue by its "Path".
                        new WorkItemPropertiesDto { Id = workItemId * 10 + 3, WorkItemId = workItemId, Name = "Path", Value = title }
                    }
                });
            }

            foreach (var rfi in store.Rfis.Where(x => x.IsCurrentRevision && x.AssignedToAssignmentId == user && x.State != 0 && x.State < 5))
                Add(WorkItemEntityType.Rfi, rfi.Id, rfi.ProjectId, rfi.State.ToString(), rfi.DueByDate, rfi.CreatedDateTime, rfi.Number, rfi.Subject);
            foreach (var issue in store.Issues.Where(x => x.IsCurrentRevision && (x.AssignedToAssignmentId == user || x.ResponsibleAssignmentId == user) && x.State != 0 && x.State < 5))
                Add(WorkItemEntityType.Issue, issue.Id, issue.ProjectId, issue.State.ToString(), issue.DueByDate, issue.CreatedDateTime, issue.Number, issue.Title);
            foreach (var submittal in store.Submittals.Where(x => x.IsCurrentRevision && x.AssignedToAssignmentId == user && x.State != 0 && x.State != 6))
                Add(WorkItemEntityType.Submittal, submittal.Id, submittal.ProjectId, submittal.State.ToString(), submittal.AssigneeDueDate, submittal.CreatedDateTime, submittal.Number, submittal.Title);
            foreach (var dailyLog in store.DailyLogs.Where(x => x.ResponsibleAssignmentId == user && IsOpenDailyLog(x)))
                Add(WorkItemEntityType.DailyLog, dailyLog.Id, dailyLog.ProjectId, dailyLog.State.ToString(), null, dailyLog.CreatedDateTime ?? dailyLog.UpdatedDateTime, dailyLog.AssignedDate.ToString("yyyy-MM-dd"), dailyLog.Title);
            return items;
        }

        // The names of the states as the app's lists read them back from a breakdown's label
        // (its WorkflowState, IssueState, SubmittalState and DailyLogState), by state number.
        static readonly string[] RfiStates = { "Draft", "Sent", "Forwarded", "Answered", "Responded", "Answer Marked", "Closed" };
        static readonly string[] IssueStates = { "Draft", "Opened", "Forwarded", "Assigned", "Responded", "Completed", "Closed" };
        static readonly string[] SubmittalStates = { "Draft", "Issued", "Submitted", "In Review", "Rejected", "Approved", "Closed", "Reissued" };
        static readonly string[] DailyLogStates = { "Created", "Opened", "Submitted", "Approved", "Has No Work" };

        static string StateLabel(string[] states, int state) => state >= 0 && state < states.Length ? states[state] : state.ToString();

        /// <summary>
        /// The impacts an RFI or issue is marked with, named as the app's ImpactType.
        /// </summary>
        static string[] Impacts(bool cost, bool drawing, bool schedule) =>
            new[] { cost ? "Cost" : null, drawing ? "Drawing" : null, schedule ? "Schedule" : null }.Where(x => x != null).ToArray();

        /// <summary>
        /// Counts of the project's open RFIs, issues, submittals and daily logs: all of them, and those in the
        /// user's court; overdue and coming due within a week; and the same counts by state and by the
        /// organization of the one the item waits on, with the number of items by impact.
        /// </summary>
        static List<ProjectMetricsDto> Metrics(Api api, Guid user, int enterpriseId, int projectId)
        {
            var project = api.Project(enterpriseId, projectId);
            if (project == null)
                return null;
            var now = DateTimeOffset.UtcNow;
            var store = api.Store;
            string Organization(Guid? assignee)
            {
                var contact = assignee.HasValue ? store.Contacts.Find(assignee.Value) : null;
                return contact == null ? null : store.Organizations.Find(contact.OrganizationId)?.OrganizationName;
            }
            ProjectEntitySubMetricDto Sub(string label, List<(bool Mine, DateTimeOffset? Due, string State, Guid? Assignee, string[] Impacts)> list)
            {
                var mine = list.Where(x => x.Mine).ToList();
                return new ProjectEntitySubMetricDto
                {
                    Label = label,
                    NumProjectWideTotal = list.Count,
                    NumProjectWideOverdue = list.Count(x => x.Due < now),
                    NumProjectWideComingDue = list.Count(x => x.Due >= now && x.Due < now.AddDays(7)),
                    NumInCourtTotal = mine.Count,
                    NumInCourtOverdue = mine.Count(x => x.Due < now),
                    NumInCourtComingDue = mine.Count(x => x.Due >= now && x.Due < now.AddDays(7))
                };
            }
            ProjectEntityMetricsDto Count(WorkItemEntityType type, IEnumerable<(bool Mine, DateTimeOffset? Due, string State, Guid? Assignee, string[] Impacts)> open)
            {
                var list = open.ToList();
                var all = Sub(null, list);
                return new ProjectEntityMetricsDto
                {
                    EntityTypeId = type,
                    ProjectId = project.Id,
                    ProjectCode = project.ProjectCode,
                    ProjectDescription = project.ProjectDescription,
                    NumProjectWideTotal = all.NumProjectWideTotal,
                    NumProjectWideOverdue = all.NumProjectWideOverdue,
                    NumProjectWideComingDue = all.NumProjectWideComingDue,
                    NumInCourtTotal = all.NumInCourtTotal,
                    NumInCourtOverdue = all.NumInCourtOverdue,
                    NumInCourtComingDue = all.NumInCourtComingDue,
                    NumByState = list.GroupBy(x => x.State).Select(x => Sub(x.Key, x.ToList())).ToList(),
                    NumByOrganization = list.GroupBy(x => Organization(x.Assignee)).Where(x => x.Key != null).Select(x => Sub(x.Key, x.ToList())).ToList(),
                    NumByImpact = list.SelectMany(x => x.Impacts).GroupBy(x => x).Select(x => new ProjectEntitySubMetricDto { Label = x.Key, NumInImpactTotal = x.Count() }).ToList()
                };
            }

            return new List<ProjectMetricsDto>
            {
                new ProjectMetricsDto
                {
                    ProjectId = project.Id,
                    ProjectDescription = project.ProjectDescription,
                    EnterpriseId = project.EnterpriseId,
                    BusinessUnitId = project.BusinessUnitId,
                    CompanyDescription = store.Companies.Find(project.CompanyId)?.CompanyDescription,
                    ActionAuthorization = project.ActionAuthorization,
                    Metrics = new List<ProjectEntityMetricsDto>
                    {
                        Count(WorkItemEntityType.Rfi, store.Rfis.Where(x => x.ProjectId == projectId && x.IsCurrentRevision && x.State != 0 && x.State < 5)
                            .Select(x => (x.AssignedToAssignmentId == user, x.DueByDate, StateLabel(RfiStates, x.State), x.AssignedToAssignmentId, Impacts(x.IsCostImpact, x.IsDrawingImpact, x.IsScheduleImpact)))),
                        Count(WorkItemEntityType.Issue, store.Issues.Where(x => x.ProjectId == projectId && x.IsCurrentRevision && x.State != 0 && x.State < 5)
                            .Select(x => (x.AssignedToAssignmentId == user || x.ResponsibleAssignmentId == user, x.DueByDate, StateLabel(IssueStates, x.State), x.AssignedToAssignmentId ?? x.ResponsibleAssignmentId, Impacts(x.IsCostImpact, x.IsDrawingImpact, x.IsScheduleImpact)))),
                        Count(WorkItemEntityType.Submittal, store.Submittals.Where(x => x.ProjectId == projectId && x.IsCurrentRevision && x.State != 0 && x.State != 6)
                            .Select(x => (x.AssignedToAssignmentId == user, x.AssigneeDueDate, StateLabel(SubmittalStates, x.State), x.AssignedToAssignmentId, new string[0]))),
                        Count(WorkItemEntityType.DailyLog, store.DailyLogs.Where(x => x.ProjectId == projectId && IsOpenDailyLog(x))
                            .Select(x => (x.ResponsibleAssignmentId == user, (DateTimeOffset?)null, StateLabel(DailyLogStates, x.State), x.ResponsibleAssignmentId, new string[0])))
                    }
                }
            };
        }
    }
}
