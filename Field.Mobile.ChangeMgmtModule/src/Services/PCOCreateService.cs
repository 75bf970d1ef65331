/*
 * Reacts to change-management notifications pushed over SignalR and confirms local potential
 * change orders and their items once the server acknowledges them. Init subscribes
 * OnSignalRNotification to ChangeSignalRNotificationEvent. Each message's command text picks a
 * handler, and its correlation id finds the pending record by its SignalR message id. Handlers
 * mark the record sent, clear that id and save it, or delete the item for a removal, then publish
 * a Prism event so listeners can refresh. Unity sets every collaborator as a property after
 * construction, so Init has to run after injection.
 */
using System;
using System.Threading.Tasks;

using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;

using Prism.Events;

using Unity;

using ILogger = Field.Mobile.Common.Services.Interfaces.ILogger;
using PCOView = Field.Models.PCOView;
using PCO = Field.Models.PCO;
using PCOItem = Field.Models.PCOItem;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Mobile.Common.Enums;

namespace Field.Mobile.ChangeMgmtModule.Services
{
    public class PCOCreateService : Interfaces.IPCOCreateService
    {
        [Dependency]
        public ISignalRService SignalRService { get; set; }

        [Dependency]
        public IEventAggregator EventAggregator { get; set; }

        [Dependency]
        public IPCOViewRepository PCOViewRepository { get; set; }

        [Dependency]
        public IPCORepository PCORepository { get; set; }

        [Dependency]
        public IPCOItemRepository PCOItemRepository { get; set; }

        [Dependency]
        public ILogger Logger { get; set; }

        [Dependency]
        public ISyncManager SyncManager { get; set; }

        /// <summary>
        /// Call once after Unity has set the properties; each further call adds another
        /// subscription, and each notification would then be handled once per subscription.
        /// </summary>
        public void Init()
        {
            // Prism runs this lambda as a plain Action, so the publisher does not wait for the
            // handling to finish; OnSignalRNotification catches and logs its own exceptions.
            EventAggregator.GetEvent<ChangeSignalRNotificationEvent>()
                .Subscribe(async x => await OnSignalRNotification(x));
        }

        /// <summary>
        /// Looks up the PCO view by its client id and, if found, publishes PostProjectItemEvent
        /// with the same project item identifier that the create acknowledgement builds; nothing is
        /// published when no view matches.
        /// </summary>
        protected async Task PublishItemPostedEvent(Guid pcoId)
        {
            var pco = await PCOViewRepository.ReadByClientId(pcoId).ConfigureAwait(false);

            if (pco != null)
            {
                var itemIdentifier = new ProjectItemIdentifier
                {
                    ProjectIdentifier =
                        new ProjectIdentifier
                        {
                            ProjectId = pco.ProjectId, EnterpriseId = pco.EnterpriseId, BusinessUnitId = pco.BusinessUnitId
                        },
                    ItemClientId = pco.ClientId,
                    ItemEntityType = WorkItemEntityType.PCO
                };

                EventAggregator.GetEvent<PostProjectItemEvent>().Publish(
                    new ProjectItemPostStateChanged(false, false, itemIdentifier, false));
            }
        }

        private async Task OnSignalRNotification(ChangeSignalRDeliveryMessage message)
        {
            // Every handler finds its record by the correlation id, so a message without one is
            // dropped.
            if (message == null || !message.CorrelationId.HasValue)
                return;

            try
            {
                // Matching ignores case, so "createpotentialchangeorder" selects
                // CreatePotentialChangeOrder. Text that names no member throws ArgumentException,
                // which the general catch below logs. A parsed command that has no case in the
                // switch is ignored.
                var command = Enum.Parse(typeof(ChangeSignalRCommand), message.Command, true);
                switch (command)
                {
                    case ChangeSignalRCommand.CreatePotentialChangeOrder:
                        await PCOCreatedEventRecieved(message.CorrelationId.Value).ConfigureAwait(false);
                        break;
                    case ChangeSignalRCommand.UpdatePotentialChangeOrderHeader:
                        await PCOUpdated(message.CorrelationId.Value).ConfigureAwait(false);
                        break;
                    case ChangeSignalRCommand.UpdatePotentialChangeOrderItem:
                        await PCOItemUpdate(message.CorrelationId.Value).ConfigureAwait(false);
                        break;
                    case ChangeSignalRCommand.RemovePotentialChangeOrderItem:
                        await PCOItemRemoved(message.CorrelationId.Value).ConfigureAwait(false);
                        break;
                }
            }
            catch (OperationCanceledException)
            {
                Logger?.Log($"PCOCreateService.OnSignalRNotification: Operation cancelled");
            }
            catch (Exception e)
            {
                // Any failure, including a repository error, ends here and is only logged; the
                // notification is not handled again.
                Logger?.Log($"{nameof(PCOCreateService)}.{nameof(OnSignalRNotification)}: Exception caught: {e}");
            }
        }

