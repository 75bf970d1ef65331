/*
 * Declares a generic repository for daily log child records: queries for records without a daily
 * log id, pending send or with send errors, lookups by daily log or client Guid, and server and
 * failure updates.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IDailyLogChildRepository<T>
	{
		Task<List<T>> GetAllRecordsWithoutADailyLogId(CancellationToken token);

		/// <summary>
		/// includePendingDelete defaults to false, and the token is required throughout.
		/// </summary>
		Task<List<T>> ReadChildLogsForDailyLog(Sync.ProjectItemIdentifier dailyLogIdentifier, CancellationToken token, bool includePendingDelete = false);

		Task<List<T>> GetAllRecordsPendingSend(CancellationToken token);

		Task<List<T>> GetAllRecordsWithSendError(CancellationToken token);

		Task<T> ReadChildLogByClientId(Guid childLogClientId, CancellationToken token);

		Task UpdateFromServer(T activityLog, CancellationToken token);

		Task UpdateFailedToSend(Guid childLogClientId, CancellationToken token);
	}
}
