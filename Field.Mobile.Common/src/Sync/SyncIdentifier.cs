/*
 * Bundles a result of type TEntity with a model Type and a FailedSyncKey as one value.
 */
using Field.Mobile.Common.Sync;
using Common.Events;
using System;

namespace Field.Mobile.Common.Sync
{
    public struct SyncIdentifier<TEntity>
    {
        public Type SyncModelType { get; set; }

        public TEntity Result { get; set; }

        public FailedSyncKey Key { get; set; }
    }
}
