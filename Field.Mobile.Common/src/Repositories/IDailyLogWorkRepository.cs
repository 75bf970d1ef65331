/*
 * Declares the data-access contract for daily log work entries. It combines the generic repository
 * and daily-log-child contracts with merge, read, delete and lookup calls keyed by a daily log
 * identifier, a daily log id or a work entry's client Guid.
 */
using Field.Mobile.Common.Services.Interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using Field.Mobile.Common.Sync;

namespace Field.Mobile.Common.Repositories
{
	public interface IDailyLogWorkRepository : IRepository<DailyLogWork>, IDailyLogChildRepository<DailyLogWork>
	{
		Task<MergeResult<DailyLogWork>> MergeWorkLogsForDailyLog(ProjectItemIdentifier dailyLogIdentifier, List<DailyLogWork> remoteList,
			CancellationToken token);
		Task<List<DailyLogWork>> ReadWorkLogsForDailyLogWithUpdateInfo(ProjectItemIdentifier dailyLogIdentifier, CancellationToken token,
			bool includePendingDelete = false);
		/// <summary>
		/// The SQLite connection is optional and defaults to null, so a caller that already holds a
		/// connection for a transaction can pass it in.
		/// </summary>
		Task<int> DeleteWorkLogsByDailyLogId(long dailyLogId, CancellationToken token, SQLite.SQLiteConnection transaction = null);
		Task<ModelBase> GetWorkLogOrganizationOrContact(System.Guid workLogClientId, CancellationToken token);
	}
}
