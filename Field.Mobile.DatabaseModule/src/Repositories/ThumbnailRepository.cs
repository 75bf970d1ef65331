/*
 * Queries Thumbnail rows by source entity type, optionally narrowed to a project or to a set of
 * source client ids, and stamps a last-viewed time on chosen thumbnails. The id-list methods build
 * an IN clause with one placeholder per id. They pass the entity type or the date first and then
 * the ids, so the argument order matches the placeholders. The read methods return null, not an
 * empty list, when the token is already cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Models;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class ThumbnailRepository : BaseRepository<Thumbnail, Guid>, IThumbnailRepository
    {
        public async Task<List<Thumbnail>> GetThumbnailsByEntityType(EntityType entityType, CancellationToken token = default)
        {
            // A token cancelled before the query starts yields null rather than a list, so callers
            // must handle null.
            if (token.IsCancellationRequested)
            {
                return null;
            }

            var sql = @"SELECT *
                         FROM Thumbnail
                         WHERE SourceEntityType == ?";

            return await Query<Thumbnail>(sql, token, entityType)
                .ConfigureAwait(false);
        }

        public async Task<List<Thumbnail>> GetThumbnailsByEntityTypeForEntityIds(EntityType entityType, IEnumerable<Guid> clientIds, CancellationToken token = default)
        {
            if (token.IsCancellationRequested)
            {
                return null;
            }

            var sql = @"SELECT *
                         FROM Thumbnail
                         WHERE SourceEntityType == ?
                         AND SourceClientId IN ({0})";

            // Cancellation is checked first, so a cancelled token returns null even for a null or
            // empty id list. Otherwise an empty list throws here, which also keeps the SQL from
            // ending up with an empty IN ().
            if (clientIds.IsNullOrEmpty())
            {
                throw new ArgumentException("No values provided", nameof(clientIds));
            }
            // One "?" per id, so each id is bound to the IN list as its own value.
            var ids = string.Join(",", clientIds.Select(id => "?"));

            // Example: type T with ids a and b gives "IN (?,?)" and the arguments [T, a, b], bound
            // in that order.
            return await Query<Thumbnail>(string.Format(sql, ids), token, new object[] { entityType }.Concat(clientIds.Cast<object>()).ToArray())
                .ConfigureAwait(false);
        }

        public async Task<List<Thumbnail>> GetThumbnailsByEntityTypeForProject(EntityType entityType, long projectId, CancellationToken token = default)
        {
            if (token.IsCancellationRequested)
            {
                return null;
            }

            var sql = @"SELECT *
                         FROM Thumbnail
                         WHERE SourceEntityType == ?
                         AND ProjectId == ?";

            return await Query<Thumbnail>(sql, token, entityType, projectId)
                .ConfigureAwait(false);
        }

        public async Task<int> UpdateLastViewedDate(IEnumerable<Guid> thumbnailIds, DateTimeOffset? lastViewedDate = null, CancellationToken token = default)
        {
            // A missing date defaults to the current UTC time, and this happens before the
            // cancellation check.
            if (!lastViewedDate.HasValue)
            {
                lastViewedDate = DateTimeOffset.UtcNow;
            }

            // Cancellation yields 0 updated rows instead of throwing.
            if (token.IsCancellationRequested)
            {
                return 0;
            }

            var sql = @"UPDATE Thumbnail
                         SET LastViewedDateTime = ?
                         WHERE ClientId IN ({0})";

            if (thumbnailIds.IsNullOrEmpty())
            {
                throw new ArgumentException("No values provided", nameof(thumbnailIds));
            }
            // One "?" per id, so each id is bound to the IN list as its own value.
            var ids = string.Join(",", thumbnailIds.Select(id => "?"));

            // The date goes first to fill the SET placeholder, and the ids then fill the IN list
            // in the order they are enumerated.
            return await Execute(string.Format(sql, ids), token, new object[] { lastViewedDate }.Concat(thumbnailIds.Cast<object>()).ToArray())
                .ConfigureAwait(false);
        }

        protected override Expression<Func<Thumbnail, bool>> FindQuery(Thumbnail thumbnail)
        {
            // Matches on both ClientId and SourceClientId, so a stored row with the same ClientId
            // but a different source is not found.
            return a => a.ClientId == thumbnail.ClientId
                        && a.SourceClientId == thumbnail.SourceClientId;
        }

        protected override Expression<Func<Thumbnail, bool>> FindQueryById(Guid clientId)
        {
            return thumbnail => thumbnail.ClientId == clientId;
        }
    }
}
