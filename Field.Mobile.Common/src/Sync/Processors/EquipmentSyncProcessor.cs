/*
 * Keeps the local equipment list in step with the server for one enterprise. Pull fetches the
 * enterprise's equipment, maps each DTO and merges the list into the repository, then announces
 * that equipment sync finished. Push sends locally pending equipment one record at a time by POST
 * and stops at the first failure, so later records stay pending for the next run. Each send's
 * outcome is written back through the equipment repository, the team error repository and a
 * PostProjectItemEvent whose second flag is true on failure and false on success.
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
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;
using Prism.Events;
using Unity;
using DralaRix.Telemetry;

namespace Field.Mobile.Common.Sync.Processors
{
    public partial class EquipmentSyncProcessor : BaseSyncProcessor<IEquipmentRepository, Equipment>, IEquipmentSyncProcessor
    {
        [Dependency]
        public IEnterpriseRepository EnterpriseRepository { get; set; }

        /// <summary>
        /// Holds per-item errors: push failures insert rows keyed by the equipment's ClientId, and
        /// a successful send deletes them.
        /// </summary>
        [Dependency]
        public ITeamErrorRepository TeamErrorRepository { get; set; }

        /// <summary>
        /// The identifier must be a ProjectIdentifier, since GetRequestUri casts it and builds the
        /// equipment endpoint from its EnterpriseId.
        /// </summary>
        public override async Task Pull(bool userRequested, object identifier, CancellationToken token)
        {
            var requestUri = GetRequestUri(identifier);
            var response = await TryFetchRemoteEntities<List<EquipmentDto>>(requestUri, "Enterprise Equipment", AppSettingService.SyncDelay.EnterpriseEquipmentSyncDelaySeconds, token, userRequested);
            
            var result = response.Result;
            // A null result leaves the local list unchanged and publishes no success event.
            if (result == null)
            {
                Logger.Log("Not merging results from enterprise equipment fetch since result was null");
                return;
            }
            
            // Every fetched DTO becomes an Equipment, and the whole list goes to SimpleMerge in
            // one call.
            var equipment = result.Select(Equipment.MapFromDto).ToList();
            var mergeResult = await Repository.SimpleMerge(equipment, token).ConfigureAwait(false);
            Logger.Log(mergeResult);

            // Published only after the merge completes, keyed with ProjectSyncKey.Equipment.
            EventAggregator.GetEvent<ProjectSyncSuccessfulEvent>().Publish(ProjectSyncKey.Equipment);
        }

        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            var dirtyRecords = await Repository.GetAllRecordsPendingSend(token);
            return dirtyRecords.Any();
        }

        /// <summary>
        /// Lists pending records first and errored ones after, each wrapped as a SyncingEntity; the
        /// two repository queries run one after the other.
        /// </summary>
        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            var pendingPackages = await Repository.GetAllRecordsPendingSend(token).ConfigureAwait(false);
            var erroredPackages = await Repository.GetAllRecordsWithSendError(token).ConfigureAwait(false);

            var syncingPackages = pendingPackages.Select(CreateSyncingEntityFromEquipment).ToList();
            syncingPackages.AddRange(erroredPackages.Select(CreateSyncingEntityFromEquipment));

            return syncingPackages;
        }
        private SyncingEntity CreateSyncingEntityFromEquipment(Equipment equipment) =>
            new SyncingEntity(equipment, equipment.Id, equipment.Description, SyncableEntityType.DailyLog, equipment.Id, equipment.ClientId, WorkItemEntityType.Default, equipment.EnterpriseId);

        /// <summary>
        /// If another push holds the lock, this returns NotAttempted at once without touching the
        /// repository.
        /// </summary>
        public async Task<PushResult> Push(CancellationToken token)
        {
            var pushLockObtained = TryGetPushLock();
            if (pushLockObtained)
            {
                return await StartPushAsync(token);
            }

            return FinishPush(PushResultType.NotAttempted, "[EQUIPMENT.PUSH] Push already running. Ignoring new push request.");
        }

        private async Task<PushResult> StartPushAsync(CancellationToken token)
        {
            Logger.Log("[EQUIPMENT.PUSH] Push starting...");
                
            // Get a list of items dirty and not sent, yet
            var dirtyEquipment = await Repository.GetAllRecordsPendingSend(token).ConfigureAwait(false);

            // An empty pending list ends the push as NotAttempted before any connectivity check.
            if (!dirtyEquipment.Any())
            {
                return FinishPush(PushResultType.NotAttempted, "[EQUIPMENT.PUSH] No dirty records to push");
            }

            // Connectivity is checked with CancellationToken.None, so the caller's token cannot
            // cancel this check; being offline yields NotAttempted rather than Failed.
            bool isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);
            if (!isOnline)
            {
                return FinishPush(PushResultType.NotAttempted, "[EQUIPMENT.PUSH] Offline. Push aborted.");
            }
            
            try
            {
                // A non-null return is the first failure's message and makes the whole push
                // Failed, even if earlier records were sent.
                var newEquipmentError = await PushNewEquipment(dirtyEquipment.ToList(), token);
                if (newEquipmentError != null)
                {
                    return FinishPush(PushResultType.Failed, newEquipmentError);
                }

                return FinishPush(PushResultType.Succeeded, "[EQUIPMENT.PUSH] Push complete!");
            }
            catch (OperationCanceledException e)
            {
                // Cancellation is reported as Failed with its message but, unlike other
                // exceptions, is not logged.
                return FinishPush(PushResultType.Failed, e.Message);
            }
            catch (Exception e)
            {
                LogException(e);
                return FinishPush(PushResultType.Failed, e.Message);
            }
        }

        /// <summary>
        /// Sends the new equipment one at a time to the enterprise's equipment list. Returns the
        /// message of the first failure, which stops the push, or null when all were sent.
        /// </summary>
        private async Task<string> PushNewEquipment(List<Equipment> equipment, CancellationToken token)
        {
            foreach (var item in equipment)
            {
                try
                {
                    // Each record goes to its own enterprise's equipment endpoint, so one push can
                    // span several enterprises.
                    var requestUri = RequestUriBuilder.BuildEndpoint(item.EnterpriseId, "equipment");
                    var dto = TeamMapper.Instance.Map<EquipmentDto>(item);
                    var result = await RestService.Post<EquipmentDto, MobileResponse<EquipmentDto>>(requestUri, dto, token).ConfigureAwait(false);
                    // No response, or a response without a Result, counts as a server error; the
                    // fallback text is used when there is no ErrorMessage to return.
                    if (result?.Result == null)
                    {
                        await ProcessServerError(item, token).ConfigureAwait(false);
                        return result?.ErrorMessage ?? "[EQUIPMENT.PUSH] No answer from the server";
                    }

                    // The response is applied before HasError is checked, so an error response
                    // still stores its team errors and marks the record failed before the loop
                    // stops. Example: with three pending records where the second gets an error,
                    // the first is updated from the server, the second is marked failed, and the
                    // third is not sent and stays pending.
                    await ProcessPushResult(result, "create", token).ConfigureAwait(false);
                    if (result.HasError)
                    {
                        return result.ErrorMessage;
                    }
                }
                catch (ServerErrorException e)
                {
                    // Handled like an empty response; the server's internal error message is
                    // preferred when present.
                    await ProcessServerError(item, token).ConfigureAwait(false);
                    return e.InternalServerErrorMessage?.Message ?? e.Message;
                }
            }

            return null;
        }

        /// <summary>
        /// Marks the record failed, stores one generic TeamError whose ClientId and ItemClientId
        /// are both the equipment's ClientId, and publishes the failed post state.
        /// </summary>
        private async Task ProcessServerError(Equipment equipment, CancellationToken token)
        {
            Logger.Log("[EQUIPMENT.PUSH] Server Error");
            await Repository.UpdateFailedToSend(equipment, token).ConfigureAwait(false);

            var errors = new List<TeamError>
            {
                new TeamError
                {
                    ClientId = equipment.ClientId,
                    ItemClientId = equipment.ClientId,
                    Message = "Server Internal Error"
                }
            };
            
            await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);
            
            // The project identifier carries only the enterprise id, with zeros in its other two
            // positions.
            var identifier = new ProjectItemIdentifier(equipment.Id, equipment.ClientId, WorkItemEntityType.Default, new ProjectIdentifier(equipment.EnterpriseId, 0, 0));
            EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true, identifier));
        }

        private async Task ProcessPushResult(MobileResponse<EquipmentDto> result, string action, CancellationToken token)
        {
            // The identifier is built from the DTO the server returned, not from the local record
            // that was sent.
            var equipment = Equipment.MapFromDto(result.Result);
            var identifier = new ProjectItemIdentifier(equipment.Id, equipment.ClientId, WorkItemEntityType.Default, new ProjectIdentifier(equipment.EnterpriseId, 0, 0));

            if (!result.HasError)
            {
                await ProcessPushSuccess(equipment, identifier, action, token);
            }
            else
            {
                await ProcessPushError(equipment, identifier, action, result, token);
            }
        }

        private async Task ProcessPushSuccess(Equipment equipment, ProjectItemIdentifier identifier, string action, CancellationToken token)
        {
            Logger.Log($"[EQUIPMENT.PUSH] Success for {action}");
            // Replaces the local record with the server's version before old errors are cleared
            // and the success state is published.
            await Repository.UpdateFromServer(equipment, token);
            
            // remove any errors for item
            await TeamErrorRepository.DeleteItemTeamErrors(equipment.ClientId, token).ConfigureAwait(false);
            
            // update state
            EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, false, identifier));
        }

        private async Task ProcessPushError(Equipment equipment, ProjectItemIdentifier identifier, string action, MobileResponse<EquipmentDto> result, CancellationToken token)
        {
            Logger.Log($"[EQUIPMENT.PUSH] Error from {action}");

            // convert dtos to team errors
            var errors = result.TeamErrors.Select(TeamError.MapFromDto).ToList();
            // Team errors are inserted only when the server sent some; the record is marked failed
            // either way.
            if (errors.Any())
            {
                await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);
            }

            // update item
            await Repository.UpdateFailedToSend(equipment, token);

            // publish event
            var properties = new Dictionary<string, string>
            {
                { "ErrorMessage", result.ErrorMessage }
            };
            // The telemetry event carries the server's error message as its only property.
            Telemetry.TrackEvent("DailyLogModule", "EquipmentSyncProcessor", "PushError", properties);            
            EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, true, identifier));
        }
        
        /// <summary>
        /// Throws InvalidCastException if the identifier is not a ProjectIdentifier.
        /// </summary>
        protected override string GetRequestUri(object identifier)
        {
            var projectId = ((ProjectIdentifier)identifier).EnterpriseId;
            return RequestUriBuilder.BuildEndpoint(projectId, "equipment");
        }
    }
}
