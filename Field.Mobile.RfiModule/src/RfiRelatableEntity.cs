/*
 * Exposes RFIs as targets of related-record links. A project's RFIs, deleted ones included, come
 * from the RFI service, while single RFIs are looked up in the local repository by client id. Both
 * paths are mapped to a RelatedRecord by one shared helper. The class also starts background pulls
 * of RFIs and supplies the relations endpoints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs.Enums;
using Field.Mobile.Common.Converters;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.RfiModule.Services.Interfaces;
using Field.Models;
using Field.Models.PullQueryParams;
using Field.Strings;

namespace Field.Mobile.RfiModule
{
    public class RfiRelatableEntity : IRelatableEntity
    {
        readonly IRfiService _rfiService;

        ISyncManager _syncManager;
        IRfiRepository _rfiRepository;

        public WorkItemEntityType EntityType => WorkItemEntityType.Rfi;
        public string EntityTypeDisplay => RfiLocalization.Rfi_Prefix;

        public string EntityTypePluralDisplay => RfiLocalization.RFIs;

        public bool CanBeRelatedTo => true;

        public Type SyncType => typeof(Rfi);


        public RfiRelatableEntity(IRfiService rfiService, 
                                  ISyncManager syncManager,
                                  IRfiRepository rfiRepository)
        {
            _rfiService = rfiService;
            _syncManager = syncManager;
            _rfiRepository = rfiRepository;
        }

        public async Task<List<RelatedRecord>> GetRelatableRecordsForProject(ProjectIdentifier project)
        {
            // includeDeleted is true, so deleted RFIs can be listed as relatable too. Only the
            // PagedEntities of the result are mapped.
            var rfis = await _rfiService.GetRfiLogAsync(project.ProjectId, SortOption.Number, false, CancellationToken.None, includeDeleted: true).ConfigureAwait(false);
            var statusConverter = new WorkflowStateToStringConverter();
            return rfis.PagedEntities.Select(x => CreateRelatedFromRfi(x, statusConverter)).ToList();
        }

        public async Task<RelatedRecord> CreateRelatableRecordForItemIdentifier(ProjectItemIdentifier itemIdentifier, CancellationToken token)
        {
            // A missing RFI leaves the record null, and null is returned.
            var rfi = await _rfiRepository.ReadByClientId(itemIdentifier.ItemClientId, token).ConfigureAwait(false);
            
            var statusConverter = new WorkflowStateToStringConverter();
            RelatedRecord record = null;
            if (rfi != null)
            {
                record = CreateRelatedFromRfi(rfi, statusConverter);
            }

            return record;
        }


        RelatedRecord CreateRelatedFromRfi(Rfi rfi, WorkflowStateToStringConverter statusConverter)
        {
            // The server Id is turned into a string as it is. Unlike GetEntityIdForClientId, an Id
            // of 0 is kept here as "0".
            return new RelatedRecord
            {
                OtherEntityId = rfi.Id.ToString(),
                OtherEntityDisplayString = rfi.RelatedRecordDisplay,
                OtherEntityTypeId = (int)WorkItemEntityType.Rfi,
                OtherEntityClientId = rfi.ClientId,
            }; 
        }

        public void SyncItems(ProjectIdentifier identifier)
        {
            // Starts a background pull of Rfi records for the project and returns without waiting
            // for the pull.
            _syncManager.StartBackgroundPull<Rfi>(false, identifier);
        }

        public async Task<string> GetRelatedRecordCreateUri(string entityId)
        {
            // entityId is not part of the endpoint; the same upsert endpoint is returned for every
            // RFI.
            return await Task.FromResult(RequestUriBuilder.BuildEndpoint("relations", "UpsertRelationship"));
        }

        public async Task<string> GetRelatedRecordDeleteUri(string entityId)
        {
            return await Task.FromResult(RequestUriBuilder.BuildEndpoint("relations", "DeleteRelationship"));
        }

        public async Task<string> GetEntityIdForClientId(Guid clientId,
                                                   CancellationToken token)
        {
            var rfi = await _rfiRepository.ReadByClientId(clientId, token);
            // Returns null both when no RFI is found and when its Id is 0. An RFI with Id 42 gives
            // "42"; a missing one makes rfi?.Id null, the comparison is false, and
            // rfi?.Id.ToString() is null.
            return rfi?.Id == 0 ? null : rfi?.Id.ToString();
        }

        public async Task<RelatedRecord> GetSingleEntityByClientId(Guid clientId, 
                                                   ProjectIdentifier identifier, 
                                                   CancellationToken token)
        {
            var rfi = await _rfiRepository.ReadByClientId(clientId, token);
            var statusConverter = new WorkflowStateToStringConverter();
            // Returns null when no RFI has this client id.
            return rfi == null ? null : CreateRelatedFromRfi(rfi, statusConverter);
        }
    }
}
