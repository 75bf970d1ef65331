/*
 * Declares storage for thumbnails, listed by entity type alone, by type and project, or by type
 * and related client Guids, and lets callers set a last-viewed date.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs.Enums;
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
namespace Field.Mobile.Common.Repositories
{
    public interface IThumbnailRepository : IRepository<Thumbnail>
    {
        Task<List<Thumbnail>> GetThumbnailsByEntityType(EntityType entityType, CancellationToken token = default);
        Task<List<Thumbnail>> GetThumbnailsByEntityTypeForProject(EntityType entityType, long projectId, CancellationToken token = default);
        Task<List<Thumbnail>> GetThumbnailsByEntityTypeForEntityIds(EntityType entityType,
            IEnumerable<Guid> relatedClientIds, CancellationToken token = default);

        /// <summary>
        /// Takes a set of thumbnail Guids and returns an int. The date is nullable and defaults to
        /// null.
        /// </summary>
        Task<int> UpdateLastViewedDate(IEnumerable<Guid> thumbnailIds, DateTimeOffset? lastViewedDate = null, CancellationToken token = default);
    }
}
