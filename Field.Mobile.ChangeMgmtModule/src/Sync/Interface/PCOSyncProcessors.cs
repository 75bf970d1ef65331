using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;

namespace Field.Mobile.ChangeMgmtModule.Sync.Interface
{
    /// <summary>
    /// The change order sync processors, resolved by interface. The change order processor pulls
    /// the list and, one order at a time, its details; the others only send local changes.
    /// </summary>
    public interface IPCOSyncProcessor : ISyncProcessor<PCOView>, IPushRecords, IPullIndividualRecords<PCOView, ProjectItemIdentifier> { }

    public interface IPCOItemSyncProcessor : ISyncProcessor<PCOItem>, IPushRecords { }

    public interface IPCOCostSyncProcessor : ISyncProcessor<PCOCost>, IPushRecords { }

    public interface IPCOAddOnSyncProcessor : ISyncProcessor<PCOAddOn>, IPushRecords { }

    public interface IPCOMarkupSyncProcessor : ISyncProcessor<PCOMarkup>, IPushRecords { }

    public interface IPCOCommentSyncProcessor : ISyncProcessor<PCOComment>, IPushRecords { }
}
