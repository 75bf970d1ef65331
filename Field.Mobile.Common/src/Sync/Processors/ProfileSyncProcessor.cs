/*
 * Syncs the signed-in user's single profile with the server. Pull and PullItem fetch the profile
 * by its GUID, save the email address as the current user name, and replace whatever profile is
 * stored locally. Push sends the one profile pending send by PUT and records the outcome on the
 * repository and through PostProfileEvent. Push uses the base class's push lock so that
 * overlapping pushes return NotAttempted, and the pending-state queries expect at most one profile
 * at a time.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.DTOs;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;
using Prism.Events;
using Unity;

using DralaRix.Telemetry;

namespace Field.Mobile.Common.Sync.Processors
{
    public partial class ProfileSyncProcessor : BaseSyncProcessor<IProfileRepository, Profile>, IProfileSyncProcessor
    {
        public async Task PullItem(Guid id, bool userRequested, CancellationToken token)
        {
            // The endpoint is the profile base followed by the GUID, the same form GetRequestUri
            // builds.
            var requestUri = $"{RequestUriBuilder.BuildEndpoint("profile")}/{id}";
            var response = await TryFetchRemoteEntities<UserProfileDto>(requestUri, "profile", AppSettingService.SyncDelay.ProfileSyncDelaySeconds, token, userRequested)
                .ConfigureAwait(false);
            var result = response.Result;
            // A null result leaves both the stored profile and the saved user name untouched.
            if (result == null)
            {
                Logger.Log("Not merging results from profile fetch since exception was thrown");
                return;
            }

            // save user name locally for use in UI
            AppSettingService.CurrentUserName = result.EmailAddress;

            // Deleting before creating replaces the stored profile with the one just fetched.
            await Repository.DeleteAll(token).ConfigureAwait(false);
            await Repository.Create(Profile.MapFromDto(result), token).ConfigureAwait(false);
            EventAggregator.GetEvent<SyncSuccessfulEvent<Profile>>().Publish(SyncKey.None);
        }

        /// <summary>
        /// The whole-model pull of a profile is the pull of the one profile kept: the identifier
        /// is the user's GlobalUserId.
        /// </summary>
        public override Task Pull(bool userRequested, object identifier, CancellationToken token)
        {
            return PullItem((Guid)identifier, userRequested, token);
        }

        public async Task<PushResult> Push(CancellationToken token)
        {
            var pushLockObtained = TryGetPushLock();

            if (pushLockObtained)
            {
                return await StartPushAsync(token);
            }

            return FinishPush(PushResultType.NotAttempted, "[PROFILE.PUSH] Push already running. Ignoring new push request.");
        }

        private async Task<PushResult> StartPushAsync(CancellationToken token)
        {
            Logger.Log("[PROFILE.PUSH] Push starting...");
                
            // Get a list of items dirty and not sent, yet
            var dirtyProfile = await Repository.GetProfileIfPendingSend(token).ConfigureAwait(false);

            // The repository returns a single profile or null, so null means there is nothing to
            // push.
            if (dirtyProfile == null)
            {
                return FinishPush(PushResultType.NotAttempted, "[PROFILE.PUSH] No dirty records to push");
            }

            bool isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);
            if (!isOnline)
            {
                return FinishPush(PushResultType.NotAttempted, "[PROFILE.PUSH] Offline. Push aborted.");
            }

            try
            {
                // The URL uses the profile's GlobalUserId, matching the id used when pulling.
                var requestUri = $"{RequestUriBuilder.BuildEndpoint("profile")}/{dirtyProfile.GlobalUserId}";
                var profileDto = Profile.MapToDto(dirtyProfile);
                var result = await RestService.Put<UserProfileDto, MobileResponse<UserProfileDto>>(requestUri, profileDto, token).ConfigureAwait(false);

                // Both branches end as Succeeded: a server-reported error marks the profile failed
                // and publishes ErrorOccured, but only an exception makes the push Failed.
                if (!result.HasError)
                {
                    Logger.Log($"[PROFILE.PUSH] Updating {result.Result} as sent");

                    var updatedProfile = Profile.MapFromDto(result.Result);

                    // save user name locally for use in UI
                    AppSettingService.CurrentUserName = updatedProfile.EmailAddress;

                    // The user name is taken from the server's copy, and then the local record is
                    // replaced with that copy.
                    await Repository.UpdateFromServer(updatedProfile, token).ConfigureAwait(false);

                    EventAggregator.GetEvent<PostProfileEvent>().Publish(FailedSyncKey.None);
                }
                else
                {
                    await Repository.UpdateFailedToSend(dirtyProfile, token).ConfigureAwait(false);
                    Telemetry.TrackEvent("Common", "ProfileSyncProcessor", "PushError");
                    EventAggregator.GetEvent<PostProfileEvent>().Publish(FailedSyncKey.ErrorOccured);
                }

                return FinishPush(PushResultType.Succeeded, "[PROFILE.PUSH] Push complete!");
            }
            catch (Exception e)
            {
                // An exception publishes ErrorOccured and returns Failed without any repository
                // call on the profile.
                LogException(e);

                EventAggregator.GetEvent<PostProfileEvent>().Publish(FailedSyncKey.ErrorOccured);
                return FinishPush(PushResultType.Failed, e.Message);
            }
        }

        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            var pendingProfile = await Repository.GetProfileIfPendingSend(token).ConfigureAwait(false);
            var erroredProfile = await Repository.GetProfileWithSendError(token).ConfigureAwait(false);

            var syncingProfiles = new List<SyncingEntity>();
            // At most one entry is returned; a pending profile is listed in preference to an
            // errored one, and the errored one appears only when nothing is pending.
            if (pendingProfile != null)
            {
                syncingProfiles.Add(CreateSyncingEntityFromProfile(pendingProfile));
            }
            else if(erroredProfile != null)
            {
                syncingProfiles.Add(CreateSyncingEntityFromProfile(erroredProfile));
            }

            return syncingProfiles;
        }
        /// <summary>
        /// A fixed id of 1 is used, and the email address serves as display text.
        /// </summary>
        private SyncingEntity CreateSyncingEntityFromProfile(Profile profile) =>
            new SyncingEntity(profile, 1, profile.EmailAddress, SyncableEntityType.Profile);

        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            // Get a list of items dirty and not sent, yet
            var profilePendingSend = await Repository.GetProfileIfPendingSend(token);
            // Only a non-null pending profile counts as a pending push.
            return profilePendingSend != null;
        }
        
        protected override string GetRequestUri(object identifier)
        {
            // Throws InvalidCastException if the identifier is not a Guid.
            var id = (Guid)identifier;
            return $"{RequestUriBuilder.BuildEndpoint("profile")}/{id}";
        }
    }
}
