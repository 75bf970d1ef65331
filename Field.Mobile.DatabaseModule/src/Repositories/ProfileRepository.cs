/*
 * Keeps Profile rows in the local database, keyed by GlobalUserId rather than by a numeric id.
 * Reads return the first profile that is pending send, has a send error, or belongs to a given
 * user. Each update method finds the stored row by GlobalUserId inside a transaction, copies the
 * incoming profile onto it, sets its sync state and writes it back. An unknown user is ignored.
 */
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using SQLite;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class ProfileRepository : BaseRepository<Profile, Guid>,
        IProfileRepository,
        IRepository<Profile>
    {
        public async Task<Profile> GetProfileIfPendingSend(CancellationToken token)
        {
            var sql = @"SELECT * 
                      FROM Profile 
                      WHERE IsPendingSend = 1";

            var results = await Query<Profile>(sql, token).ConfigureAwait(false);

            // FirstOrDefault yields one profile even if several are pending, and null when none
            // is.
            return results?.FirstOrDefault();
        }

        public async Task<Profile> GetProfileWithSendError(CancellationToken token)
        {
            // Uses the base helper with the table name; the result is null when no profile has a
            // send error.
            var profiles = await ReadAllRecordsWithSendError<Profile>(nameof(Profile), token).ConfigureAwait(false);

            return profiles?.FirstOrDefault();
        }

        public async Task<Profile> ReadProfileForUser(Guid GlobalUserId, CancellationToken token)
        {
            var sql = @"SELECT * 
                      FROM Profile 
                      WHERE GlobalUserId = ?";

            var results = await Query<Profile>(sql, token, GlobalUserId).ConfigureAwait(false);

            return results?.FirstOrDefault();
        }

        public async Task UpdateFailedToSend(Profile profile, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var existingProfile = trans.Find<Profile>(record => record.GlobalUserId.Equals(profile.GlobalUserId));

                if (existingProfile is null)
                {
                    return;
                }

                existingProfile.Copy(profile);
                // MarkAsFailedSend runs after Copy, so the flags it sets are the last change
                // before the write.
                existingProfile.MarkAsFailedSend();

                trans.Update(existingProfile);
            }, token).ConfigureAwait(false);
        }

        public async Task UpdateFromServer(Profile profile, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var existingProfile = trans.Find<Profile>(record => record.GlobalUserId.Equals(profile.GlobalUserId));

                if (existingProfile is null)
                {
                    return;
                }

                existingProfile.Copy(profile);
                // MarkAsSent likewise follows Copy, so the sent state is what gets stored.
                existingProfile.MarkAsSent();

                trans.Update(existingProfile);
            }, token).ConfigureAwait(false);
        }

        protected override Expression<Func<Profile, bool>> FindQuery(Profile item)
        {
            // Items are found by GlobalUserId, the same key that FindQueryById uses.
            return FindQueryById(item.GlobalUserId);
        }

        protected override Expression<Func<Profile, bool>> FindQueryById(Guid id)
        {
            return (x => x.GlobalUserId == id);
        }
    }
}
