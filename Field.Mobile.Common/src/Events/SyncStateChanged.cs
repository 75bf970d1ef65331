using System;

namespace Field.Mobile.Common.Events
{
    /// <summary>
    /// Published by the sync manager when a background pull starts (IsBusy true) and when it ends
    /// (IsBusy false). SyncType is the model type pulled; Id is the single item pulled, or null
    /// for a list pull.
    /// </summary>
    public class SyncStateChanged
    {
        public SyncStateChanged(bool isBusy, Type syncType, bool isUserRequested, object id)
        {
            IsBusy = isBusy;
            SyncType = syncType;
            IsUserRequested = isUserRequested;
            Id = id;
        }

        public bool IsBusy { get; set; }
        public Type SyncType { get; set; }
        public bool IsUserRequested { get; set; }
        public object Id { get; set; }
    }
}
