/*
 * Declares awaitable calls to list a project's tags by its long id and to create a named tag under
 * a project identifier.
 */
using Field.Models.TagManagement;
using Field.Mobile.Common.Sync;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface ITagManagementService
    {
        Task<List<Tag>> GetTagsByProjectIdAsync(long projectId, CancellationToken token);

        Task<Tag> CreateTagAsync(ProjectIdentifier projectIdentifier, string name, CancellationToken token);
    }
}
