/*
 * Stores one sync record as a SQLite row in the SyncInfo table: a key string, a user identifier
 * and three optional timestamps, each assigned through the inherited SetProperty helper. The
 * timestamps are DateTimeOffset, so each keeps its offset, and null means no date is stored.
 */
using SQLite;

using System;

namespace Field.Models
{
    [Table(TableName)]
    public class SyncInfo : ModelBase
    {
        public const string TableName = "SyncInfo";
        string syncKey;
        public string SyncKey
        {
            get => syncKey;
            set => SetProperty(ref syncKey, value);
        }
        DateTimeOffset? lastUpdatedDate;
        public DateTimeOffset? LastUpdatedDate
        {
            get => lastUpdatedDate;
            set => SetProperty(ref lastUpdatedDate, value);
        }
        DateTimeOffset? lastSyncDate;
        public DateTimeOffset? LastSyncDate
        {
            get => lastSyncDate;
            set => SetProperty(ref lastSyncDate, value);
        }
        DateTimeOffset? serverSyncDate;
        public DateTimeOffset? ServerSyncDate
        {
            get => serverSyncDate;
            set => SetProperty(ref serverSyncDate, value);
        }
        /// <summary>
        /// Guid.Empty until assigned.
        /// </summary>
        Guid userId;
        public Guid UserId
        {
            get => userId;
            set => SetProperty(ref userId, value);
        }
    }
}
