/*
 * Exposes submittals as records other work items can be linked to. It lists a project's submittals
 * through the submittal service, looks single submittals up by client id in the local repository,
 * and converts each one into a RelatedRecord carrying its ids and display text. Sync requests
 * start a background pull of submittals for the project, and the relationship create and delete
 * URIs are fixed relations endpoints that don't depend on the entity id passed in.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Field.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Field.Mobile.SubmittalModule
{

    public class SubmittalRelatableEntity : IRelatableEntity
    {
        private ISubmittalService _submittalService;
        private ISubmittalCustomResourceService _submittalCustomResourceService;
        private ISyncManager _syncManager;
        private ISubmittalRepository _submittalRepository;

        public WorkItemEntityType EntityType => WorkItemEntityType.Submittal;

        public string EntityTypeDisplay => Strings.SubmittalLocalization.Submittal;

        public string EntityTypePluralDisplay => Strings.SubmittalLocalization.Submittals;

        /// <summary>
        /// Submittals can always be chosen as the other side of a relationship.
        /// </summary>
        public bool CanBeRelatedTo { get => true; }

        /// <summary>
        /// Names the synced model type for this entity.
        /// </summary>
        public Type SyncType => typeof(Submittal); 

        public SubmittalRelatableEntity(ISubmittalService submittalService,
                                        ISyncManager syncManager,
                                        ISubmittalRepository submittalRepository,
                                        ISubmittalCustomResourceService submittalCustomResourceService)
        {
            _submittalService = submittalService;
            _syncManager = syncManager;
            _submittalRepository = submittalRepository;
            _submittalCustomResourceService = submittalCustomResourceService;
        }

        public async Task<List<Field.Models.RelatedRecord>> GetRelatableRecordsForProject(ProjectIdentifier project)
        {
            // Reads the project's submittals sorted by modification time, and only the returned
            // page of entities is used below.
            var submittals = await _submittalService.GetSubmittalsAsync(project.ProjectId, Field.Models.PullQueryParams.SortOption.Modified, true, System.Threading.CancellationToken.None).ConfigureAwait(false);
            // Custom resources of type "WorkItemCustomState" are loaded for the project's
            // enterprise and passed to the converter.
            var customResources = await _submittalCustomResourceService.GetCustomResourcesByResourceTypeAsync(project.EnterpriseId, "WorkItemCustomState", System.Threading.CancellationToken.None).ConfigureAwait(false);
            // Yields one related record per submittal in the page, keeping the service's order.
            return submittals.PagedEntities.Select(x => CreateRelatedFromSubmittal(x, customResources)).ToList();
        }

        public async Task<RelatedRecord> CreateRelatableRecordForItemIdentifier(ProjectItemIdentifier itemIdentifier, System.Threading.CancellationToken token)
        {
            // Reads from the local repository by client id; when nothing is found the method
            // returns null instead of a record.
            var submittal = await _submittalRepository.ReadByClientId(itemIdentifier.ItemClientId, token).ConfigureAwait(false);
            var customResources = await _submittalCustomResourceService.GetCustomResourcesByResourceTypeAsync(itemIdentifier.EnterpriseId, "WorkItemCustomState", System.Threading.CancellationToken.None).ConfigureAwait(false);
            RelatedRecord record = null;
            if (submittal != null)
                record = CreateRelatedFromSubmittal(submittal, customResources);
            return record;
        }

        private RelatedRecord CreateRelatedFromSubmittal(Submittal submittal, List<CustomResourceString> customResources)
        {
            // The server Id is stored as a string, and the client id, project, enterprise and
            // business unit are copied so the record can be matched on either id.
            return new RelatedRecord()
            {
                OtherEntityId = submittal.Id.ToString(),
                OtherEntityDisplayString = submittal.RelatedRecordDisplay,
                OtherEntityTypeId = (int)WorkItemEntityType.Submittal,
                OtherEntityClientId = submittal.ClientId,
                ProjectId = submittal.ProjectId,
                EnterpriseId = submittal.EnterpriseId,
                BusinessUnitId = submittal.BusinessUnitId
            };
        }

        public void SyncItems(ProjectIdentifier identifier)
        {
            // Starts a background pull of submittals for the given project instead of waiting for
            // results.
            _syncManager.StartBackgroundPull<Submittal>(false, identifier, true);
        }

        public async Task<string> GetRelatedRecordCreateUri(string entityId)
        {
            // The entity id is not used; the value is built synchronously and wrapped in a
            // completed task.
            var uri = await Task.FromResult(RequestUriBuilder.BuildEndpoint("relations", "UpsertRelationship"));
            return uri;
        }

        public async Task<string> GetRelatedRecordDeleteUri(string entityId)
        {
            // Deletion uses the same relations controller with its DeleteRelationship action.
            var uri = await Task.FromResult(RequestUriBuilder.BuildEndpoint("relations", "DeleteRelationship"));
            return uri;
        }

        public async Task<string> GetEntityIdForClientId(Guid clientId, System.Threading.CancellationToken token)
        {
            var submittal = await _submittalRepository.ReadByClientId(clientId, token);
            // Returns null both when the client id is unknown and when the stored Id is 0, so Id
            // 42 gives "42" but Id 0 never gives "0".
            return submittal != null ? (submittal.Id == 0 ? null : submittal.Id.ToString()) : null;
        }

        public async Task<RelatedRecord> GetSingleEntityByClientId(Guid clientId, ProjectIdentifier identifier, System.Threading.CancellationToken token)
        {
            var submittal = await _submittalRepository.ReadByClientId(clientId, token);
            // The resources are fetched before the null check, so a lookup for an unknown client
            // id still makes this call.
            var customResources = await _submittalCustomResourceService.GetCustomResourcesByResourceTypeAsync(identifier.EnterpriseId, "WorkItemCustomState", System.Threading.CancellationToken.None).ConfigureAwait(false);
            // An unknown client id yields null, matching CreateRelatableRecordForItemIdentifier.
            if (submittal == null)
                return null;
            return CreateRelatedFromSubmittal(submittal, customResources);
        }
    }
}
