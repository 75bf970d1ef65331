using System;
using System.Collections.Concurrent;
using Field.Models.Documents;

namespace Field.Mobile.Common.Services.SyncLog
{
    /// <summary>
    /// Queue of records waiting to sync; ConcurrentQueue lets the sync and UI threads add and take
    /// records without locks.
    /// </summary>
    public interface ISyncLogService
    {
        ConcurrentQueue<SyncRecord> SyncRecords { get; }

        /// <summary>
        /// Add a record to the sync log
        /// </summary>
        /// <param name="syncRecord">the record to add</param>
        void AddRecord(SyncRecord syncRecord);

        /// <summary>
        /// whether or not the sync log contains the given record
        /// </summary>
        /// <param name="clientId">The client id of the record to check for inclusion on</param>
        /// <returns>true if the sync log does contain the record with the given client id, false otherwise</returns>
        bool Contains(Guid clientId);

        /// <summary>
        /// gets the next item from the queue
        /// </summary>
        /// <returns>The next item in the queue</returns>
        SyncRecord GetNextRecord();
    }
}
