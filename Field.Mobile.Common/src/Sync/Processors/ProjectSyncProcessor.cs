/*
 * Moves projects between the server and the local repositories in both directions. Pull downloads
 * the project list for each locally stored enterprise and merges companies, projects, addresses
 * and phone numbers. PullItem refreshes a single project by running its core data, settings,
 * contacts, drawing disciplines, spec sections, equipment and metrics pulls one after another.
 * Push takes a push lock, posts dirty projects in batches per enterprise, and stores each
 * per-project reply either as a sent record or as team errors. Results are reported to listeners
 * through ProjectSyncSuccessfulEvent, DrawingSyncSuccessfulEvent and PostProjectEvent on the
 * EventAggregator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;
using Field.Models.Drawings;
using Plugin.Settings.Abstractions;
using Prism.Events;
using Unity;
using DralaRix.Telemetry;

namespace Field.Mobile.Common.Sync.Processors
{
    /// <summary>
    /// The [Dependency] properties are filled by Unity property injection, so they stay null unless
    /// the instance is resolved or built up through the container.
    /// </summary>
    public class ProjectSyncProcessor : BaseSyncProcessor<IProjectRepository, Project>, IProjectSyncProcessor
    {
        [Dependency]
        public IProjectRepository ProjectRepository { get; set; }

        [Dependency]
        public ITeamErrorRepository TeamErrorRepository { get; set; }

        [Dependency]
        public ICompanyRepository CompanyRepository { get; set; }

        [Dependency]
        public IEnterpriseRepository EnterpriseRepository { get; set; }

        [Dependency]
        public IDocumentTypeRepository DocumentTypeRepository { get; set; }

        [Dependency]
        public IDrawingDisciplineRepository DrawingDisciplineRepository { get; set; }

        [Dependency]
        public IProjectAddressRepository ProjectAddressRepository { get; set; }

        [Dependency]
        public IProjectPhoneNumberRepository ProjectPhoneNumberRepository { get; set; }

        [Dependency]
        public IContactPhoneNumberRepository ContactPhoneNumberRepository { get; set; }

        [Dependency]
        public IProjectSettingsRepository ProjectSettingsRepository { get; set; }

        [Dependency]
        public IEquipmentSyncProcessor EquipmentSyncProcessor { get; set; }

        [Dependency]
        public IProjectEntityMetricsSyncProcessor MetricsSyncProcessor { get; set; }

        [Dependency]
        public IContactSyncProcessor ContactSyncProcessor { get; set; }

        [Dependency]
        public ISpecSectionSyncProcessor SpecSectionSyncProcessor { get; set; }

        /// <summary>
        /// Issues one request per enterprise and keeps each expanded result, so every merge below
        /// runs once over the combined data of all enterprises.
        /// </summary>
        public override async Task Pull(bool userRequested, object parameter, CancellationToken token)
        {
            var enterprises = await EnterpriseRepository.ReadAll(token).ConfigureAwait(false);

            var expandedProjectDtos = new List<ExpandedProjectDto>();
            foreach (var enterprise in enterprises)
            {
                string requestUri = GetRequestUri(enterprise.Id);
                var response = await TryFetchRemoteEntities<ExpandedProjectDto>(requestUri, "projects", AppSettingService.SyncDelay.ProjectSyncDelaySeconds, token, userRequested)
                    .ConfigureAwait(false);

                ExpandedProjectDto result = response.Result;

                // A null result from any enterprise ends the whole pull. Results already collected
                // from earlier enterprises are then dropped unmerged, and no success event is
                // published.
                if (result == null)
                {
                    Logger.Log("Not merging results from Projects fetch since no items were returned");
                    return;
                }

                expandedProjectDtos.Add(result);

            }

            // Companies are written first, then projects, then their addresses and phone numbers.
            await CompanyRepository.UpsertCompanyDtos(expandedProjectDtos.SelectMany(r => r.CompanyDtos).ToList(), token).ConfigureAwait(false);

            await ProjectRepository.MergeProjectDtos(expandedProjectDtos.SelectMany(r => r.ProjectDtos).ToList(), token).ConfigureAwait(false);

            // Projects whose Addresses list is null are filtered out so that SelectMany never
            // enumerates a null collection; the phone-number merge below does the same.
            await ProjectAddressRepository.UpsertProjectAddressDtos(expandedProjectDtos.SelectMany(r => r.ProjectDtos.Where(a => a.Addresses != null).SelectMany(a => a.Addresses)).ToList(), token).ConfigureAwait(false);

            await ProjectPhoneNumberRepository.UpsertProjectPhoneNumberDtos(expandedProjectDtos.SelectMany(r => r.ProjectDtos.Where(a => a.PhoneNumbers != null).SelectMany(a => a.PhoneNumbers)).ToList(), token).ConfigureAwait(false);

            // ProjectSyncKey.None marks a list-level pull. PullItem publishes CoreData, Settings
            // and Full instead.
            EventAggregator.GetEvent<ProjectSyncSuccessfulEvent>().Publish(ProjectSyncKey.None);
        }

        protected override string GetRequestUri(object identifier)
        {
            // The identifier is unboxed to int, so it must be a boxed int enterprise id. Any other
            // type throws InvalidCastException.
            return RequestUriBuilder.BuildEndpoint((int)identifier, "projects");
        }

        /// <summary>
        /// When the lock is already held, nothing is sent and NotAttempted is returned. Exceptions
        /// that escape StartPushAsync are logged and returned as a Failed result rather than
        /// rethrown.
        /// </summary>
        public async Task<PushResult> Push(CancellationToken token)
        {
            var pushLockObtained = TryGetPushLock();

            if (pushLockObtained)
            {
                try
                {
                    return await StartPushAsync(token);
                }
                catch (Exception e)
                {
                    LogException(e);
                    return FinishPush(PushResultType.Failed, e.Message);
                }
            }

            return FinishPush(PushResultType.NotAttempted, "[PROJECT.PUSH] Push already running. Ignoring new push request.");
        }

        private async Task<PushResult> StartPushAsync(CancellationToken token)
        {
            Logger.Log("[PROJECT.PUSH] Push starting...");

            // Dirty records are checked before connectivity, so with nothing to send the push ends
            // as NotAttempted without a connection check.
            var dirtyProjects = await ProjectRepository.GetAllRecordsPendingSend(token).ConfigureAwait(false);

            if (!dirtyProjects.Any())
            {
                return FinishPush(PushResultType.NotAttempted, "[PROJECT.PUSH] No dirty records to push");
            }

            // The connectivity check is given CancellationToken.None, so the caller's token does
            // not cancel it.
            bool isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);
            if (!isOnline)
            {
                return FinishPush(PushResultType.NotAttempted, "[PROJECT.PUSH] Offline. Push aborted.");
            }

            try
            {
                await UpdateProjectAsync(dirtyProjects, token);

                return FinishPush(PushResultType.Succeeded, "[PROJECT.PUSH] Push Complete!");
            }
            catch (OperationCanceledException e)
            {
                EventAggregator.GetEvent<PostProjectEvent>().Publish(new ProjectPostStateChanged(false, true,null));
                return FinishPush(PushResultType.Failed, e.Message);
            }
            catch (Exception e)
            {
                LogException(e);

                EventAggregator.GetEvent<PostProjectEvent>().Publish(new ProjectPostStateChanged(false, true,null));

                return FinishPush(PushResultType.Failed, e.Message);
            }
        }

        /// <summary>
        /// Groups the dirty projects by EnterpriseId in ascending key order and sends one POST per
        /// group. For example, projects in enterprises 7, 3 and 7 produce two requests: first
        /// enterprise 3 with one project, then enterprise 7 with two.
        /// </summary>
        private async Task UpdateProjectAsync(List<Project> projects, CancellationToken token)
        {
            var projectLists = projects
                .GroupBy(s => s.EnterpriseId)
                .OrderBy(g => g.Key)
                .Select(g => g.ToList())
                .ToList();

            foreach (var projectList in projectLists)
            {
                // Every project in a group shares the same EnterpriseId, so the first one's id is
                // enough to build the endpoint.
                string summaryUri = RequestUriBuilder.BuildEndpoint(projectList[0].EnterpriseId, "projects");

                var projectDtos = new List<ProjectDto>();
                foreach (var project in projectList)
                {
                    var projectDto = Project.MapToDto(project);
                    projectDtos.Add(projectDto);
                }

                var results = await RestService.Post<List<ProjectDto>, List<MobileResponse<ProjectDto>>>(summaryUri, projectDtos, token).ConfigureAwait(false);

                foreach (var result in results)
                {
                    // Each server reply is matched back to a local project by Id, and the search
                    // covers all dirty projects, not only the current group.
                    var changedProject = projects.Where(x => x.Id == result.Result.Id).ToList()[0];

                    await ProjectStateChangeResult(result, changedProject, "Update Project", token).ConfigureAwait(false);
                }
            }
        }

        private async Task ProjectStateChangeResult(MobileResponse<ProjectDto> result, Project changedProject, string action, CancellationToken token)
        {
            // A reply without HasError counts as a success and is written back locally. Otherwise
            // its team errors are recorded.
            if (!result.HasError)
            {
                await ProcessPushSuccess(result.Result, token);
            }
            else
            {
                await ProcessPushError(result, action, token);
            }
        }

        /// <summary>
        /// Combines records still waiting to be sent with records whose send failed, pending ones
        /// first, so the caller can show both.
        /// </summary>
        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            var pendingProjects = await Repository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
            var erroredProjects = await Repository.GetAllRecordsWithSendError(token).ConfigureAwait(false);

            var syncingProjects = pendingProjects.Select(CreateSyncingEntityFromProject).ToList();
            syncingProjects.AddRange(erroredProjects.Select(CreateSyncingEntityFromProject));
            return syncingProjects;
        }

        private SyncingEntity CreateSyncingEntityFromProject(Project project)
        {
            // Projects carry no parent work item, so the parent fields use the fixed "-1000", null
            // and WorkItemEntityType.Default.
            return new SyncingEntity(project, project.Id, project.ProjectDescription, SyncableEntityType.Project, "-1000", null, WorkItemEntityType.Default, project.EnterpriseId);
        }

        /// <summary>
        /// Each step is awaited before the next starts. A step that returns early on a null result
        /// does not stop the later steps, but an exception stops the rest and skips the Full event.
        /// </summary>
        public async Task PullItem(ProjectIdentifier projectIdentifier, bool userRequested, CancellationToken token)
        {
            await PullProject(projectIdentifier, userRequested, token).ConfigureAwait(false);

            await PullProjectSettings(projectIdentifier, userRequested, token).ConfigureAwait(false);

            await ContactSyncProcessor.PullItem(projectIdentifier, userRequested, token).ConfigureAwait(false);

            await PullProjectDrawingDisciplines(projectIdentifier, userRequested, token).ConfigureAwait(false);

            await SpecSectionSyncProcessor.Pull(userRequested, projectIdentifier, token).ConfigureAwait(false);

            await EquipmentSyncProcessor.Pull(userRequested, projectIdentifier, token).ConfigureAwait(false);

            await MetricsSyncProcessor.Pull(userRequested, projectIdentifier, token).ConfigureAwait(false);

            EventAggregator.GetEvent<ProjectSyncSuccessfulEvent>().Publish(ProjectSyncKey.Full);
        }

        /// <summary>
        /// Fetches a single project, maps it to the local model and upserts it along with its
        /// addresses and phone numbers.
        /// </summary>
        private async Task PullProject(ProjectIdentifier identifier, bool userRequested, CancellationToken token)
        {
            string requestUri = RequestUriBuilder.BuildEndpoint(identifier);

            var response = await TryFetchRemoteEntities<ProjectDto>(requestUri, "projects", AppSettingService.SyncDelay.ProjectSyncDelaySeconds, token, userRequested)
                .ConfigureAwait(false);

            var result = response.Result;

            // A null result is logged, and the project, its addresses and phone numbers are left
            // untouched. CoreData is not published in that case.
            if (result == null)
            {
                Logger.Log($"Not merging results from project {identifier.ProjectId} fetch since exception was thrown");
                return;
            }

            var recentProject = await ProjectRepository.GetRecentProjects(token).ConfigureAwait(false);
            var project = Project.MapFromDto(result);

            // A project returned by this fetch is treated as accessible to the current user.
            project.CurrentUserHasAccess = true;

            // IsRecentProject is set to 1 only when the fetched project equals the stored recent
            // project, as judged by Project.Equals. Otherwise it keeps whatever value the mapping
            // produced.
            if (recentProject != null && project.Equals(recentProject))
                project.IsRecentProject = 1;

            await ProjectRepository.Upsert(project, token).ConfigureAwait(false);

            // Unlike Pull, the address and phone number lists are passed on without a null check.
            await ProjectAddressRepository.UpsertProjectAddressDtos(result.Addresses, token).ConfigureAwait(false);

            await ProjectPhoneNumberRepository.UpsertProjectPhoneNumberDtos(result.PhoneNumbers, token).ConfigureAwait(false);

            EventAggregator.GetEvent<ProjectSyncSuccessfulEvent>().Publish(ProjectSyncKey.CoreData);
        }

        private async Task PullProjectSettings(ProjectIdentifier identifier, bool userRequested, CancellationToken token)
        {
            string requestUri = RequestUriBuilder.BuildEndpoint(identifier, "projectsettings");

            var response = await TryFetchRemoteEntities<List<ProjectSettingsDto>>(requestUri, "projectsettings", AppSettingService.SyncDelay.ProjectSettingsSyncDelaySeconds, token, userRequested)
                .ConfigureAwait(false);

            var result = response.Result;

            if (result == null)
            {
                Logger.Log("Not merging results from project settings fetch since exception was thrown");
                return;
            }

            // Every returned settings DTO is mapped and written in one UpsertAll call. An empty
            // list therefore leads to an UpsertAll call with no items.
            await ProjectSettingsRepository.UpsertAll(result.Select(ProjectSettings.MapFromDto).ToList(), token).ConfigureAwait(false);

            EventAggregator.GetEvent<ProjectSyncSuccessfulEvent>().Publish(ProjectSyncKey.Settings);
        }

        private async Task PullProjectDrawingDisciplines(ProjectIdentifier projectIdentifier, bool userRequested, CancellationToken token)
        {
            string requestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, "drawingDisciplines");
            // The timer covers only the API request, because it is logged before the null check
            // and before any repository work.
            var apiTimer = Logger.LogTimer($"[{nameof(ProjectSyncProcessor)} : Pull Disciplines] - [API : {projectIdentifier}]");

            var drawingDiscplineResponse =
                await TryFetchRemoteEntities<List<DrawingDisciplineDto>>(requestUri, "drawingDisciplines", AppSettingService.SyncDelay.DrawingSyncDelaySeconds, token, userRequested);

            List<DrawingDisciplineDto> drawingDiscplineResult = drawingDiscplineResponse.Result;

            // LogTimer's result may be null, so the call is null-conditional.
            apiTimer?.Log();

            if (drawingDiscplineResult == null)
            {
                Logger.Log("Not merging results from drawings fetch since exception was thrown");
                return;
            }

            var drawingDisciplines = drawingDiscplineResult.Select(x => DrawingDiscipline.MapFromDto(x)).ToList();
            // A non-empty reply is upserted. An empty reply deletes every stored discipline for
            // this project, which keeps the local set in step with a server that has none.
            if (drawingDisciplines.Any())
            {
                await DrawingDisciplineRepository.UpsertAll(drawingDisciplines, token).ConfigureAwait(false);
            }
            else
            {
                await DrawingDisciplineRepository.DeleteDisciplinesByProjectId(projectIdentifier.ProjectId, token).ConfigureAwait(false);
            }
            EventAggregator.GetEvent<DrawingSyncSuccessfulEvent>().Publish(DrawingSyncKey.Disciplines);
        }

        /// <summary>
        /// Marks a project as sent. The server's copy replaces the local record through
        /// UpdateFromServer, and any team errors stored for its ClientId are cleared.
        /// </summary>
        private async Task ProcessPushSuccess(ProjectDto projectResult, CancellationToken token)
        {
            Logger.Log($"[PROJECT.PUSH] Updating {projectResult} as sent");

            var sentProject = Project.MapFromDto(projectResult);
            var localProject = await ProjectRepository.Read(sentProject.Id, token).ConfigureAwait(false);
            // CurrentUserHasAccess is set to true on the server copy when the local record already
            // had it. Otherwise it keeps the value produced by the mapping.
            if (localProject != null && localProject.CurrentUserHasAccess)
            {
                sentProject.CurrentUserHasAccess = true;
            }
            await ProjectRepository.UpdateFromServer(sentProject, token).ConfigureAwait(false);
            await TeamErrorRepository.DeleteItemTeamErrors(sentProject.ClientId, token).ConfigureAwait(false);
            // The identifier is built from the server reply so that listeners learn which project
            // posted successfully.
            ProjectIdentifier identifier = new ProjectIdentifier(projectResult.EnterpriseId, projectResult.BusinessUnitId, projectResult.Id);
            EventAggregator.GetEvent<PostProjectEvent>().Publish(new ProjectPostStateChanged(false, false, identifier));
        }

        private async Task ProcessPushError<T>(MobileResponse<T> result, string action, CancellationToken token)
        {
            Logger.Log("[PROJECT.PUSH] Errors from " + action);
            // Only the first error's ClientId is marked as failed to send, while every error in
            // the reply is stored. With no errors, no record is marked, but telemetry is still
            // tracked and the failed post state is still published.
            var errors = result.TeamErrors.Select(TeamError.MapFromDto).ToList();

            if (errors.Any())
            {
                var relatedId = errors.First().ClientId;

                await ProjectRepository.UpdateFailedToSend(relatedId, token).ConfigureAwait(false);
                await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);
            }
            Telemetry.TrackEvent("Common", "ProjectSyncProcessor", "PushError");
            EventAggregator.GetEvent<PostProjectEvent>().Publish(new ProjectPostStateChanged(false, true, null));
        }

        /// <summary>
        /// Reports whether any project is still waiting to be sent, using the same repository query
        /// that StartPushAsync uses.
        /// </summary>
        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            var pendingProjects = await ProjectRepository.GetAllRecordsPendingSend(token);
            return pendingProjects.Any();
        }
    }
}
