/*
 * Declares async permission requests for storage, camera, photos, microphone and location, each
 * returning a bool, plus a synchronous dialog taking a permission type and message.
 */
namespace Field.Mobile.Common.Services.Interfaces
{
    public interface IPermissionService
    {
        System.Threading.Tasks.Task<bool> GetStoragePermission();
        System.Threading.Tasks.Task<bool> GetCameraPermission();
        System.Threading.Tasks.Task<bool> GetPhotosPermission();
        System.Threading.Tasks.Task<bool> GetMicrophonePermission();
        System.Threading.Tasks.Task<bool> GetLocationPermission();
        void DisplayNeedPermissionDialog(string permissionType, string permissionMessage);
    }
}
