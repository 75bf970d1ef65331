/*
 * Fetches one page of a project's submittals from the portal and merges it into the local
 * submittal repository. PullPaginatedSubmittals builds the query string from the paging, sort,
 * search and filter values and calls TryFetchRemoteEntities. That call turns HTTP status codes and
 * exceptions into a FailedSyncKey next to the result. On an unauthorized response, local data for
 * the project is cleared. Otherwise the remote items are mapped onto matching local models or new
 * ones and upserted, except items whose local copies still hold unsent edits or deletes.
 */
using Common.Events;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Mobile.SubmittalModule.Enums;
using Field.Mobile.SubmittalModule.Services;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Field.Mobile.SubmittalModule.Sync.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Field.Models.PullQueryParams;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Input;
using Unity;
using DralaRix.Telemetry;
using Xamarin.Essentials;
using ISubmittalRepository = Field.Mobile.Common.Repositories.ISubmittalRepository;

namespace Field.Mobile.SubmittalModule.Services
{
    public class SubmittalPaginationService : ISubmittalPaginationService
    {
        #region Dependency Injection
        [Dependency]
        public IEnterpriseService EnterpriseService { get; set; }
        [Dependency]
        public ISubmittalSyncProcessor SubmittalSyncProcessor { get; set; }
        [Dependency]
        public IRestService RestService { get; set; }
        [Dependency]
        public IAppSettingService AppSettingService { get; set; }
        [Dependency]
        public ILogger Logger { get; set; }
        [Dependency]
        public IEventAggregator EventAggregator { get; set; }
        [Dependency]
        public ISubmittalRepository SubmittalRepository { get; set; }
        #endregion

        /// <summary>
        /// The hard cast means any identifier that is not a ProjectIdentifier throws
        /// InvalidCastException here.
        /// </summary>
        private string GetRequestUri(object identifier) => RequestUriBuilder.BuildEndpoint((ProjectIdentifier)identifier, "submittals/ViewModels");

        /// <summary>
        /// Returns an empty string for null parameters, so the request goes to the bare endpoint.
        /// Otherwise the result always starts with "?". Example: Skip=20, Top=10, Sort=Due,
        /// descending, search "a b" gives
        /// "?skip=20&amp;top=10&amp;orderBy=AssigneeDueDate&amp;isDescendingOrderBy=True&amp;titleQuery=a+b",
        /// with the bool printed as "True" and the space encoded as "+".
        /// </summary>
        private async Task<string> GetRequestQueryParams(PaginatedPullQueryParams<SubmittalListFilter> pullSearchParams)
        {
            if (pullSearchParams == null)
            {
                return "";
            }

            List<string> queryParams = new List<string>();
            queryParams.Add($"skip={pullSearchParams.Skip}");
            queryParams.Add($"top={pullSearchParams.Top}");
            // Due is sent as AssigneeDueDate, while every other sort option goes through the
            // column-name converter.
            if (pullSearchParams.Sort == SortOption.Due)
            {
                queryParams.Add($"orderBy=AssigneeDueDate");
            }
            else
            {
                queryParams.Add($"orderBy=" + EnumConverter.SortOptionToTableColumnString(pullSearchParams.Sort));
            }
            queryParams.Add($"isDescendingOrderBy={pullSearchParams.IsDescendingingSort}");
            if (!string.IsNullOrEmpty(pullSearchParams.Search))
            {
                queryParams.Add($"titleQuery={HttpUtility.UrlEncode(pullSearchParams.Search)}");
            }

            var filter = pullSearchParams.EntityFilter;
            if (filter != null)
            {
                // Each state is sent as its own repeated stateFilter parameter using the enum's
                // integer value. A null list adds nothing.
                foreach (var state in filter?.States ?? new List<SubmittalState>())
                {
                    queryParams.Add($"stateFilter={(int)state}");
                }

                foreach (long type in filter?.Types ?? new List<long>())
                {
                    queryParams.Add($"typeFilter={type}");
                }

                // Organization ids are resolved one at a time through awaited lookups, and the
                // encoded organization names are sent rather than the ids.
                foreach (var organizationId in filter?.Organizations ?? new List<int>())
                {
                    var organization = await EnterpriseService.GetOrganizationById(organizationId);
                    queryParams.Add($"organizationNameFilters={HttpUtility.UrlEncode(organization.OrganizationName)}");
                }

                if (filter?.DueDate != null)
                {
                    queryParams.Add($"dateFilter=" + QueryParamHelper.DueDateFilter(filter.DueDate.FilterType, filter.DueDate.FromDate, filter.DueDate.ToDate));
                }
            }
            else
            {
                // The CreatedAt date filter type is sent only when no entity filter is given at
                // all. A filter with no due date sends no date parameter.
                queryParams.Add($"dateFilterType={(int)FilterPrimitives.Type.CreatedAt}");
            }

            var queryParamsString = String.Join("&", queryParams);
            return $"?" + queryParamsString;
        }

