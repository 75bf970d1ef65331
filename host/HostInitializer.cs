using Prism;
using Prism.Ioc;

namespace Field.Host
{
    /// <summary>
    /// The desktop's counterpart of the Android head's AndroidInitializer (part 010): registers
    /// this machine's implementations of the platform services into the container that the shared
    /// Prism app builds at startup, before the app registers its own types.
    /// </summary>
    public class HostInitializer : IPlatformInitializer
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // Once parts 004 and 002 build, as AndroidInitializer does, one line each (a part's
            // shared implementation where one exists, else a desktop one in this folder):
            // ICookieCutter, ILocalize, IRuntimePlatformService, IShareFilesService, IGetAppAssembly,
            // IVersionService, ITempFolderService, IBackgroundDownloadService, IHttpClientBuilder,
            // ILocalNotificationPlatformService, IDialogService, IOfficeToPdfService,
            // IPdfCompareService, IMediaService, IThumbnailService, ISystemSettings,
            // IReadWritePermission.
        }
    }
}
