using DralaRix.Common.Localization;
using Field.Host.Services;
using Field.Mobile.Common.Extensions.Permissions.Interfaces;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Prism;
using Prism.Ioc;

namespace Field.Host
{
    /// <summary>
    /// The desktop's counterpart of the Android head's AndroidInitializer (Field.Mobile.Droid.Renderers): registers
    /// this machine's implementations of the platform services into the container that the shared
    /// Prism app builds at startup, before the app registers its own types.
    /// </summary>
    public class HostInitializer : IPlatformInitializer
    {
        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // As AndroidInitializer: Register gives each resolve its own instance. A part's shared
            // implementation where one exists (HttpClientBuilder, BaseRuntimePlatformService), else
            // the desktop's in Services/.
            containerRegistry.Register<ICookieCutter, CookieCutter>();
            containerRegistry.Register<ILocalize, Localize>();
            containerRegistry.Register<IRuntimePlatformService, RuntimePlatformService>();
            containerRegistry.Register<IShareFilesService, ShareFilesService>();
            containerRegistry.Register<IGetAppAssembly, AssemblyService>();
            containerRegistry.Register<IVersionService, VersionService>();
            containerRegistry.Register<ITempFolderService, TempFolderService>();
            containerRegistry.Register<IBackgroundDownloadService, BackgroundDownloadService>();
            containerRegistry.Register<IHttpClientBuilder, HttpClientBuilder>();
            containerRegistry.Register<ILocalNotificationPlatformService, LocalNotificationPlatformService>();
            containerRegistry.Register<IDialogService, DialogService>();
            containerRegistry.Register<IOfficeToPdfService, OfficeToPdfService>();
            containerRegistry.Register<IPdfCompareService, PdfCompareService>();
            containerRegistry.Register<IMediaService, MediaService>();
            containerRegistry.Register<IThumbnailService, ThumbnailService>();
            containerRegistry.Register<ISystemSettings, SystemSettings>();
            containerRegistry.Register<IReadWritePermission, ReadWriteStoragePermission>();
        }
    }
}
