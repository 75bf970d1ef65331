/*
 * Synchronizes project packages between the local repository and the server. Pull fetches a
 * project's packages. On an unauthorized response it deletes every local package for that project.
 * Otherwise it merges the mapped remote packages into local storage and publishes a success event.
 * Push goes ahead only when it gets the push lock; it collects packages pending send, posts them
 * one batch per project, and records each server response either as an upsert with cleared errors
 * or as a failed-send mark with stored errors. GetCurrentlyPushingAndErrored pairs pending or
 * errored packages with the submittals that reference them by client id.
 */
using Field.DTOs;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Field.Mobile.SubmittalModule.Sync.Interfaces;
using Field.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using DralaRix.Telemetry;
using global::Common.Events;

namespace Field.Mobile.SubmittalModule.Sync.Processors
{
    public class PackageSyncProcessor : BaseSyncProcessor<IPackageRepository, Package>, IPackageSyncProcessor
    {
        #region Services and Repositories

        [Dependency] public IProjectRepository ProjectRepository { get; set; }
        [Dependency] public ITeamErrorRepository TeamErrorRepository { get; set; }
        [Dependency] public ISubmittalService SubmittalService { get; set; }
        [Dependency] public ISubmittalRepository SubmittalRepository { get; set; }

        #endregion

        #region IPushRecords Implementation

        /// <summary>
        /// Builds one SyncingEntity per package–submittal pair from pending and errored packages,
        /// so a package no submittal references adds nothing. For example, one pending package
        /// referenced by two submittals yields two entries: both carry the package's Id and
        /// NumberAndDescription, and each carries its own submittal's Id, ClientId and
        /// EnterpriseId.
        /// </summary>
        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            var syncingEntities = new List<SyncingEntity>();
            var pendingPackages = await Repository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
            var erroredPackages = await Repository.GetAllRecordsWithSendError(token).ConfigureAwait(false);
            pendingPackages.AddRange(erroredPackages);

            foreach (var package in pendingPackages)
            {
                // Look up submittals that could reference the package
                var submittalsWithPackage = await SubmittalRepository.GetAllRecordsWithPackageClientId(package.ClientId, token).ConfigureAwait(false);

                // A null or empty lookup result adds no entries for this package.
                if (submittalsWithPackage != null && submittalsWithPackage.Any())
                {
                    var submittalSyncEntities = submittalsWithPackage
                        .Select(submittal => new SyncingEntity(
                            package,
                            package.Id,
                            package.NumberAndDescription,
                            SyncableEntityType.Package,
                            submittal.Id,
                            submittal.ClientId,
                            DTOs.Enums.WorkItemEntityType.Submittal,
                            submittal.EnterpriseId));

                    syncingEntities.AddRange(submittalSyncEntities);
                }
            }

            return syncingEntities;
        }

