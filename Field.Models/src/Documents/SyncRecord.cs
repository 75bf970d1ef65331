using System;

namespace Field.Models.Documents
{
    /// <summary>
    /// Notes a change made on the device so the screen can tell the user once it has synced: which
    /// record, of what type, in which session, and whether the device was online at the time.
    /// </summary>
    public class SyncRecord
    {
        public Guid ClientId { get; set; }
        public Guid SessionId { get; set; }
        public Type RecordType { get; set; }
        public bool WasOnline { get; set; }
        public SyncEventType SyncType { get; set; }
    }
}
