/*
 * Declares Equipment lookups and sending: lists for an enterprise, single items by long id, client
 * Guid or description text, and a send call taking one Equipment.
 */
using Field.Mobile.Common.Sync;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using Field.DTOs;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.ViewModels;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface IEquipmentService
    {
        Task<List<Equipment>> GetEnterpriseEquipment(int enterpriseId, CancellationToken token = default);
        Task<Equipment> GetEquipmentById(long equipmentId, CancellationToken token = default);
        Task<Equipment> GetEquipmentByClientId(Guid equipmentClientId, CancellationToken token = default);
        Task<Equipment> GetEquipmentFromDescription(string description, CancellationToken token = default);
        /// <summary>
        /// The parameter is named Equipment, the same as its type, and every method defaults its
        /// token.
        /// </summary>
        Task SendEquipment(Equipment Equipment, CancellationToken token = default);
    }
}
