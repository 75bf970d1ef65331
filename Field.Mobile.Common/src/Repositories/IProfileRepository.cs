/*
 * Repository contract for the user Profile: a read by global user id, send-tracking reads, and
 * server and failure updates.
 */
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface IProfileRepository : IRepository<Profile>
    {
        Task<Profile> ReadProfileForUser(Guid GlobalUserId, CancellationToken token);

        /// <summary>
        /// Both send-tracking reads return a single Profile rather than a list.
        /// </summary>
        Task<Profile> GetProfileIfPendingSend(CancellationToken token);

        Task<Profile> GetProfileWithSendError(CancellationToken token);

        Task UpdateFromServer(Profile profile, CancellationToken token);

        Task UpdateFailedToSend(Profile profile, CancellationToken token);
    }
}
