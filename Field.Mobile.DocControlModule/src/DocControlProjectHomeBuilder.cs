/*
 * Connects the document control module to the project home, mainly to open documents and to reset
 * to the document explorer through the doc-control navigation service. Documents add no work
 * items: filtering returns an empty list, creation is refused, and the work item views are null.
 * Each navigation method first stores the caller's Prism navigation service on the shared
 * doc-control navigation service, then navigates. Deep links go to a document deep-link service
 * built from the same injected dependencies.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs.Enums;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DocControlModule.Extensions;
using Field.Mobile.DocControlModule.Services;
using Field.Mobile.DocControlModule.Services.Interfaces;
using Field.Models;
using Prism.Ioc;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;
using IAuthorizationService = Field.Mobile.Common.Services.Interfaces.IAuthorizationService;

namespace Field.Mobile.DocControlModule
{
    public class DocControlProjectHomeBuilder : IHostedModuleItem
    {
        private readonly IDocControlNavigationService _docControlNavigationService;
        private readonly IDocumentControlService _documentControlService;
        private readonly IRuntimePlatformService _runtimePlatformService;
        private readonly ICustomResourceStringService _customResourceStringService;
        private readonly IFeatureService _featureService;
        private readonly IAuthorizationService _authorizationService;
        private readonly IFolderContentItemRepository _folderContentItemRepository;
        private readonly IConnectionService _connectionService;

        /// <summary>
        /// Returns a template that builds an empty StackLayout, so a detail area bound to it shows
        /// nothing.
        /// </summary>
        public DataTemplate DetailDataTemplate(object vm) =>
            new DataTemplate(() => new StackLayout());
            
        public ModuleName ModuleName => ModuleName.DocumentControl;

        /// <summary>
        /// A new list is built on each read, and it holds only Document.
        /// </summary>
        public IEnumerable<WorkItemEntityType> WorkItemTypes => new List<WorkItemEntityType> {
            WorkItemEntityType.Document
        };
        public DocControlProjectHomeBuilder(IDocControlNavigationService docControlNavigationService, 
            IDocumentControlService navigationGridItemService, IRuntimePlatformService runtimePlatformService, ICustomResourceStringService customResourceStringService,
            IFeatureService featureService, IAuthorizationService authorizationService,
            IFolderContentItemRepository folderContentItemRepository, IConnectionService connectionService)
        {
            _docControlNavigationService = docControlNavigationService;
            _documentControlService = navigationGridItemService;
            _runtimePlatformService = runtimePlatformService;
            _customResourceStringService = customResourceStringService;
            _featureService = featureService;
            _authorizationService = authorizationService;
            _folderContentItemRepository = folderContentItemRepository;
            _connectionService = connectionService;
        }

        /// <summary>
        /// The input list and token are ignored, so the result is always empty.
        /// </summary>
        public Task<List<WorkItem>> FilterWorkItems(List<WorkItem> allWorkItems, CancellationToken ct)
        {
            return Task.FromResult(new List<WorkItem>());
        }

        public Task<bool> HasAccess(Project projectRequested)
        {
            // A null project yields false; otherwise the answer is the flag at the
            // CanAccessDocumentControl position of the project's authorization array.
            return Task.FromResult(projectRequested != null && projectRequested.ActionAuthorizationArray[(int)Field.Models.Enums.ProjectAuthorizationType.CanAccessDocumentControl]);
        }

        public async Task NavigateToWorkItemDetail(ProjectItemIdentifier itemIdentifier, INavigationService prismService, bool isModal = false)
        {
            // This must be set before any navigation call below, so that pages are pushed on the
            // caller's navigation stack and not on one stored by an earlier call.
            _docControlNavigationService.PrismNavigationService = prismService;
            FolderContentItem document;
            // An item with ItemId 0 but a non-empty client Guid is looked up by that Guid, e.g.
            // ItemId 0 with a set ClientId takes this branch, while ItemId 0 with Guid.Empty falls
            // through to GetFolderContentItem(0).
            if (itemIdentifier.ItemId == 0 && itemIdentifier.ItemClientId != Guid.Empty)
            {
                // Attempt to grab file from the local database since sync processing has new version
                document = await _documentControlService.GetFolderContentItemByClientId(itemIdentifier.ItemClientId, CancellationToken.None);
            }
            else
            {
                document = await _documentControlService.GetFolderContentItem(itemIdentifier.ItemId);
            }

            // If neither lookup finds a document, the method returns without navigating and
            // without an error.
            if (document != null)
            {
                var isPreviewable = document.IsPreviewable(_runtimePlatformService);

                // The third argument is true on TV or Desktop idioms, or when the caller passes
                // isModal; phones and tablets with isModal false get false.
                if ((Device.Idiom == TargetIdiom.TV || Device.Idiom == TargetIdiom.Desktop) || isModal)
                    await _docControlNavigationService.OpenDocViewer(itemIdentifier.ProjectIdentifier, document, true);
                else
                    await _docControlNavigationService.OpenDocViewer(itemIdentifier.ProjectIdentifier, document, false);
            }
        }

        public IEnumerable<IDeepLinkService> GetDeepLinkServices()
        {
            // A new array holding a single service instance is built on each call, sharing this
            // builder's injected dependencies.
            return new[] { new DocumentDeepLinkService(_docControlNavigationService, _documentControlService, _featureService, 
            _authorizationService, _folderContentItemRepository, _connectionService) };
        }

        public async Task ResetToModuleList(ProjectIdentifier projectIdentifier, INavigationService prismService, bool resetToRoot = true)
        {
            _docControlNavigationService.PrismNavigationService = prismService;
            // resetToRoot is passed through unchanged; it defaults to true when the caller omits
            // it.
            await _docControlNavigationService.ResetToDocumentExplorerPage(projectIdentifier, resetToRoot);
        }

        public Task<bool> GetCanCreate(ProjectIdentifier projectIdentifier)
        {
            // Always false, matching NavigateToWorkItemCreate, which completes without doing
            // anything.
            return Task.FromResult(false);
        }

        /// <summary>
        /// Documents give no work items (see FilterWorkItems), so there is no work item detail to
        /// show, and nothing is created from here (see GetCanCreate) nor filtered.
        /// </summary>
        public Task<ContentView> GetWorkItemDetailView(ProjectItemIdentifier itemIdentifier) => Task.FromResult<ContentView>(null);

        public Task<ITeamNavigationViewModel> GetWorkItemDetailViewModel(ProjectItemIdentifier itemIdentifier,
            System.Windows.Input.ICommand changeDetailCommand, IUnityContainer container, INavigationService navigationService) => Task.FromResult<ITeamNavigationViewModel>(null);

        public Task NavigateToWorkItemCreate(ProjectIdentifier projectIdentifier, INavigationService prismService, bool removeCurrentPage, bool relateFromDrawing) => Task.CompletedTask;

        public Task SetListFilter(FilterProperties filterProperties, ProjectIdentifier projectIdentifier) => Task.CompletedTask;

        /// <summary>
        /// Demo mode registers nothing for this module, and the teardown below removes nothing.
        /// </summary>
        public void DemoModeUnitySetup(IContainerRegistry containerRegistry)
        {
        }

        public void DemoModeunityTeardown(IContainerRegistry containerRegistry)
        {
        }
    }
}
