/*
 * Switches the app into and out of a demo mode and copies bundled demo files. EnterDemoMode stores
 * a demo flag and fixed credentials in the settings service. It then registers
 * DemoFileCacheService as the container's IFileCacheService and lets the hosted module of each
 * listed entity type add its own demo registrations. ExitDemoMode reverses the registrations and
 * clears the flag, while ResumeDemoMode redoes only the registrations. The Save methods copy
 * resources embedded in this assembly into a caller-given folder, or dump the local database to
 * files.
 */
using Field.DTOs.Enums;
using Field.Models;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.DocumentCache;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Strings;
using Prism.Events;
using Prism.Ioc;
using Prism.Unity;
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Unity;
using Unity.Resolution;
using DralaRix.Storage;
using Xamarin.Essentials;

namespace Field.Mobile.Common.Services
{
    public class DemoModeService : IDemoModeService
    {
        public IContainerRegistry ContainerRegistry { get; set; }

        public IAppSettingService SettingsService { get; set; }

        public ILogger Logger { get; set; }

        public IEventAggregator EventAggregator { get; set; }

        public IHostedModuleService HostedModuleService { get; set; }

        public string DemoImageFileName => "MainSwitchboardMods.jpg";

        private string DemoPDFImageFileName => "PDFThumbnail.jpg";

        private string DemoPdfFileName => "A-580 - VERTICAL CIRCULATION DETAILS.pdf";

        private string ImageAttachmentFullName = "Field.Mobile.Common.Services.DemoModeFiles.MainSwitchboardMods.jpg";

        private string PDFImageAttachmentFullName = "Field.Mobile.Common.Services.DemoModeFiles.PDFThumbnail.jpg";

        private string PdfAttachmentFullName = "Field.Mobile.Common.Services.DemoModeFiles.A-580 - VERTICAL CIRCULATION DETAILS.pdf";

        /// <summary>
        /// Entity types whose hosted modules get demo registrations on entry and resume and are
        /// torn down on exit; setup and teardown both walk this same list.
        /// </summary>
        private WorkItemEntityType[] TypesForDependencySetup = { WorkItemEntityType.Rfi, WorkItemEntityType.Submittal, WorkItemEntityType.Drawing, WorkItemEntityType.Photo };

        public DemoModeService(IContainerRegistry containerRegistry, IAppSettingService settingsService, ILogger logger, IEventAggregator eventAggregator, IHostedModuleService hostedModuleService)
        {
            ContainerRegistry = containerRegistry;
            SettingsService = settingsService;
            Logger = logger;
            EventAggregator = eventAggregator;
            HostedModuleService = hostedModuleService;
        }

        /// <summary>
        /// Order matters here: the flag and credentials are stored and the container is
        /// re-registered before AuthenticationSucceededEvent is published, so subscribers already
        /// find the demo state in place.
        /// </summary>
        public void EnterDemoMode()
        {
            Logger.Log($"[Demo Mode] Setting up app credentials for demo mode");

            SettingsService.AppInDemoMode = true;

            SetUpDemoAuthentication();

            SetUpDemoDocumentCache();

            EventAggregator.GetEvent<AuthenticationSucceededEvent>().Publish();
        }

        /// <summary>
        /// Only restores container registrations; the flag and credentials in the settings service
        /// are left as they are.
        /// </summary>
        public void ResumeDemoMode()
        {
            SetUpDemoDocumentCache();
        }

        void SetUpDemoAuthentication()
        {
            // Guid.Parse throws FormatException if the localized id is not a valid GUID, which
            // stops EnterDemoMode before the cache setup and the event.
            SettingsService.CurrentUserGlobalUserId = Guid.Parse(FieldLocalization.Demo_User_Id);

            SettingsService.CurrentUserName = FieldLocalization.DemoUserName;

            AuthenticationToken authToken = new AuthenticationToken
            {
                RefreshToken = "DEMO",
                BearerToken = "DEMO",
                AccessTokenExpiration = new DateTime(3000, 01, 01)
            };

            SettingsService.AuthenticationToken = authToken;
        }

