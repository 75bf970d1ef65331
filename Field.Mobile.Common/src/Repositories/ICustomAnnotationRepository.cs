/*
 * Declares the async store for custom annotations keyed by a version id. Besides reads of an
 * annotation set and of its deleted entries, it merges a remote list into a MergeResult, deletes
 * by version or project returning an int, and marks a version's annotations deleted or for
 * sending.
 */
using Field.Models.Drawings;
using Field.Mobile.Common.Services.Interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface ICustomAnnotationRepository : IRepository<CustomAnnotation>
    {
        Task<List<CustomAnnotation>> GetCustomAnnotationsByVersionId(long versionId, CancellationToken token);

        Task<int> DeleteCustomAnnotationsByProject(long projectId, CancellationToken token);

        Task<MergeResult<CustomAnnotation>> MergeCustomAnnotationsByVersionId(long versionId, List<CustomAnnotation> remoteList, CancellationToken token);

        Task<int> DeleteCustomAnnotationsByVersionId(long versionId, List<CustomAnnotation> customAnnotationXml, CancellationToken token);

        Task<List<CustomAnnotation>> GetDeletedCustomAnnotationsByVersionId(long versionId, CancellationToken token);

        Task MarkAsDeleted(long versionId, CancellationToken token);

        Task MarkForSending(long versionId, CancellationToken token);
    }
}