        /// <summary>
        /// Acknowledges a create on the view repository. The view is saved as sent first, then a
        /// background pull for that PCO starts and PostProjectItemEvent is published. If no view
        /// carries this SignalR id, nothing happens.
        /// </summary>
        protected async Task PCOCreatedEventRecieved(Guid correlationId)
        {
            var pco = await PCOViewRepository.GetPCOBySignalRId(correlationId, default).ConfigureAwait(false);

            if (pco != null)
            {
                pco.MarkAsSent();
                // Clearing the SignalR id before the upsert means the stored record no longer
                // carries the id of the send that was just acknowledged.
                pco.SignalRMessageId = null;
                await PCOViewRepository.Upsert(pco).ConfigureAwait(false);

                var itemIdentifier = new ProjectItemIdentifier
                {
                    ProjectIdentifier =
                        new ProjectIdentifier
                        {
                            ProjectId = pco.ProjectId, EnterpriseId = pco.EnterpriseId, BusinessUnitId = pco.BusinessUnitId
                        },
                    ItemClientId = pco.ClientId,
                    ItemEntityType = WorkItemEntityType.PCO
                };

                // Called without await, so the pull is not finished when the event below is
                // published.
                SyncManager.StartBackgroundPull<PCOView, ProjectItemIdentifier>(itemIdentifier, true, true, false);

                EventAggregator.GetEvent<PostProjectItemEvent>().Publish(
                    new ProjectItemPostStateChanged(false, false, itemIdentifier, false));
            }
        }

        /// <summary>
        /// Acknowledges an item update: the item found by SignalR id is marked sent and saved, then
        /// PCOUpdateEvent is published with its parent PCOId, its Id and ChangeEventType.Item.
        /// </summary>
        protected async Task PCOItemUpdate(Guid correlationId)
        {
            var pcoItem = await PCOItemRepository.GetPCOItemBySignalRId(correlationId, default).ConfigureAwait(false);

            if (pcoItem != null)
            {
                var pco = await PCORepository.ReadByClientId(correlationId).ConfigureAwait(false);

                pcoItem.MarkAsSent();
                pcoItem.SignalRMessageId = null;
                await PCOItemRepository.Upsert(pcoItem).ConfigureAwait(false);

                EventAggregator.GetEvent<PCOUpdateEvent>().Publish(
                    new ChangePostStateChanged(pcoItem.PCOId, pcoItem.Id, true, false, ChangeEventType.Item));
            }
        }

        /// <summary>
        /// Acknowledges an item removal: unlike the update path, the local item is deleted rather
        /// than marked sent.
        /// </summary>
        protected async Task PCOItemRemoved(Guid correlationId)
        {
            var pcoItem = await PCOItemRepository.GetPCOItemBySignalRId(correlationId, default).ConfigureAwait(false);

            if (pcoItem != null)
            {
                var pco = await PCORepository.ReadByClientId(correlationId).ConfigureAwait(false);

                // The delete completes before PCODeleteEvent is published.
                await PCOItemRepository.Delete(pcoItem, default).ConfigureAwait(false);

                // When Id is Guid.Empty, ClientId is published instead; for example, an empty Id
                // and a ClientId of X report X.
                var itemId = pcoItem.Id != Guid.Empty ? pcoItem.Id : pcoItem.ClientId;
                EventAggregator.GetEvent<PCODeleteEvent>().Publish(
                    new ChangePostStateChanged(pcoItem.PCOId, itemId, true, false, ChangeEventType.Item));
            }
        }

        /// <summary>
        /// Handles a header change; the event carries only the order's client id and the PCO
        /// type, with no item id.
        /// </summary>
        protected async Task PCOUpdated(Guid correlationId)
        {
            // Header updates read and write through PCORepository, not the view repository the
            // create path uses.
            var pco = await PCORepository.GetPCOBySignalRId(correlationId, default).ConfigureAwait(false);

            if (pco != null)
            {
                pco.MarkAsSent();
                pco.SignalRMessageId = null;
                await PCORepository.Upsert(pco).ConfigureAwait(false);

                EventAggregator.GetEvent<PCOUpdateEvent>().Publish(
                    new ChangePostStateChanged(pco.ClientId, true, false, ChangeEventType.PCO));
            }
        }
    }
}
