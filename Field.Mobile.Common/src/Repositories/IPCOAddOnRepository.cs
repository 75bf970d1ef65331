/*
 * Declares data access for PCOAddOn records tied to a PCO Guid or a PCO item Guid. It reads them,
 * deletes them (optionally on a caller's SQLite connection), and lists pending records, records
 * pending send and records with send errors.
 */
using Field.Mobile.Common.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using SQLite;

namespace Field.Mobile.Common.Repositories
{
	public interface IPCOAddOnRepository : IRepository<PCOAddOn>
	{
		Task<int> DeletePCOAddOnByPCOId(
			Guid PCOId,
			CancellationToken token, 
			SQLiteConnection transaction = null);

		Task<List<PCOAddOn>> ReadPCOAddOnsByPCOId(
		Guid PCOId,
		CancellationToken token,
		bool includePendingDelete = true);

		Task<List<PCOAddOn>> ReadPCOAddOnsByPCOItemId(
			Guid pcoItemId,
			CancellationToken token);

		Task<List<PCOAddOn>> GetAllPendingRecords(CancellationToken token);
		Task<List<PCOAddOn>> GetAllRecordsPendingSend(CancellationToken token);
		Task<List<PCOAddOn>> GetAllRecordsWithSendError(CancellationToken token);
	}
}
