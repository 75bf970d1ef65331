/*
 * Reads and saves equipment through the injected repository, with each call cancellable by either
 * the caller's token or BaseService's Token. Lookups by id, client id or description return null
 * on cancellation. The enterprise list returns an empty list both on cancellation and when the
 * repository gives null. SendEquipment stores a record marked for sending, then asks the sync
 * manager to push it in the background.
 */
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Unity;

namespace Field.Mobile.Common.Services
{
    public class EquipmentService : BaseService, IEquipmentService
    {

        [Dependency]
        public IEquipmentRepository EquipmentRepository { get; set; }

        public async Task<List<Equipment>> GetEnterpriseEquipment(int enterpriseId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var equipment = await EquipmentRepository
                        .ReadAllEquipmentForEnterprise(enterpriseId, linkedCts.Token)
                        .ConfigureAwait(false);

                    // With this null check, callers of this method always get a list, never null.
                    return equipment ?? new List<Equipment>();
                }
                catch (System.OperationCanceledException)
                {
                    return new List<Equipment>();
                }
            }
        }

        public async Task<Equipment> GetEquipmentById(long equipmentId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var equipment = await EquipmentRepository
                        .ReadEquipmentById(equipmentId, linkedCts.Token)
                        .ConfigureAwait(false);

                    return equipment;
                }
                catch (System.OperationCanceledException)
                {
                    return null;
                }
            }
        }

        public async Task<Equipment> GetEquipmentByClientId(Guid equipmentClientId, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var equipment = await EquipmentRepository
                        .ReadByClientId(equipmentClientId, linkedCts.Token)
                        .ConfigureAwait(false);

                    return equipment;
                }
                catch (System.OperationCanceledException)
                {
                    return null;
                }
            }
        }

        public async Task<Equipment> GetEquipmentFromDescription(string description, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // When several records share a description, the repository decides which one
                    // comes back.
                    return await EquipmentRepository.ReadEquipmentByDescription(description, linkedCts.Token);
                }
                catch (System.OperationCanceledException)
                {
                    return null;
                }
            }
        }

        public async Task SendEquipment(Equipment Equipment, CancellationToken token = default)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    // Marking comes before Upsert so the stored copy carries the sending state;
                    // the mark stays on the passed object even if the upsert is then cancelled.
                    Equipment.MarkForSending();
                    await EquipmentRepository.Upsert(Equipment, linkedCts.Token);

                    // Reached only after the upsert finishes, so a cancelled save starts no push;
                    // the cancellation is swallowed and the task completes normally, so callers
                    // cannot tell it from a finished send.
                    SyncManager.StartBackgroundPush(true);
                }
                catch (System.OperationCanceledException)
                { }
            }
        }
    }
}
