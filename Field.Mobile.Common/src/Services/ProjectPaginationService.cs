/*
 * Fetches one page of project search results from the remote ProjectSearch endpoint and writes
 * them into the local project store. Remote rows for projects that have local changes not yet sent
 * or deleted are dropped, so those changes are not overwritten. The remaining rows are merged onto
 * matching local projects or mapped into new ones, and then upserted together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Field.DTOs;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Rest;
using Field.Mobile.Common.Sync;
using Unity;
using Field.Mobile.Common.Repositories;
using Field.Models;

namespace Field.Mobile.Common.Services
{
    public class ProjectPaginationService : BaseEntityRestService, IProjectPaginationService
    {
        [Dependency]
        public IProjectRepository ProjectRepository { get; set; }

        private string GetRequestUri(ProjectIdentifier identifier)
        {
            return RequestUriBuilder.BuildEndpoint(identifier.EnterpriseId, identifier.BusinessUnitId, "ProjectSearch");
        }


        /// <summary>
        /// Pulls projects with pagination from the remote data source.
        /// </summary>
        /// <returns>The list paginated projects.</returns>
        /// <param name="projectIdentifier">Project identifier.</param>
        /// <param name="token">Token.</param>
        /// <param name="page">Page number.</param>
        /// <param name="pageSize">Page size.</param>
        /// <param name="searchText">Optional search text.</param>
        public async Task<int> PullPaginatedProjects(ProjectIdentifier projectIdentifier, CancellationToken token, int page, int pageSize, string searchText)
        {
            // Example: page 2, pageSize 20 and search text "a b" give
            // "?page=2&pageSize=20&searchText=a+b". The text is URL-encoded, and blank or
            // whitespace-only search text is left out.
            string requestQueryParams = $"?page={page}&pageSize={pageSize}";
            if (!string.IsNullOrWhiteSpace(searchText))
                requestQueryParams += $"&searchText={HttpUtility.UrlEncode(searchText)}";

            var requestUri = GetRequestUri(projectIdentifier) + requestQueryParams;
            var response = await TryFetchRemoteEntities<List<ProjectSearchDto>>(requestUri, token).ConfigureAwait(false);
            var paginatedProjectDtos = response.Result;
            // Local projects are read even when the fetch produced no list; that read is then
            // unused.
            List<Project> localProjects = await ProjectRepository.ReadAll(token).ConfigureAwait(false);
            if (paginatedProjectDtos == null)
            {
                // A null result from the remote fetch yields 0, and nothing is written locally.
                return 0;
            }

            //  Pull Dtos that are pendingUpdate to skip over them (We need to ensure that changes are synced first before updating view model list using PullSync)
            var pendingUpdateOrDelete = localProjects.Where(x => (x.IsPendingSend || x.IsPendingDelete) && x.Id != 0).Select(x => x.Id).ToList();
            // Example: if local project 5 is pending send, a remote row with ProjectId 5 is
            // removed from this page. Local projects with Id 0 never block a remote row.
            paginatedProjectDtos = paginatedProjectDtos.Where(x => !pendingUpdateOrDelete.Any(pending => x.ProjectId == pending)).ToList();

            var projectsToUpdate = MergePaginatedVMsWithLocalSubmittals(paginatedProjectDtos, localProjects);

            await ProjectRepository.UpsertAll(projectsToUpdate, token);
            // Once any list came back, the method returns 10000 whatever the page size or the
            // number of rows written.
            return 10000;
        }

        /// <summary>
        /// Produces one Project per remote row, in remote order. A matching local project is
        /// updated in place by the mapper, so any local fields the mapping does not touch are kept.
        /// Local projects that are not on this page are not included.
        /// </summary>
        public List<Project> MergePaginatedVMsWithLocalSubmittals(List<ProjectSearchDto> remotePaginatedEntities, List<Project> localEntities)
        {
            var entitiesToUpdate = new List<Project>();

            foreach (var remoteProject in remotePaginatedEntities)
            {
                // Rows are matched on the local Id against the remote ProjectId; if two local
                // projects share an Id, the first one wins.
                var localEntity = localEntities.FirstOrDefault(x => x.Id == remoteProject.ProjectId);

                if (localEntity is not null)
                {
                    TeamMapper.Instance.Map(remoteProject, localEntity);
                    entitiesToUpdate.Add(localEntity);
                }
                else
                {
                    // With no local match, a new Project is built from the DTO alone.
                    var entityToUpdate = TeamMapper.Instance.Map<Project>(remoteProject);
                    entitiesToUpdate.Add(entityToUpdate);
                }
            }

            return entitiesToUpdate;
        }
    }
}
