using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models.TagManagement;
using Unity;

namespace Field.Mobile.Common.Services
{
    /// <summary>
    /// A project's tags as the local store holds them (TagSyncProcessor pulls GET {project}/Tags
    /// into it). A new tag is stored marked for sending, and the push (POST {project}/Tags/Create)
    /// gives it its server Id.
    /// </summary>
    public class TagManagementService : BaseService, ITagManagementService
    {
        [Dependency]
        public ITagRepository TagRepository { get; set; }

        public async Task<List<Tag>> GetTagsByProjectIdAsync(long projectId, CancellationToken token)
        {
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            try
            {
                return await TagRepository.GetTagsByProjectId(projectId, linkedCts.Token).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                return new List<Tag>();
            }
        }

        /// <summary>
        /// Null when cancelled before the tag was stored.
        /// </summary>
        public async Task<Tag> CreateTagAsync(ProjectIdentifier projectIdentifier, string name, CancellationToken token)
        {
            var tag = new Tag
            {
                Name = name,
                EnterpriseId = projectIdentifier.EnterpriseId,
                BusinessUnitId = projectIdentifier.BusinessUnitId,
                ProjectId = projectIdentifier.ProjectId
            };
            using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token);
            try
            {
                tag.MarkForSending();
                await TagRepository.Upsert(tag, linkedCts.Token).ConfigureAwait(false);
                SyncManager.StartBackgroundPush(true);
                return tag;
            }
            catch (OperationCanceledException)
            {
                return null;
            }
        }
    }
}
