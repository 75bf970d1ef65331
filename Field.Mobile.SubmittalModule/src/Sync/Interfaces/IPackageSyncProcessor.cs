using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;

namespace Field.Mobile.SubmittalModule.Sync.Interfaces
{
    /// <summary>
    /// Pulls a project's submittal packages and pushes the packages created on the device.
    /// </summary>
    public interface IPackageSyncProcessor : ISyncProcessor<Package>, IPushRecords
    {
    }
}
