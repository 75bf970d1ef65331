/*
 * Declares one call that opens the app's settings screen.
 */
namespace Field.Mobile.Common.Services.Interfaces
{
    public interface ISystemSettings
    {
        void OpenAppSettings();
    }
}
