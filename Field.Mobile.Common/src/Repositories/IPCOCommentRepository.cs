/*
 * Declares PCOComment data access: listing comments by PCO Guid, listing records pending send with
 * an includePendingDelete flag that defaults to false, and listing records with send errors.
 */
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
	public interface IPCOCommentRepository : IRepository<PCOComment>
	{
		Task<List<PCOComment>> ReadPCOCommentsByPCOId(
			Guid PCOId,
			CancellationToken token);

		Task<List<PCOComment>> GetAllRecordsPendingSend(CancellationToken token, bool includePendingDelete = false);
		Task<List<PCOComment>> GetAllRecordsWithSendError(CancellationToken token);
	}
}
