/*
 * Declares the entry points for background synchronisation of ISyncableModel types. Pulls start
 * per model type, either with an untyped parameter or with a typed key. Pushes start either for
 * everything or for one processor Type. Other members cancel all requests and ask what is pending,
 * syncing or errored. The Start members and CancelAllRequests return void, so callers cannot await
 * them; only the Task-returning members report completion or a result.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Field.Mobile.Common.Models;
using Field.Models;
using Prism.Events;

namespace Field.Mobile.Common.Sync.Interfaces
{
    public interface ISyncManager
    {
        // Pull Things
        void StartInitialBackgroundPull();

        void StartBackgroundPull<TSyncableModel>(bool userRequested = false, object parameter = null, bool shouldPush = true)
            where TSyncableModel : ISyncableModel;

        Task<DateTimeOffset?> GetLastSyncDate<TSyncableModel>(object parameter) where TSyncableModel : ISyncableModel;

        void StartBackgroundPull<TSyncableModel, TKey>(TKey id, bool userRequestedRefresh = false, bool shouldPush = true,
            bool forceIgnoreSyncTimer = false)
            where TSyncableModel : ISyncableModel;

        // Push Things
        void StartBackgroundPush(bool shouldPush = true);

        /// <summary>
        /// Takes a plain Type, so the compiler does not check that the argument is a processor
        /// type.
        /// </summary>
        Task ProcessorPush(Type processor);

        void CancelAllRequests();


        bool IsSyncingItem<TSyncableModel>(object itemId) where TSyncableModel : ISyncableModel;

        bool IsSyncingItem<TSyncableModel>() where TSyncableModel : ISyncableModel;

        Task<bool> CheckIfAnyPending();

        Task<bool> CheckAnyPendingSendAndOnline();

        Task<List<SyncingEntity>> GetAllCurrentlyPushingAndErroredEntities();


    }
}
