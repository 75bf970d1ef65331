/*
 * Declares storage operations for RFI responses. It reads the responses of one RFI, finds
 * responses pending send or with send errors, applies server updates, marks send failures and
 * deletes all responses of an RFI.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
using SQLite;
namespace Field.Mobile.Common.Repositories
{
	public interface IResponseRepository : IRepository<Response>
	{
		Task<List<Response>> ReadRfiResponses(long rfiId, CancellationToken token);
		Task<List<Response>> GetAllRecordsPendingSend(CancellationToken token);
		Task<List<Response>> GetAllRecordsWithSendError(CancellationToken token);
		Task<List<Response>> GetAllRecordsPendingSendForRfi(long id, CancellationToken token = default);
		Task UpdateFromServer(Response response, CancellationToken token);
		Task UpdateFailedToSend(Response response, CancellationToken token);
		/// <summary>
		/// The optional SQLiteConnection lets the delete run on a connection the caller supplies,
		/// and the call returns an int.
		/// </summary>
		Task<int> DeleteResponsesByRfiId(long rfiId, CancellationToken token, SQLiteConnection transaction = null);
	}
}
