/*
 * Plain data record pairing a record's type and client id with a sync session, an online flag and
 * an event type.
 */
namespace Field.Models.PhotoManagement
{
    using System;

    public class PhotoSyncRecord
    {
        public Type RecordType { get; set; }
        public Guid ClientId { get; set; }
        public Guid SessionId { get; set; }
        public bool WasOnline { get; set; }
        public SyncEventType SyncType { get; set; }
    }
}
