/*
 * Declares the async store for additional reviewer records tied to project items. Reads can be
 * keyed by a project item identifier, an entity's client Guid or a whole project, and one read
 * returns Assignment objects rather than reviewer rows. Merges take a remote list or a list of
 * newly created reviewers for one item; every call takes a CancellationToken.
 */
using Field.Models;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using SQLite;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface IAdditionalReviewerRepository : IRepository<AdditionalReviewer>
    {
        Task MergeNewlyCreatedAdditionalReviewerAssignmentsForEntity(List<AdditionalReviewer> newAdditionalReviewers, ProjectItemIdentifier entityIdentifier, CancellationToken token);

        Task<List<AdditionalReviewer>> GetAdditionalReviewers(ProjectItemIdentifier submittalIdentifier, CancellationToken token);

        Task<List<AdditionalReviewer>> GetAdditionalReviewersByEntityClientId(Guid entityClientId, CancellationToken token);

        Task<List<AdditionalReviewer>> GetSubmittalAdditionalReviewersForProject(ProjectIdentifier identifier, CancellationToken token);

        Task<List<Assignment>> GetAdditionalReviewerAssignments(ProjectItemIdentifier identifier, CancellationToken token);

        /// <summary>
        /// The SQLiteConnection argument is optional and defaults to null.
        /// </summary>
        Task<int> DeleteAdditionalReviewersForEntity(ProjectItemIdentifier identifier, CancellationToken token, SQLiteConnection transaction = null);

        Task Merge(List<AdditionalReviewer> remoteList, ProjectItemIdentifier submittalIdentifier, CancellationToken token);
    }
}
