/*
 * Repository contract for Project records. It exposes its ILocalDatabase; reads projects with
 * company info, favorites, recency and contact membership; merges server DTOs; tracks send state;
 * and supports paged search ordered by favorites.
 */
using Field.DTOs;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using Field.Models.PullQueryParams;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface IProjectRepository : IRepository<Project>
    {
        /// <summary>
        /// The property has a public setter, so the database can be replaced on an existing
        /// instance.
        /// </summary>
        ILocalDatabase LocalDatabase { get; set; }

        Task<List<Project>> ReadAllProjectsWithCompanyInformation(CancellationToken token);

        /// <summary>
        /// Returns a list of bool values, while ReadActionAuthorizationStringForProject returns one
        /// string for the same project id.
        /// </summary>
        Task<List<bool>> ReadActionAuthorizationForProject(int projectId, CancellationToken token);

        Task<string> ReadActionAuthorizationStringForProject(int projectId, CancellationToken token);

        Task MergeProjectDtos(List<ProjectDto> projectDtos, CancellationToken token);

        Task<Project> GetProjectWithInfo(int projectId, CancellationToken token = default);

        Task<Project> GetRecentProjects(CancellationToken token);

        Task<List<Project>> ReadProjectFavorites(CancellationToken token);

        Task<List<Project>> GetProjectsUserIsAContactOf(Guid globalUserId, CancellationToken token);

        Task<List<Project>> GetAllRecordsPendingSend(CancellationToken token);

        /// <summary>
		/// Gets a collection of Projects that have errored on send
        /// </summary>
        Task<List<Project>> GetAllRecordsWithSendError(CancellationToken token);

        Task UpdateFromServer(Project project, CancellationToken token);

        Task UpdateFailedToSend(System.Guid relatedProjectId, CancellationToken token);

        /// <summary>
        /// The paged read and GetTotalCountOfSearchedProjects take the same
        /// PaginatedPullQueryParams, and both put the token first, unlike most methods here.
        /// </summary>
        Task<List<Project>> GetPaginatedProjectsOrderedByFavorites(CancellationToken token, PaginatedPullQueryParams<object> searchParams);
        
        Task<int> GetTotalCountOfSearchedProjects(CancellationToken token, PaginatedPullQueryParams<object> searchParams);
    }
}
