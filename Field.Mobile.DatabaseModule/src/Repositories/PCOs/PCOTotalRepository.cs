/*
 * Reads and deletes PCOTotal rows keyed by their parent PCO id. The base repository also uses
 * PCOId as a total's identity, so lookups match on the parent PCO rather than on a row id of their
 * own.
 */
using Field.Models;
using Field.Mobile.Common.Repositories;
using SQLite;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories.PCOs
{
	public class PCOTotalRepository : BaseRepository<PCOTotal, Guid>, IPCOTotalRepository
	{
		#region Methods

		public async Task<int> DeletePCOTotalsByPCOId(Guid PCOId, CancellationToken token, SQLiteConnection transaction = null)
		{
			var sql = @"DELETE
                         FROM PCOTotal
                         WHERE PCOId = ?";

			// In the transaction branch the id is bound as its string form, while the other branch
			// passes the Guid value itself.
			return transaction != null
				? transaction.Execute(sql, PCOId.ToString())
				: await Execute(sql, token, PCOId).ConfigureAwait(false);
		}

		public async Task<PCOTotal> ReadPCOTotalsByPCOId(Guid PCOId, CancellationToken token)
		{
			var sql = @"SELECT *
                         FROM PCOTotal
                         WHERE PCOId = ?";

			var results = await Query<PCOTotal>(sql, token, PCOId).ConfigureAwait(false);

			// Only the first total for the PCO is returned; the result is null when none exists.
			return results?.FirstOrDefault();
		}

		protected override Expression<Func<PCOTotal, bool>> FindQuery(PCOTotal item)
		{
			return FindQueryById(item.PCOId);
		}

		protected override Expression<Func<PCOTotal, bool>> FindQueryById(Guid id)
		{
			return (total) => (total.PCOId == id);
		}

		#endregion Methods
	}
}