        public async Task<int> PullPaginatedSubmittals(ProjectIdentifier projectIdentifier, CancellationToken token, PaginatedPullQueryParams<SubmittalListFilter> searchParams)
        {
            string requestQueryParams = await GetRequestQueryParams(searchParams);
            var requestUri = GetRequestUri(projectIdentifier) + requestQueryParams;

            var response = await TryFetchRemoteEntities<ViewModelsAndCountDTO<SubmittalViewModelDto>>(requestUri, token).ConfigureAwait(false);
            var result = response.Result;
            // Local submittals are read before the status is checked because the unauthorized
            // branch needs them for deletion.
            var localSubmittals = await SubmittalRepository.ReadAllSubmittalsForProject(projectIdentifier.ProjectId, false, token).ConfigureAwait(false);

            // An unauthorized response deletes every submittal read for the project, publishes a
            // sync-failed event for the submittal list and reports zero.
            if (response.Key == FailedSyncKey.UnAuthorized)
            {
                foreach (var submittal in localSubmittals)
                {
                    await SubmittalRepository.Delete(submittal, token).ConfigureAwait(false);
                }
                EventAggregator.GetEvent<SyncFailedEvent<ProjectEntityListIdentifier>>().Publish(new ProjectEntityListIdentifier(projectIdentifier, WorkItemEntityType.Submittal));
                return 0;
            }
            // A null result covers Forbidden, NotFound, server errors, exceptions and
            // cancellation. Local data is left unchanged and zero is returned.
            if (result == null)
            {
                Logger.Log($"Not merging results from Project Submittals fetch since exception was thrown");
                return 0;
            }

            List<SubmittalViewModelDto> remoteSubmittalDtos = result.Items;
            // Only current revisions are kept as merge candidates, so remote items match against
            // those alone and older revisions are never upserted here.
            localSubmittals = localSubmittals.Where(x => x.IsCurrentRevision).ToList();
            // Example: local ids 5 (pending send), 0 (pending delete) and 7. The list becomes [5],
            // and remote items 5, 7 and 9 reduce to 7 and 9, so unsent local changes to 5 are not
            // overwritten.
            List<long> pendingUpdateOrDelete = localSubmittals.Where(x => (x.IsPendingSend || x.IsPendingDelete) && x.Id != 0).Select(x => x.Id).ToList();

            remoteSubmittalDtos = remoteSubmittalDtos.Where(x => !pendingUpdateOrDelete.Any(pending => x.Id == pending)).ToList();
            var submittalToUpdate = MergePaginatedVMsWithLocalSubmittals(remoteSubmittalDtos, localSubmittals);

            await SubmittalRepository.UpsertAll(submittalToUpdate, token);
            // Returns the server's total count for the query, not the number of items upserted on
            // this page.
            return result.Count;
        }

