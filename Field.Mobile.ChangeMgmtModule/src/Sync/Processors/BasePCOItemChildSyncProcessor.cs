using System;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.ChangeMgmtModule.Helpers.Interface;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Processors;
using Field.Models;
using Unity;

namespace Field.Mobile.ChangeMgmtModule.Sync.Processors
{
    /// <summary>
    /// Shared parts of the processors that send the costs, add-ons and markups of a change order
    /// line item. These come down with their change order's details, so pull does nothing here.
    /// </summary>
    public abstract class BasePCOItemChildSyncProcessor<TRepository, TModel> : BaseSyncProcessor<TRepository, TModel>
        where TRepository : IRepository<TModel>
        where TModel : ISyncableModel
    {
        [Dependency]
        public IPCOItemRepository PCOItemRepository { get; set; }

        [Dependency]
        public IPCOViewRepository PCOViewRepository { get; set; }

        [Dependency]
        public IPCOHelper PCOHelper { get; set; }

        public override Task Pull(bool userRequested, object identifier, CancellationToken token)
        {
            return Task.CompletedTask;
        }

        protected override string GetRequestUri(object identifier)
        {
            return RequestUriBuilder.BuildEndpoint((ProjectIdentifier)identifier, "change/ChangeOrders");
        }

        /// <summary>
        /// The project of the change order and its line item. The item is null when the change
        /// order or the item is not stored here, or the item has not reached the server yet, so
        /// its children wait for a later push.
        /// </summary>
        protected async Task<(ProjectIdentifier, PCOItem)> CreateProjectIdentifier(Guid pcoId, Guid pcoItemClientId, CancellationToken token)
        {
            PCOView pcoView = await PCOViewRepository.ReadByClientId(pcoId, token).ConfigureAwait(false);
            if (pcoView == null)
            {
                return (new ProjectIdentifier(), null);
            }

            ProjectIdentifier projectIdentifier = new ProjectIdentifier()
            {
                EnterpriseId = pcoView.EnterpriseId,
                ProjectId = pcoView.ProjectId,
                BusinessUnitId = pcoView.BusinessUnitId
            };

            PCOItem pcoItem = await PCOItemRepository.ReadByClientId(pcoItemClientId, token).ConfigureAwait(false);
            return (projectIdentifier, pcoItem == null || pcoItem.Id == Guid.Empty ? null : pcoItem);
        }

        /// <summary>
        /// The endpoint of one action on the children of a line item, such as "Costs/Create".
        /// </summary>
        protected string BuildEndpointUri(ProjectIdentifier projectIdentifier, Guid pcoId, Guid pcoItemId, string action)
        {
            return RequestUriBuilder.BuildEndpoint(projectIdentifier, $"Change/ChangeOrders/{pcoId}/ChangeOrderItems/{pcoItemId}/{action}");
        }
    }
}
