/*
 * Declares the async store for additional approver records tied to project items. Reads can be
 * keyed by a project item identifier, an entity's client Guid or a whole project, and one read
 * projects Assignment objects instead of approver rows. Two merges take lists, one of remote
 * approvers and one of newly created ones, each for a given item; every call takes a
 * CancellationToken.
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
    public interface IAdditionalApproverRepository : IRepository<AdditionalApprover>
    {
        Task MergeNewlyCreatedAdditionalApproverAssignmentsForEntity(List<AdditionalApprover> newAdditionalApprovers, ProjectItemIdentifier entityIdentifier, CancellationToken token);

        Task<List<AdditionalApprover>> GetAdditionalApproversJoinedWithNameAndOrg(ProjectItemIdentifier projectItemIdentifier, CancellationToken token);

        Task<List<AdditionalApprover>> GetAdditionalApproversByEntityClientId(Guid entityClientId, CancellationToken token);

        Task<List<AdditionalApprover>> GetAdditionalApprovers(ProjectItemIdentifier identifier, CancellationToken token);

        Task<List<AdditionalApprover>> GetSubmittalAdditionalApproversForProject(ProjectIdentifier identifier, CancellationToken token);

        Task<List<Assignment>> GetAdditionalApproverAssignments(ProjectItemIdentifier identifier, CancellationToken token);

        /// <summary>
        /// The connection parameter is optional, defaulting to null.
        /// </summary>
        Task<int> DeleteAdditionalApproversForEntity(ProjectItemIdentifier identifier, CancellationToken token, SQLiteConnection transaction = null);

        Task Merge(List<AdditionalApprover> remoteList, ProjectItemIdentifier projectItemIdentifier, CancellationToken token);
    }
}
