/*
 * Adds to the generic and daily log child repositories a read of notes for a daily log and a
 * delete by daily log id returning an int.
 */
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using SQLite;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface IDailyLogNotesRepository : IRepository<DailyLogNote>, IDailyLogChildRepository<DailyLogNote>
    {
        /// <summary>
        /// includePendingDelete defaults to false.
        /// </summary>
        Task<List<DailyLogNote>> ReadNotesForDailyLogWithUpdateInfo(ProjectItemIdentifier dailyLogIdentifier, CancellationToken token, bool includePendingDelete = false);

        Task<int> DeleteNoteByDailyLogId(long dailyLogId, CancellationToken token, SQLiteConnection transaction = null);
    }
}
