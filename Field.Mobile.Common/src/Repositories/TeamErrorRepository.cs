/*
 * Keeps TeamError rows linked to an item through ItemClientId. It reads and deletes them by that
 * item id with raw SQL, and it inserts or upserts lists through the base bulk methods, which match
 * individual errors by their own Guid ClientId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;

namespace Field.Mobile.Common.Repositories
{
    public class TeamErrorRepository : BaseRepository<TeamError, Guid>, ITeamErrorRepository
    {
        public async Task DeleteItemTeamErrors(Guid clientId, CancellationToken token)
        {
            const string sql = @"DELETE
                        FROM TeamError
                        WHERE ItemClientId = ?";
            // The DELETE runs through Query, so no affected-row count comes back, and an error is
            // logged and swallowed instead of thrown.
            await Query<TeamError>(sql, token, clientId).ConfigureAwait(false);
        }

        public async Task<List<TeamError>> GetItemTeamErrors(Guid rfiClientId, CancellationToken token)
        {
            // Only Message and MemberName are selected, so every other property of the returned
            // TeamError objects keeps its default value.
            const string sql = @"SELECT t.Message, t.MemberName   
                      FROM TeamError t 
                      WHERE t.ItemClientId == ?";
            var results = await Query<TeamError>(sql, token, rfiClientId).ConfigureAwait(false);
            // Both paths hand back a new list, so the caller never receives null.
            if(results == null || !results.Any())
            {
                return new List<TeamError>();
            }
            return new List<TeamError>(results);
        }

        public async Task InsertItemTeamErrors(List<TeamError> errors, CancellationToken token)
        {
            // The created count is discarded. A null list makes CreateAll return 0, and a failed
            // batch falls back to single inserts.
            await CreateAll(errors, token);
        }

        public async Task UpsertItemTeamErrors(List<TeamError> errors, CancellationToken token)
        {
            // Unlike the insert path, UpsertAll rethrows any SQLite error that is not accepted as
            // a missing column, so that error reaches the caller here.
            await UpsertAll(errors, token);
        }

        /// <summary>
        /// Errors are matched by their own ClientId, so an upsert replaces only the same error and
        /// several errors of one item are all kept.
        /// </summary>
        protected override Expression<Func<TeamError, bool>> FindQuery(TeamError item)
        {
            return FindQueryById(item.ClientId);
        }

        protected override Expression<Func<TeamError, bool>> FindQueryById(Guid id)
        {
            // Read on this repository therefore needs a boxed Guid.
            return te => te.ClientId == id;
        }
    }
}
