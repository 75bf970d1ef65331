using System.Threading;
using System.Threading.Tasks;
using Field.Models;

namespace Field.Mobile.Common.Services.Interfaces
{
    /// <summary>
    /// Mixes local lookups, which are synchronous except the manifest, with a backend call that
    /// needs its collaborators passed in.
    /// </summary>
    public interface IVersionService
    {
        /// <summary>
        /// Gets the current version from the app manifest
        /// </summary>
        /// <returns>A string containing the version info</returns>
        Task<string> GetCurrentAppVersion();

        /// <summary>
        /// Get the current Operating System version
        /// </summary>
        /// <returns>The current OS Version</returns>
        string GetCurrentOSVersion();

        /// <summary>
        /// Gets the current version from the app DLL
        /// </summary>
        /// <returns>A string containing the version info</returns>
        string GetCurrentAppDllVersion();

        /// <summary>
        /// Gets the backend version
        /// </summary>
        /// <param name="ct">the cancellation token</param>
        /// <param name="restService">the rest service</param>
        /// <param name="logger">the logger</param>
        /// <param name="systemSyncRepo">the system sync repo</param>
        /// <returns>The back end version</returns>
        Task<BackendVersion> GetBackendVersion(CancellationToken ct, IRestService restService, ILogger logger, ISystemSyncRepository systemSyncRepo);
    }
}
