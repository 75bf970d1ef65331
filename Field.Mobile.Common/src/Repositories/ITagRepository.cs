/*
 * Declares storage for tags, combining the push and generic repository contracts with lookups by
 * project, server id and client Guid, plus pending-push and send-error queries.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models.TagManagement;
using Field.Mobile.Common.Services.Interfaces;
namespace Field.Mobile.Common.Repositories
{
    public interface ITagRepository : IPushableRepository<Tag>, IRepository<Tag>
    {
        Task<List<Tag>> GetTagsByProjectId(long projectId, CancellationToken token);
        Task<Tag> GetTagById(long id, CancellationToken token);
        Task<Tag> GetTagByClientId(Guid clientId, CancellationToken token);     
        /// <summary>
        /// Returns only a bool, so callers learn whether there is work without loading it.
        /// </summary>
        Task<bool> HasRecordsPendingPush(CancellationToken token);
        Task<List<Tag>> GetRecordsWithSendErrorAsync(CancellationToken token);
        /// <summary>
        /// The token defaults, and the call returns an int.
        /// </summary>
        Task<int> DeleteByProjectId(long projectId, CancellationToken token = default);
        Task UpsertByClientId(Tag tag, CancellationToken token);
    }
}