        /// <summary>
        /// Only packages pending send count here; packages that have only a send error do not make
        /// this true.
        /// </summary>
        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            var packages = await Repository.GetAllRecordsPendingSend(token);
            return packages.Any();
        }

        #endregion

        #region ISyncProcessor Implementation

        /// <summary>
        /// The parameter is cast to ProjectIdentifier. The empty identifier ends the pull before
        /// any request is built or local data is touched.
        /// </summary>
        public override async Task Pull(bool userRequested, object parameter, CancellationToken token)
        {
            var identifier = (ProjectIdentifier) parameter;
            if (identifier.Equals(ProjectIdentifier.Empty))
            {
                Logger.Log("[PackageSyncProcessor.Pull]: parameter as ProjectIdentifier was empty, skipping pull...");
                return;
            }

            await PullPackages(identifier, userRequested, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Passes the packages sync delay and userRequested to the shared fetch helper. The local
        /// packages are read before the response is checked, so one list serves both the
        /// unauthorized delete and the merge.
        /// </summary>
        public async Task PullPackages(ProjectIdentifier projectIdentifier, bool userRequested, CancellationToken token)
        {
            var requestUri = GetRequestUri(projectIdentifier);
            var response = await TryFetchRemoteEntities<List<PackageDto>>(requestUri, "Packages", AppSettingService.SyncDelay.PackagesSyncDelaySeconds, token, userRequested).ConfigureAwait(false);
            var packageResult = response.Result;
            var localPackages = await Repository.GetPackagesForProject(projectIdentifier.ProjectId, token).ConfigureAwait(false);

            // An unauthorized key removes every local package for the project and skips the merge.
            if (response.Key == FailedSyncKey.UnAuthorized)
            {
                // Delete all packages since it is likely 401 access denied
                foreach (var packageToDelete in localPackages)
                {
                    await Repository.Delete(packageToDelete, token).ConfigureAwait(false);
                }
                return;
            }

            // A null result with a key other than unauthorized leaves local packages as they are,
            // with no merge and no success event.
            if (packageResult == null)
            {
                Logger.Log("Not merging results from Project Packages fetch since exception was thrown");
                return;
            }

            // Remote DTOs are mapped to local Package models so both lists handed to the merge are
            // the same type.
            var remotePackages = packageResult.Select(x => TeamMapper.Instance.Map<Package>(x)).ToList();

            await Repository.SimpleMergePerformant(localPackages, remotePackages, token).ConfigureAwait(false);
            // Published only after a successful merge, keyed with SubmittalSyncKey.Packages.
            EventAggregator.GetEvent<PackageSyncSuccessfulEvent>().Publish(SubmittalSyncKey.Packages);
        }

        #endregion

        #region IPush Implementation

        /// <summary>
        /// Called when processor should push data to server pro
        /// </summary>
        /// <returns></returns>
        public async Task<PushResult> Push(CancellationToken token)
        {
            //See if we can start pushing or not
            var pushLockObtained = TryGetPushLock();
            // If the lock is already held, this returns Incomplete at once instead of waiting or
            // queuing a second push.
            if (pushLockObtained)
            {
                // ReleasePushLockOnException wraps the whole push so the lock is tied to
                // StartPushAsync's outcome.
                return await ReleasePushLockOnException(() => StartPushAsync(token)).ConfigureAwait(false);
            }

            return FinishPush(PushResultType.Incomplete, "[PACKAGE.PUSH] Push already running. Ignoring new push request.");
        }

        private async Task<PushResult> StartPushAsync(CancellationToken token)
        {
            Logger.Log("[PACKAGE.PUSH] Push starting...");
            var dirtyPackages = await Repository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
            // With nothing pending, the push reports Incomplete, not AllSynced, and makes no
            // connection check.
            if (!dirtyPackages.Any())
            {
                return FinishPush(PushResultType.Incomplete, "[PACKAGE.PUSH] No dirty records to push");
            }

            // The connection check gets CancellationToken.None, so the push's token cannot cut it
            // short.
            var isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);
            if (!isOnline)
            {
                return FinishPush(PushResultType.Incomplete, "[PACKAGE.PUSH] Offline. Push aborted.");
            }

            // Cancellation and other exceptions both end as FinishedWithErrors carrying the
            // exception message. Only non-cancellation exceptions go to LogException.
            try
            {
                // The result holds at most one error message even when several packages fail. All
                // failures are still stored by the per-result processing.
                var newPackageError = await PushNewPackages(dirtyPackages.ToList(), token);

                if (newPackageError != null)
                {
                    return FinishPush(PushResultType.FinishedWithErrors, newPackageError);
                }

                return FinishPush(PushResultType.AllSynced, "[SUBMITTAL.PUSH] Push complete!");
            }
            catch (OperationCanceledException e)
            {
                return FinishPush(PushResultType.FinishedWithErrors, e.Message);
            }
            catch (Exception e)
            {
                this.LogException(e);
                return FinishPush(PushResultType.FinishedWithErrors, e.Message);
            }
        }

        /// <summary>
        /// Returns null when every response succeeded, otherwise the first error message seen. For
        /// example, responses [ok, error "A", error "B"] return "A", yet all three responses are
        /// still processed.
        /// </summary>
        private async Task<string> PushNewPackages(List<Package> packages, CancellationToken token)
        {
            string errorInPush = null;
            // Packages are posted in one batch per project because the endpoint is scoped to the
            // project.
            var groupedByProject = packages.GroupBy(package => package.ProjectId);

            foreach (var grouping in groupedByProject)
            {
                // The project record gives the identifier that builds this group's project-scoped
                // endpoint.
                var project = await ProjectRepository.Read(grouping.Key, token).ConfigureAwait(false);
                var identifier = new ProjectIdentifier(project);
                var submissions = grouping.Select(package => TeamMapper.Instance.Map<PackageDto>(package)).ToList();
                var responses = await RestService.Post<List<PackageDto>, List<MobileResponse<PackageDto>>>(GetRequestUri(identifier), submissions, token).ConfigureAwait(false);

                //Process each result
                foreach (var result in responses)
                {
                    // Each result is processed before the error check, so a failed result is
                    // stored even after an earlier error has been captured.
                    await ProcessPushResult(result, "Package Create", token);

                    if (errorInPush == null && result.HasError)
                    {
                        errorInPush = result.ErrorMessage;
                    }
                }
            }

            return errorInPush;
        }

        /// <summary>
        /// Routes each response by HasError: errors mark the package failed and store them, while
        /// successes overwrite the local record.
        /// </summary>
        private async Task ProcessPushResult(MobileResponse<PackageDto> result, string action, CancellationToken token)
        {
            if (result.HasError)
            {
                await ProcessPushError(result, action, token);
            }
            else
            {
                await ProcessPushSuccess(result.Result, token);
            }
        }

        /// <summary>
        /// Marks the package as failed to send and stores a single error whose ClientId and
        /// ItemClientId are both the package's client id.
        /// </summary>
        private async Task ProcessServerError(Package package, CancellationToken token)
        {
            Logger.Log($"[PACKAGE.PUSH] Server Error");

            var packageClientId = package.ClientId;

            //Mark as sent with error
            await Repository.UpdateFailedToSend(packageClientId, token).ConfigureAwait(false);
            var errors = new List<TeamError>
                {
                    new TeamError {ClientId = packageClientId, ItemClientId = packageClientId, Message = "Server Internal Error"}
                };
            await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Every error in the response is stored, but only the first error's ItemClientId is marked
        /// as failed to send. When the list is empty nothing is marked or stored, and only the
        /// telemetry event is tracked.
        /// </summary>
        private async Task ProcessPushError<T>(MobileResponse<T> result, string action, CancellationToken token)
        {
            Logger.Log($"[PACKAGE.PUSH] Errors from {action}");

            //Mark as sent with error
            var errors = result.TeamErrors.Select(TeamError.MapFromDto).ToList();

            if (errors.Any())
            {
                var relatedPackageClientId = errors.First().ItemClientId;
                await Repository.UpdateFailedToSend(relatedPackageClientId, token).ConfigureAwait(false);
                await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);
            }

            Telemetry.TrackEvent("SubmittalsModule", "PackageSyncProcessor", "PushError");
        }

        /// <summary>
        /// The server's copy replaces the local record through Upsert. Errors stored under that
        /// client id are then deleted, so the package no longer reads as errored.
        /// </summary>
        private async Task ProcessPushSuccess(PackageDto packageResult, CancellationToken token)
        {
            Logger.Log($"[PACKAGE.PUSH] Updating {packageResult} as sent");
            var sentPackage = TeamMapper.Instance.Map<Package>(packageResult);

            await Repository.Upsert(sentPackage, token).ConfigureAwait(false);
            await TeamErrorRepository.DeleteItemTeamErrors(sentPackage.ClientId, token).ConfigureAwait(false);
        }

        #endregion

        #region ISyncProcessor

        /// <summary>
        /// The endpoint is built from the project identifier with the "packages" segment, and Pull
        /// and Push both use it.
        /// </summary>
        protected override string GetRequestUri(object identifier)
        {
            return RequestUriBuilder.BuildEndpoint((ProjectIdentifier)identifier, "packages");
        }

        #endregion
    }
}
