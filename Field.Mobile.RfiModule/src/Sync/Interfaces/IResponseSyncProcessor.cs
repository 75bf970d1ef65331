using Field.Mobile.Common.Sync.Interfaces;

namespace Field.Mobile.RfiModule.Sync.Interfaces
{
    /// <summary>
    /// Pushes the responses added to RFIs; responses are pulled with their RFI.
    /// </summary>
    public interface IResponseSyncProcessor : IPushRecords
    {
    }
}
