/*
 * Connects the photos feature to a project home screen through IHostedModuleItem. A project gets
 * access only when the enterprise feature flag and the project's photo authorization are both set.
 * Photos give no filtered work items, detail views or create page, so those members return empty,
 * null, false or completed results. The navigation members store the caller's Prism navigation
 * service on the shared photo navigation service. Demo-mode setup and teardown swap the registered
 * IPhotoCacheService between a demo cache and a file-backed cache.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs.Enums;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.DocumentCache;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.PhotoModule.Extensions;
using Field.Mobile.PhotoModule.Services;
using Field.Mobile.PhotoModule.Services.Interfaces;
using Field.Mobile.PhotoModule.ViewModels;
using Field.Mobile.PhotoModule.Views;
using Field.Models;
using FFImageLoading.Forms;
using Prism;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Navigation;
using Unity;
using DralaRix.DocumentCache;
using DralaRix.Telemetry;
using Xamarin.Forms;

namespace Field.Mobile.PhotoModule
{
    public class PhotoProjectHomeBuilder : IHostedModuleItem
    {
        private readonly IFeatureService _featureService;
        private readonly IRuntimePlatformService _runtimePlatformService;
        private readonly ICustomResourceStringService _customResourceStringService;
        private readonly IPhotoNavigationService _photoNavigationService;
        private readonly IAuthorizationService _authorizationService;
        private readonly IConnectionService _connectionService;
        private readonly IPhotoService _photoService;
        private readonly IUnityContainer _unityContainer;
        private const string Photos = "Photos";
        /// <summary>
        /// 1024 * 1024 * 200 = 209,715,200 bytes; with the Photos name it goes into each
        /// DocumentCacheOptions built during demo teardown.
        /// </summary>
        private const long PhotoCacheLimit = 1024 * 1024 * 200; // 200mb CacheLimit

        /// <summary>
        /// The vm argument is ignored, and each use of the template creates a new empty
        /// StackLayout.
        /// </summary>
        public DataTemplate DetailDataTemplate(object vm)
        {
            return new DataTemplate(() => { return new StackLayout(); });
        }   

        public ModuleName ModuleName => ModuleName.Photos;
        /// <summary>
        /// Each read builds a new list whose only entry is Photo.
        /// </summary>
        public IEnumerable<WorkItemEntityType> WorkItemTypes => new List<WorkItemEntityType>
        {
            WorkItemEntityType.Photo
        };
            
        public PhotoProjectHomeBuilder(
            IPhotoNavigationService photosNavigationService,
           IFeatureService featureService,
            IRuntimePlatformService runtimePlatformService,
            ICustomResourceStringService customResourceStringService,
            IAuthorizationService authorizationService,
            IConnectionService connectionService,
            IPhotoService photoService)
        {
            _photoNavigationService = photosNavigationService;
            _featureService = featureService;
            _runtimePlatformService = runtimePlatformService;
            _customResourceStringService = customResourceStringService;
            _authorizationService = authorizationService;
            _connectionService = connectionService;
            _photoService = photoService;
        }

        public async Task<bool> HasAccess(Project projectRequested)
        {
            // A null project is denied before the feature service is called.
            if (projectRequested == null) return false;

            // The enterprise flag is always awaited first, so the feature service is queried even
            // when the project lacks photo authorization.
            var featureEnabled = await _featureService.IsFeatureEnabled(projectRequested.EnterpriseId, "PhotosEnabled");
            // The authorization array is indexed by the ProjectAuthorizationType value, so it must be at
            // least that long or this throws.
            var canAccessPhotos = projectRequested.ActionAuthorizationArray[(int)Field.Models.Enums.ProjectAuthorizationType.CanAccessPhotos];
            // Access needs both the feature flag and the authorization entry to be true; either
            // false denies it.
            return featureEnabled && canAccessPhotos;
        }

        public Task<List<WorkItem>> FilterWorkItems(List<WorkItem> allWorkItems, CancellationToken ct)
        {
            // An empty list is returned whatever the input, so photos add no work items to the
            // list; the token is not observed.
            return Task.FromResult(new List<WorkItem>());
        }

        public async Task NavigateToWorkItemDetail(ProjectItemIdentifier itemIdentifier, INavigationService prismService, bool isModal = false)
        {
            // This only hands the caller's navigation service to the photo navigation service; no
            // detail page is opened.
            _photoNavigationService.PrismNavigationService = prismService;
        }

        public Task<bool> GetCanCreate(ProjectIdentifier projectIdentifier)
        {
            // Creating photo work items from the project home is never offered.
            return Task.FromResult(false);        
        }

        /// <summary>
        /// Photos have no work item detail and no create page; these give nothing.
        /// </summary>
        public Task<ContentView> GetWorkItemDetailView(ProjectItemIdentifier itemIdentifier) => Task.FromResult<ContentView>(null);

        public Task<ITeamNavigationViewModel> GetWorkItemDetailViewModel(ProjectItemIdentifier itemIdentifier,
            System.Windows.Input.ICommand changeDetailCommand, IUnityContainer container, INavigationService navigationService) => Task.FromResult<ITeamNavigationViewModel>(null);

        public Task NavigateToWorkItemCreate(ProjectIdentifier projectIdentifier, INavigationService prismService, bool removeCurrentPage, bool relateFromDrawing) => Task.CompletedTask;

        public Task SetListFilter(FilterProperties filterProperties, ProjectIdentifier projectIdentifier) => Task.CompletedTask;

        public IEnumerable<IDeepLinkService> GetDeepLinkServices()
        {
            // A new deep link service is built on each call, sharing this builder's injected
            // services.
            return new IDeepLinkService[]
            {
                new PhotoDeepLinkService(_photoNavigationService, _featureService, _authorizationService, _connectionService, _photoService)
            };
        }

        public async Task ResetToModuleList(ProjectIdentifier projectIdentifier, INavigationService prismService, bool resetToRoot = true)
        {
            // This assignment must come first so that the reset runs on the caller's navigation
            // stack rather than an earlier one.
            _photoNavigationService.PrismNavigationService = prismService;
            await _photoNavigationService.ResetToPhotoExplorerPage(projectIdentifier, resetToRoot);
        }

        public void DemoModeUnitySetup(IContainerRegistry containerRegistry)
        {
            // In demo mode the photo cache resolves to DemoPhotoCacheService, replacing any
            // earlier registration.
            containerRegistry.Register<IPhotoCacheService>(cacheContainer => new DemoPhotoCacheService());
        }

        public void DemoModeunityTeardown(IContainerRegistry containerRegistry)
        {
            // Teardown registers the file-backed photo cache again, undoing DemoModeUnitySetup.
            containerRegistry.Register<IPhotoCacheService>(cacheContainer =>
            {
                // Two separate DocumentCache instances are built with identical Photos options and
                // a 200 MB limit. Each gets its own DocumentCacheDelegate over the container's
                // connection service.
                var fileCacheService = new FileCacheService(new DocumentCache<Common.Services.DocumentCache.CacheFile>(new DocumentCacheDelegate(cacheContainer.Resolve<IConnectionService>()), new DocumentCacheOptions(Photos, PhotoCacheLimit)), new DocumentCache<Common.Services.DocumentCache.CacheFile>(new DocumentCacheDelegate(cacheContainer.Resolve<IConnectionService>()), new DocumentCacheOptions(Photos, PhotoCacheLimit)));
                // The rest, connection and app-setting services are resolved from the container
                // each time this factory runs, not when teardown is called.
                return new PhotoCacheService(fileCacheService, cacheContainer.Resolve<IRestService>(), cacheContainer.Resolve<IConnectionService>(), cacheContainer.Resolve<IAppSettingService>());
            });
        }
    }
}
