/*
 * Reads and deletes PCO project settings by project id with parameterized SQL, while the base
 * repository's own lookups match a record by ClientId.
 */
using Field.Mobile.Common.Repositories;
using Field.Models;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories.PCOs
{
	public class PCOProjectSettingsRepository : BaseRepository<PCOProjectSettings, Guid>, IPCOProjectSettingsRepository
	{
		public async Task<int> DeletePCOProjectSettingsForProject(int projectId, CancellationToken token = default)
		{
			var sql = @"DELETE
                         FROM PCOProjectSettings
                         WHERE ProjectId = ?";

			// The ? placeholder binds projectId. Every row for that project is removed and the
			// affected row count is returned, 0 when none match.
			return await Execute(sql, token, projectId).ConfigureAwait(false);
		}

		public async Task<PCOProjectSettings> GetPCOProjectSettingsForProject(int projectId, CancellationToken token = default)
		{
			var sql = @"SELECT *
                         FROM PCOProjectSettings
                         WHERE ProjectId = ?";

			var results = await Query<PCOProjectSettings>(sql, token, projectId).ConfigureAwait(false);

			// When several rows share the project id, only the first is returned; the result is
			// null when none match or when Query yields null.
			return results?.FirstOrDefault();
		}

		protected override Expression<Func<PCOProjectSettings, bool>> FindQuery(PCOProjectSettings item)
		{
			// Identity for base-class finds is ClientId, not ProjectId.
			return FindQueryById(item.ClientId);
		}

		protected override Expression<Func<PCOProjectSettings, bool>> FindQueryById(Guid id)
		{
			return x => (x.ClientId == id);
		}
	}
}
