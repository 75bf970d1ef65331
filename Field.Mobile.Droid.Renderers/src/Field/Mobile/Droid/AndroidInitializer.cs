/*
 * Supplies the platform half of Prism's dependency-injection setup by mapping shared service
 * interfaces to concrete classes in this project, so shared code can resolve them through the
 * container.
 */
namespace Field.Mobile.Droid;

using Common.Services.Interfaces;
using Droid.BackgroundDownload;
using Droid.Localization;
using Droid.Services;
using Field.Mobile.Common.Extensions.Permissions.Interfaces;
using Field.Mobile.Services.Thumbnails;
using Prism;
using Prism.Ioc;
using DralaRix.Common.Localization;

public class AndroidInitializer : IPlatformInitializer
{
    /// <summary>
    /// Prism calls this on the platform initializer during application startup, before shared code
    /// resolves any of these interfaces.
    /// </summary>
    public void RegisterTypes(IContainerRegistry containerRegistry)
    {
        // Register records a transient mapping, so every resolve creates a new instance and no
        // state is shared between consumers.
        containerRegistry.Register<ICookieCutter, CookieCutter>();
        containerRegistry.Register<ILocalize, Localize>();
        containerRegistry.Register<IRuntimePlatformService, RuntimePlatformService>();
        containerRegistry.Register<IShareFilesService, ShareFilesService>();
        containerRegistry.Register<IGetAppAssembly, AssemblyService>();
        containerRegistry.Register<IVersionService, VersionServiceAndroid>();
        containerRegistry.Register<ITempFolderService, TempFolderService>();
        containerRegistry.Register<IBackgroundDownloadService, BackgroundDownloadService>();
        containerRegistry.Register<IHttpClientBuilder, HttpClientBuilder>();
        containerRegistry.Register<ILocalNotificationPlatformService, LocalNotificationAndroidService>();
        containerRegistry.Register<IDialogService, DialogService>();
        containerRegistry.Register<IOfficeToPdfService, OfficeToPdfService>();
        containerRegistry.Register<IPdfCompareService, PdfCompareService>();
        containerRegistry.Register<IMediaService, MediaServiceDroid>();
        containerRegistry.Register<IThumbnailService, ThumbnailService>();
        containerRegistry.Register<ISystemSettings, SystemSettingsDroid>();
        // Each interface appears only once in this method, so the order of these registrations
        // carries no meaning.
        containerRegistry.Register<IReadWritePermission, ReadWriteStoragePermission>();
    }
}
