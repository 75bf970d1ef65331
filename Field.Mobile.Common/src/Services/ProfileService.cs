using System;
using System.Threading;
using System.Threading.Tasks;

using Field.Models;
using Unity;

using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Repositories;

namespace Field.Mobile.Common.Services
{
    /// <summary>
    /// Service for profile retrieval and synchronization.
    /// </summary>
    public class ProfileService : BaseService, IProfileService
    {
        /// <summary>
        /// Gets or sets the profile repository.
        /// </summary>
        [Dependency]
        public IProfileRepository ProfileRepository { get; set; }

        /// <summary>
        /// Gets the profile from the local cache.
        /// </summary>
        /// <returns>The profile.</returns>
        /// <param name="globalUserId">Global user identifier.</param>
        /// <param name="token">Cancellation token.</param>
        public async Task<Profile> GetProfile(Guid globalUserId, CancellationToken token)
        {
            // Linking the caller token with the service Token means either one can cancel the
            // read.
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            try
            {
                return await ProfileRepository
                    .ReadProfileForUser(globalUserId, linkedCts.Token)
                    .ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                // Cancellation is reported as a null profile, so callers cannot tell it apart from
                // a user with no stored profile.
                return null;
            }
        }

        /// <summary>
        /// Marks the profile for sending with the sync manager.
        /// </summary>
        /// <param name="profile">Profile.</param>
        /// <param name="token">Cancellation token.</param>
        public async Task MarkProfileForSending(Profile profile, CancellationToken token)
        {
            // Cancellation from either the caller or the service token ends the method quietly;
            // callers get no signal that the profile was not queued.
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            try
            {
                // there can only be one stored profile, so always delete existing records
                await ProfileRepository.DeleteAll(linkedCts.Token)
                    .ConfigureAwait(false);

                // Marking must come before Create so the stored record carries the pending-send
                // state that the background push picks up.
                profile.MarkForSending();
                await ProfileRepository.Create(profile, linkedCts.Token)
                    .ConfigureAwait(false);

                // start a background push
                SyncManager.StartBackgroundPush(true);
            }
            catch (OperationCanceledException)
            {
            }
        }
    }
}
