// The desktop host's implementation of the platform service IVersionService: the app's version is
// the version of the app's assembly (the head's manifest on Android), the OS version this desktop's,
// and the backend version the server's when it gives one, else the one stored on the device.
using System;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Field.Host.Services
{
    public class VersionService : IVersionService
    {
        public Task<string> GetCurrentAppVersion()
        {
            return Task.FromResult(VersionTracking.CurrentVersion);
        }

        public string GetCurrentOSVersion()
        {
            return Environment.OSVersion.Version.ToString();
        }

        public string GetCurrentAppDllVersion()
        {
            return (Application.Current?.GetType() ?? typeof(VersionService)).Assembly.GetName().Version?.ToString();
        }

        /// <summary>
        /// A version that the server gives and the device does not have yet replaces the stored one.
        /// </summary>
        public async Task<BackendVersion> GetBackendVersion(CancellationToken ct, IRestService restService, ILogger logger, ISystemSyncRepository systemSyncRepo)
        {
            var stored = await systemSyncRepo.ReadBackendVersion(ct).ConfigureAwait(false);
            try
            {
                var current = await restService.Get<BackendVersion>(Constants.MobileBackend.Version, ct).ConfigureAwait(false);
                if (!string.IsNullOrEmpty(current?.Version) && (stored == null || !current.Equals(stored)))
                {
                    current.Id = stored?.Id ?? 0;
                    await systemSyncRepo.Upsert(current, ct).ConfigureAwait(false);
                    return current;
                }
            }
            catch (Exception exception) when (!ct.IsCancellationRequested)
            {
                logger.Log($"[VersionService.GetBackendVersion] {exception.Message}");
            }
            return stored;
        }
    }
}
