/*
 * Manages PCO records in SQLite: lookups by Id, ClientId or SignalRMessageId, a list of records
 * pending send, and a cascading delete. DeletePCOById runs inside one transaction and passes its
 * connection to five child repositories injected by Unity, then removes the PCO row itself,
 * summing the affected row counts. The child repositories must be injected before that delete is
 * called.
 */
using Field.Models;
using Field.Mobile.Common.Repositories;
using SQLite;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Unity;

namespace Field.Mobile.DatabaseModule.Repositories.PCOs
{
	public class PCORepository : BaseRepository<PCO, Guid>, IPCORepository
	{
		#region PROPERTIES

		/// <summary>
		/// Unity fills these properties when it resolves the repository; on an instance built any
		/// other way they remain null and DeletePCOById would fail on first use.
		/// </summary>
		[Dependency]
		public IPCOItemRepository PCOItemRepository { get; set; }

		[Dependency]
		public IPCOTotalRepository PCOTotalRepository { get; set; }

		[Dependency]
		public IPCOAddOnRepository PCOAddOnRepository { get; set; }

		[Dependency]
		public IPCOMarkupRepository PCOMarkupRepository { get; set; }

		[Dependency]
		public IPCOCostRepository PCOCostRepository { get; set; }

		#endregion

		#region METHODS

		//deletes a PCO and all of it's associated information
		public async Task<int> DeletePCOById(Guid pcoId, CancellationToken token)
		{
			// Captured by the lambda and added to after each delete. For example, 3 items, 1
			// total, no add-ons, markups or costs, and the PCO gives 5.
			var deleteCount = 0;
			// Children are deleted before the parent row, and every call receives trans so all six
			// deletes run on the same transaction connection.
			await RunInTransaction(async (trans) =>
			{
				//delete pco item
				deleteCount += await PCOItemRepository.DeletePCOItemsByPCOId(pcoId, token, trans).ConfigureAwait(false);

				//delete pco total
				deleteCount += await PCOTotalRepository.DeletePCOTotalsByPCOId(pcoId, token, trans).ConfigureAwait(false);

				//delete pco add on
				deleteCount += await PCOAddOnRepository.DeletePCOAddOnByPCOId(pcoId, token, trans).ConfigureAwait(false);

				//delete pco markup
				deleteCount += await PCOMarkupRepository.DeletePCOMarkupByPCOId(pcoId, token, trans).ConfigureAwait(false);

				//delete pco cost
				deleteCount += await PCOCostRepository.DeletePCOCostByPCOId(pcoId, token, trans).ConfigureAwait(false);

				//delete pco
				deleteCount += await DeleteById(pcoId, token, trans).ConfigureAwait(false);

			}, token).ConfigureAwait(false);

			return deleteCount;
		}

		private async Task<int> DeleteById(Guid pcoId, CancellationToken token, SQLiteConnection transaction = null)
		{
			var sql = @"DELETE
                         FROM PCO
                         WHERE Id = ?";

			// With a transaction connection, Execute runs synchronously on it so the delete joins
			// that transaction; without one, the base asynchronous Execute is used.
			return transaction != null
				? transaction.Execute(sql, pcoId)
				: await Execute(sql, token, pcoId).ConfigureAwait(false);
		}

		public async Task<PCO> GetPCOById(Guid pcoId, CancellationToken token)
		{
			var sql = @"SELECT *
                         FROM PCO
                         WHERE Id = ?";

			var results = await Query<PCO>(sql, token, pcoId).ConfigureAwait(false);

			// Returns the first matching row, or null when none match or Query returns null.
			return results?.FirstOrDefault();
		}

		public async Task<PCO> GetPCOByClientId(Guid pcoClientId, CancellationToken token)
		{
			var sql = @"SELECT *
                         FROM PCO
                         WHERE ClientId = ?";

			var results = await Query<PCO>(sql, token, pcoClientId).ConfigureAwait(false);

			return results?.FirstOrDefault();
		}

		public async Task<PCO> GetPCOBySignalRId(Guid signalRId, CancellationToken token)
		{
			var sql = @"SELECT *
                         FROM PCO
                         WHERE SignalRMessageId = ?";

			var results = await Query<PCO>(sql, token, signalRId).ConfigureAwait(false);

			return results?.FirstOrDefault();
		}

		public async Task<List<PCO>> GetAllRecordsPendingSend(CancellationToken token, bool includePendinSignalRResponse = true)
		{
			var sql = @"SELECT *
                         FROM PCO
                         WHERE IsPendingSend == 1";

			// When false, records that already have a SignalRMessageId are left out, so only
			// pending records with no message id are returned.
			if (!includePendinSignalRResponse)
			{
				sql += " AND SignalRMessageId is null";
			}

			var results = await Query<PCO>(sql, token).ConfigureAwait(false);

			// Never returns null; the caller gets an empty list when nothing is pending.
			return results ?? new List<PCO>();
		}

		protected override Expression<Func<PCO, bool>> FindQuery(PCO item)
		{
			return FindQueryById(item.Id);
		}

		/// <summary>
		/// Base-class finds and updates identify a PCO by Id, not ClientId.
		/// </summary>
		protected override Expression<Func<PCO, bool>> FindQueryById(Guid id)
		{
			return pco => (pco.Id == id);
		}

		#endregion

	}
}
