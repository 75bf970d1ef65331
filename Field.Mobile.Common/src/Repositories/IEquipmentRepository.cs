/*
 * Declares equipment data access: listing an enterprise's equipment, reading one item by id or by
 * description string, listing records pending send or with a send error, and applying a server
 * update or a send failure to a given item.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;

namespace Field.Mobile.Common.Repositories
{
	public interface IEquipmentRepository : IRepository<Equipment>
	{
		Task<List<Equipment>> ReadAllEquipmentForEnterprise(int enterpriseId, CancellationToken token);

		Task<Equipment> ReadEquipmentById(long equipmentId, CancellationToken token);
		
		Task<Equipment> ReadEquipmentByDescription(string equipmentDescription, CancellationToken token);

		Task<List<Equipment>> GetAllRecordsPendingSend(CancellationToken token);
		Task<List<Equipment>> GetAllRecordsWithSendError(CancellationToken token);
		Task UpdateFromServer(Equipment equipment, CancellationToken token);
		Task UpdateFailedToSend(Equipment equipment, CancellationToken token);
	}
}