        void SetUpDemoDocumentCache()
        {
            // In Unity the latest registration is the one later resolutions use, so from here on
            // IFileCacheService resolves to the demo cache.
            ContainerRegistry.RegisterSingleton<IFileCacheService, DemoFileCacheService>();

            // Setup document cache in the container for document by module
            foreach (var entityType in TypesForDependencySetup)
            {
                var hostedModuleItem = GetHostedModuleItem(entityType);

                hostedModuleItem.DemoModeUnitySetup(ContainerRegistry);
            }
        }

        IHostedModuleItem GetHostedModuleItem(WorkItemEntityType entityType)
        {
            return HostedModuleService.GetModuleItemForType(entityType);
        }

        /// <summary>
        /// Puts FileCacheService back as the IFileCacheService singleton and lets each module undo
        /// its demo registrations; the user id, name and token set on entry are not cleared here,
        /// and the flag is cleared last.
        /// </summary>
        public void ExitDemoMode()
        {
            Logger.Log("[Demo Mode] Ending demo mode");

            ContainerRegistry.RegisterSingleton<IFileCacheService, FileCacheService>();

            // Setup document cache in the container for document by module
            foreach (var entityType in TypesForDependencySetup)
            {
                var hostedModuleItem = GetHostedModuleItem(entityType);

                hostedModuleItem.DemoModeunityTeardown(ContainerRegistry);
            }

            SettingsService.AppInDemoMode = false;
        }

        public async Task<string> SaveDatabase()
        {
            // The database is resolved from the container at call time rather than injected, so it
            // follows whatever registration is current.
            var localStorage = ContainerRegistry.GetContainer().Resolve<ILocalDatabase>();
            return await localStorage.SaveAllRecordsToFiles();
        }

        public async Task<IFile> SaveDemoPDFImageAttachment(IFolder destinationFolder)
        {
            return await SaveAssemblyResourceToFile(DemoPDFImageFileName, PDFImageAttachmentFullName, destinationFolder);
        }

        public async Task<IFile> SaveDemoImageAttachment(IFolder destinationFolder)
        {
            return await SaveAssemblyResourceToFile(DemoImageFileName, ImageAttachmentFullName, destinationFolder);
        }


        /// <summary>
        /// Unlike the other two Save methods, this one returns a path and never throws: on any
        /// failure it returns the folder path joined to the file name with a backslash, whether or
        /// not a file was written there.
        /// </summary>
        public async Task<string> SaveDemoPdfAttachment(IFolder destinationFolder)
        {
            try
            {
                var attachmentFile = await SaveAssemblyResourceToFile(DemoPdfFileName, PdfAttachmentFullName, destinationFolder);

                return attachmentFile.Path;
            }
            catch
            {
                return destinationFolder.Path + @"\" + DemoPdfFileName;
            }
        }

        async Task<IFile> SaveAssemblyResourceToFile(string fileName, string assemblyResourceName, IFolder destinationFolder)
        {
            // ReplaceExisting overwrites a file left by an earlier call; the file is created
            // before the resource is read, so a failed copy can leave an empty or partial file
            // behind.
            var localFile = await destinationFolder.CreateFileAsync(fileName, CreationCollisionOption.ReplaceExisting);

            using (var fileStream = await localFile.OpenAsync(FileAccess.ReadWrite))
            using (var assemblyStream = GetManifestResourceStream(assemblyResourceName))
            {

                // GetManifestResourceStream returns null for an unknown resource name, in which
                // case this call throws.
                await assemblyStream.CopyToAsync(fileStream);
            }
            return localFile;
        }

        /// <summary>
        /// Virtual, so a subclass can supply the stream; the default reads the named resource
        /// embedded in the assembly that holds this class.
        /// </summary>
        protected virtual Stream GetManifestResourceStream(string name)
        {
            var assembly = typeof(DemoModeService).GetTypeInfo().Assembly;
            return assembly.GetManifestResourceStream(name);
        }

        public bool IsInDemoMode() => SettingsService.AppInDemoMode;
    }
}
