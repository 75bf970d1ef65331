/*
 * Defines the contract for a sync processor that serves one model type, the outcome codes of a
 * push, and two processor interfaces for specific models. A processor gets its logger, REST,
 * connection, event, sync-info and app-setting services through settable properties. It then
 * pulls, or reports its last sync time, for an untyped identifier and a CancellationToken. The
 * company and contact processors add an enterprise repository, and the contact processor also
 * pulls single records keyed by ProjectIdentifier.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;
using Prism.Events;

namespace Field.Mobile.Common.Sync.Interfaces
{

    public interface ISyncProcessor<TSyncableModel> where TSyncableModel : ISyncableModel
    {
        ILogger Logger { get; set; }
        IRestService RestService { get; set; }
        IConnectionService TeamConnectionService { get; set; }
        IEventAggregator EventAggregator { get; set; }
        ISyncInfoService SyncInfoService { get; set; }

        IAppSettingService AppSettingService { get; set; }

        /// <summary>
        /// The identifier is typed as object, matching the object parameter of
        /// ISyncManager.GetLastSyncDate and StartBackgroundPull, so the compiler does not check
        /// what is passed.
        /// </summary>
        Task Pull(bool userRequested, object identifier, CancellationToken token);

        Task<DateTimeOffset?> GetLastSyncTime(object identifier, CancellationToken token);

    }

    /// <summary>
    /// There are only six distinct values, NotAttempted 0 through Conflict 5, and the aliases share
    /// them. A switch can therefore carry only one case label per value, and ToString on a shared
    /// value may return any one of its names.
    /// </summary>
    public enum PushResultType
    {
        NotAttempted,
        Succeeded,
        Failed,
        Cancelled,
        PartialSuccess,
        Conflict,

        /// <summary>
        /// Other names the processors use for the outcomes above; each has the value of the
        /// outcome it names, so a comparison with either name gives the same answer.
        /// </summary>
        None = NotAttempted, Skipped = NotAttempted, Ignored = NotAttempted, InProgress = NotAttempted,
        NoPush = NotAttempted, NoRecords = NotAttempted, NoRecordsToPush = NotAttempted, NothingToPush = NotAttempted,
        Success = Succeeded, Successful = Succeeded, Complete = Succeeded, Completed = Succeeded, Good = Succeeded,
        AllSynced = Succeeded, PushComplete = Succeeded, PushOk = Succeeded, SyncSuccessfull = Succeeded,
        Failure = Failed, Fail = Failed, Error = Failed, AllFailed = Failed, FailedToPush = Failed,
        PushError = Failed, UnknownError = Failed, RetriableFailure = Failed,
        Abort = Cancelled,
        Partial = PartialSuccess, Incomplete = PartialSuccess, SomeFailed = PartialSuccess,
        FinishedWithError = PartialSuccess, FinishedWithErrors = PartialSuccess,
        NameConflict = Conflict
    }
}

namespace Field.Mobile.Common.Sync.Processors
{
    public interface ICompanySyncProcessor : ISyncProcessor<Company>
    {
        IEnterpriseRepository EnterpriseRepository { get; set; }
    }

    /// <summary>
    /// The contact processor also implements IPullIndividualRecords with ProjectIdentifier as the
    /// key type.
    /// </summary>
    public interface IContactSyncProcessor : ISyncProcessor<Contact>, IPullIndividualRecords<Contact, ProjectIdentifier>
    {
        IEnterpriseRepository EnterpriseRepository { get; set; }
    }
}