        /// <summary>
        /// Produces one model per remote item, in remote order. A match by Id takes the first local
        /// submittal with that Id and is mapped over in place, so fields the mapping does not set
        /// keep their local values. With no match, a new Submittal is mapped from the DTO.
        /// </summary>
        public List<Submittal> MergePaginatedVMsWithLocalSubmittals(List<SubmittalViewModelDto> remotePaginatedSubmittals, List<Submittal> localSubmittals)
        {
            List<Submittal> models = new List<Submittal>();
            foreach (var remoteSubmittalVM in remotePaginatedSubmittals)
            {
                var localPhoto = localSubmittals.FirstOrDefault(x => x.Id == remoteSubmittalVM.Id);
                if (localPhoto != null) // update local
                {
                    TeamMapper.Instance.Map(remoteSubmittalVM, localPhoto);
                    models.Add(localPhoto);
                }
                else // create local
                {
                    var photoModel = TeamMapper.Instance.Map<Submittal>(remoteSubmittalVM);
                    models.Add(photoModel);
                }
            }
            return models;
        }

        #region Remote Fetching
        /// <summary>
        /// A token cancelled before the call throws here, outside the try, so it reaches the
        /// caller. Cancellation during the request is caught below and reported as ErrorOccured.
        /// </summary>
        protected async Task<SyncIdentifier<TEntity>> TryFetchRemoteEntities<TEntity>(string requestUri, CancellationToken cancellationToken) where TEntity : class
        {
            cancellationToken.ThrowIfCancellationRequested();
            SyncIdentifier<TEntity> fetchResult = new SyncIdentifier<TEntity>()
            {
                SyncModelType = typeof(TEntity)
            };

            try
            {
                MobileResponse<TEntity> results;
                // Only the REST call is timed, with the request URI attached as a telemetry
                // property.
                using (TimeTracker timeTracker = Telemetry.TrackTime("Sync"))
                {
                    timeTracker.Properties?.Add("SyncUri", requestUri);
                    results = await RestService.GetMobileResponse<TEntity>(requestUri, cancellationToken, Field.Mobile.Common.Services.BaseUriType.Portal).ConfigureAwait(false);
                }

                cancellationToken.ThrowIfCancellationRequested();

                // A null response leaves Key at its default and Result unset.
                if (results != null)
                {
                    if (!results.HasError)
                    {
                        fetchResult.Result = results.Result;
                        fetchResult.Key = FailedSyncKey.None;
                    }
                    else
                    {
                        var eventLog = TelemetryPropertyLogBuilder.BuildRestErrorLog(results.ErrorMessage);
                        Telemetry.TrackEvent("Common", GetType().Name, nameof(TryFetchRemoteEntities), eventLog);
                    }
                    // The status switch runs after the HasError branch and overrides it.
                    // Forbidden, Unauthorized and NotFound clear Result even without an error, and
                    // OK sets Key to None even when HasError left Result unset.
                    // InternalServerError and other codes keep what the HasError branch set.
                    switch (results.HttpStatusCode)
                    {
                        case HttpStatusCode.Forbidden:
                            fetchResult.Key = FailedSyncKey.Forbidden;
                            fetchResult.Result = default;
                            break;
                        case HttpStatusCode.Unauthorized:
                            fetchResult.Key = FailedSyncKey.UnAuthorized;
                            fetchResult.Result = default;
                            break;
                        case HttpStatusCode.NotFound:
                            fetchResult.Key = FailedSyncKey.NotFound;
                            fetchResult.Result = default;
                            break;
                        case HttpStatusCode.OK:
                            fetchResult.Key = FailedSyncKey.None;
                            break;
                        case HttpStatusCode.InternalServerError:
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (OperationCanceledException e)
            {
                // Cancellation is logged and turned into a failed result instead of being
                // rethrown, so PullPaginatedSubmittals sees a null result and returns zero.
                Logger.Log("Task cancelled while fetching paginated remote Submittals: " + e.Message);
                fetchResult.Result = default;
                fetchResult.Key = FailedSyncKey.ErrorOccured;
            }
            catch (Exception e)
            {
                Logger.Log("Exception fetching remote data: " + e.Message);
                Telemetry.TrackException("LogException", e, new Dictionary<string, string>());
                fetchResult.Result = default;
                fetchResult.Key = FailedSyncKey.ErrorOccured;
            }

            // Logged on every path, including failures, after the request finishes.
            Logger.Log($"Finished pagination for Submittals");
            return fetchResult;
        }

        #endregion
    }
}
