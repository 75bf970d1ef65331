/*
 * Answers whether the app may use storage, camera, microphone, photos or location, checking each
 * permission first and prompting only when it is not yet granted. Every check and prompt is
 * marshalled onto the main thread, so callers may await these methods from any thread. Storage
 * goes through the injected read/write permission rather than a built-in Xamarin.Essentials type,
 * and camera and photo access also need it. DisplayNeedPermissionDialog is used separately to
 * explain a refusal, and on iOS and Android it offers a way into the app's system settings.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Field.Mobile.Common.Services.Interfaces;
using Unity;
using Prism.Services;
using Field.Mobile.Common.Extensions.Permissions.Interfaces;
using Field.Strings;

namespace Field.Mobile.Common.Services
{
    public class PermissionService : IPermissionService
    {
        [Dependency]
        public IRuntimePlatformService RuntimePlatformService { get; set; }
        [Dependency]
        public IPageDialogService PageDialogService { get; set; }
        [Dependency]
        public ISystemSettings SystemSettings { get; set; }
        [Dependency]
        public IReadWritePermission ReadWritePermission { get; set; }

        public async Task<bool> GetStoragePermission()
        {
            bool storagePermissionGranted = await CheckAndRequestStoragePermission();

            return storagePermissionGranted;
        }

        /// <summary>
        /// Requests storage before camera, so a user can see two prompts; the camera is still
        /// checked and requested even when storage was refused. The result is true only when both
        /// end up granted.
        /// </summary>
        public async Task<bool> GetCameraPermission()
        {
            var storagePermissionGranted = await CheckAndRequestStoragePermission();

            PermissionStatus cameraPermission = await CheckPermissionOnMainthread<Permissions.Camera>();

            if (storagePermissionGranted && cameraPermission == PermissionStatus.Granted)
                return true;

            // When the camera is already granted, this line is reached only because storage was
            // refused, so its status is reused and no camera prompt is shown.
            PermissionStatus cameraStatus = cameraPermission == PermissionStatus.Granted ? cameraPermission : await RequestPermissionOnMainthread<Permissions.Camera>();

            return cameraStatus == PermissionStatus.Granted && storagePermissionGranted;
        }

        public async Task<bool> GetMicrophonePermission()
        {
            PermissionStatus microphonePermission = await CheckPermissionOnMainthread<Permissions.Microphone>();

            if (microphonePermission == PermissionStatus.Granted)
                return true;

            microphonePermission = await RequestPermissionOnMainthread<Permissions.Microphone>();

            return microphonePermission == PermissionStatus.Granted;
        }

        /// <summary>
        /// Works the same way as GetCameraPermission: the storage prompt comes first and both
        /// permissions must be granted.
        /// </summary>
        public async Task<bool> GetPhotosPermission()
        {
            bool storagePermissionGranted = await CheckAndRequestStoragePermission();

            PermissionStatus photoPermission = await CheckPermissionOnMainthread<Permissions.Photos>();

            if(photoPermission == PermissionStatus.Granted && storagePermissionGranted)
                return true;

            PermissionStatus photoStatus = photoPermission == PermissionStatus.Granted ? photoPermission : await RequestPermissionOnMainthread<Permissions.Photos>();

            return storagePermissionGranted && photoStatus == PermissionStatus.Granted;
        }

        public async Task<bool> GetLocationPermission()
        {
            // Only when-in-use location is checked and requested, so background location access is
            // not covered by a true result.
            PermissionStatus locationPermission = await CheckPermissionOnMainthread<Permissions.LocationWhenInUse>();

            if (locationPermission == PermissionStatus.Granted)
                return true;

            locationPermission = await RequestPermissionOnMainthread<Permissions.LocationWhenInUse>();

            return locationPermission == PermissionStatus.Granted;
        }

        /// <summary>
        /// Runs the Essentials status check on the UI thread and returns that status unchanged,
        /// which lets callers running on background threads use it.
        /// </summary>
        async Task<PermissionStatus> CheckPermissionOnMainthread<TPermission>()
            where TPermission : Permissions.BasePermission, new()
        {
            return await MainThread.InvokeOnMainThreadAsync<PermissionStatus>(async () =>
            {
                return await Permissions.CheckStatusAsync<TPermission>();
            });
        }

        /// <summary>
        /// Shows the system prompt on the UI thread; the awaited status reflects the user's answer.
        /// </summary>
        async Task<PermissionStatus> RequestPermissionOnMainthread<TPermission>()
            where TPermission : Permissions.BasePermission, new()
        {
            return await MainThread.InvokeOnMainThreadAsync<PermissionStatus>(async () =>
            {
                return await Permissions.RequestAsync<TPermission>();
            });
        }

        /// <summary>
        /// Prompts only when the check is not Granted. Denied, Restricted, Unknown or any other
        /// final status all yield false.
        /// </summary>
        async Task<bool> CheckAndRequestStoragePermission()
        {
            PermissionStatus status = await MainThread.InvokeOnMainThreadAsync<PermissionStatus>(async () =>
            {
                return await ReadWritePermission.CheckStatusAsync();
            });

            if (status != PermissionStatus.Granted)
            {
                status = await MainThread.InvokeOnMainThreadAsync<PermissionStatus>(async () =>
                {
                    return await ReadWritePermission.RequestAsync();
                });
            }

            return status == PermissionStatus.Granted;
        }

        public void DisplayNeedPermissionDialog(string permissionType, string permissionMessage)
        {
            // Fire-and-forget: the method returns before the alert is shown, so callers cannot
            // await the user's choice.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (RuntimePlatformService.GetCurrentPlatform() == Runtime.iOS || RuntimePlatformService.GetCurrentPlatform() == Runtime.Android)
                {
                    // Two buttons are shown here: the accept button is Settings and yields true,
                    // while Cancel yields false.
                    var action = await PageDialogService.DisplayAlertAsync(permissionType, permissionMessage, FieldLocalization.Settings, FieldLocalization.Cancel);
                    if (action)
                    {
                        SystemSettings.OpenAppSettings();
                    }
                }
                else
                {
                    // Other platforms get a single-button alert, since there are no app settings
                    // for the user to open here.
                    await PageDialogService.DisplayAlertAsync(permissionType, permissionMessage, FieldLocalization.Cancel);
                }
            });
        }
    }
}
