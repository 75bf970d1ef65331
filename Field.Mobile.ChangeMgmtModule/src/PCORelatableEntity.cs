/*
 * Exposes PCOs as records that other work items can be linked to. Project-wide lists come from the
 * PCO view service and single lookups from the PCO view repository by client id. Both kinds of
 * result are turned into RelatedRecord objects by one shared mapper. It also starts a background
 * pull of PCO views and returns the relations endpoints used to create or delete a link.
 */
using Field.DTOs.Enums;
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;
using Field.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Field.Mobile.ChangeMgmtModule
{
    public class PCORelatableEntity : IRelatableEntity
    {
        private readonly IPCOViewService _pcoViewService;
        private ISyncManager _syncManager;
        private IPCOViewRepository _pcoViewRepository;

        public WorkItemEntityType EntityType => WorkItemEntityType.PCO;

        public string EntityTypeDisplay => ChangeMgmtLocalization.PCO;

        public string EntityTypePluralDisplay => ChangeMgmtLocalization.PCOs;

        /// <summary>
        /// PCOs may appear as the target of a relation.
        /// </summary>
        public bool CanBeRelatedTo => true;

        public Type SyncType => typeof(PCOView);

        public PCORelatableEntity(IPCOViewRepository pcoViewRepository, ISyncManager syncManager, IPCOViewService pcoViewService)
        {
            _pcoViewService = pcoViewService;
            _syncManager = syncManager;
            _pcoViewRepository = pcoViewRepository;
        }

        public async Task<List<RelatedRecord>> GetRelatableRecordsForProject(ProjectIdentifier project)
        {
            // This method takes no cancellation token, so the service call runs with
            // CancellationToken.None; ConfigureAwait(false) lets the continuation run off the
            // captured context.
            var pcos = await _pcoViewService.GetPCOViewsByProjectId(project.ProjectId, System.Threading.CancellationToken.None).ConfigureAwait(false);
            // Each PCO view becomes one record, in the order the service returned them.
            return pcos.Select(x => CreateRelatedFromPCO(x)).ToList();
        }

        public async Task<RelatedRecord> CreateRelatableRecordForItemIdentifier(ProjectItemIdentifier itemIdentifier, System.Threading.CancellationToken token)
        {
            // Looks the PCO up by the item's client id; when none matches, the method returns null
            // instead of a record.
            var pco = await _pcoViewRepository.ReadByClientId(itemIdentifier.ItemClientId, token).ConfigureAwait(false);
            RelatedRecord record = null;
            if (pco != null)
            {
                record = CreateRelatedFromPCO(pco);
            }

            return record;
        }

        private RelatedRecord CreateRelatedFromPCO(PCOView view)
        {
            // OtherEntityId holds the client id as text rather than the server Id, and the PCO
            // Number is the display string, so ClientId fills two fields in different forms.
            return new RelatedRecord()
            {
                OtherEntityId = view.ClientId.ToString(),
                OtherEntityDisplayString = view.Number,
                OtherEntityTypeId = (int)WorkItemEntityType.PCO,
                OtherEntityClientId = view.ClientId
            };
        }

        public void SyncItems(ProjectIdentifier identifier)
        {
            // Delegates to the sync manager's generic background pull for PCOView, scoped to this
            // project; the two flags keep whatever meaning ISyncManager gives them.
            _syncManager.StartBackgroundPull<PCOView>(false, identifier, true);
        }

        public async Task<string> GetRelatedRecordCreateUri(string entityId)
        {
            // The URI is a fixed relations endpoint built by RequestUriBuilder and is the same for
            // every entityId; Task.FromResult means no real asynchronous work happens.
            return await Task.FromResult(RequestUriBuilder.BuildEndpoint("relations", "UpsertRelationship"));
        }

        public async Task<string> GetRelatedRecordDeleteUri(string entityId)
        {
            // Pairs with the create URI, using the same relations controller with the
            // DeleteRelationship action.
            return await Task.FromResult(RequestUriBuilder.BuildEndpoint("relations", "DeleteRelationship"));
        }

        public async Task<string> GetEntityIdForClientId(Guid clientId, System.Threading.CancellationToken token)
        {
            PCOView pco = await _pcoViewRepository.ReadByClientId(clientId, token);
            // Returns the server Id as text only when a record exists and its Id is not
            // Guid.Empty; a missing record and an empty Id both give null.
            return pco != null ? (pco.Id != Guid.Empty ? pco.Id.ToString() : null) : null;
        }

        public async Task<RelatedRecord> GetSingleEntityByClientId(Guid clientId, ProjectIdentifier identifier, System.Threading.CancellationToken token)
        {
            // Like CreateRelatableRecordForItemIdentifier, an unknown client id yields null.
            var pco = await _pcoViewRepository.ReadByClientId(clientId, token);
            return pco != null ? CreateRelatedFromPCO(pco) : null;
        }
    }
}
