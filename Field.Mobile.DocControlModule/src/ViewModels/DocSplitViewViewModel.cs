/*
 * A split document screen: a document explorer list on one side and a detail pane on the other
 * that shows a document's properties or a preview. The constructor wires the explorer's cell and
 * options commands into this view model, so a tap opens a preview and the options command opens an
 * action sheet. The chosen item decides which view and view model pair is resolved from the Unity
 * container and placed in DetailView and DetailViewModel. CurrentView records which kind of detail
 * is showing, and ClearDetailView destroys the old detail view model before a different kind takes
 * its place. Initialize and OnNavigatedTo reopen the last visited document from the navigation
 * parameters, and each detail change writes its parameters back to the current page.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Prism.Common;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Xamarin.Forms;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DocControlModule.Extensions;
using Field.Mobile.DocControlModule.Services.Interfaces;
using Field.Mobile.DocControlModule.Views;
using Field.Mobile.DocControlModule.Views.Controls;
using Field.Models;
using Field.Models.Enums;
using Field.Strings;
using Unity;

namespace Field.Mobile.DocControlModule.ViewModels
{
    public class DocSplitViewViewModel : BaseNavigationAwareViewModel<IDocControlNavigationService>
    {
        private readonly INavigationService _navigationService;
        private readonly IUnityContainer _container;
        private ProjectIdentifier _projectIdentifier;
        private IHostedModuleService _hostedModuleService;
        private IFeatureService _featureService;
        /// <summary>
        /// Used to fetch the last visited document by id. It is injected through its own
        /// [Dependency] property, separately from _docControlService, although both have the same
        /// interface type.
        /// </summary>
        private IDocumentControlService _navGridItemService;
        private IProjectService _projectService;
        private IDocumentControlService _docControlService;
        /// <summary>
        /// Backs LogViewModel, the explorer list view model. Besides the list it supplies the
        /// access checks, deletion, the current folder and folder navigation used here.
        /// </summary>
        private DocumentExplorerViewModel _log;
        private ITeamNavigationViewModel _detailViewModel;
        private ContentView _detailView;
        private FolderContentItem _selectedNavigationItem;
        private CancellationTokenSource _cts;
        private QuickNavigationFooterViewModel _quickNavFooterViewModel;
        private INavigationMenuViewModel _navigationMenuViewModel;

        public ProjectIdentifier ProjectIdentifier { get => _projectIdentifier; set => SetProperty(ref _projectIdentifier, value); }
        [Dependency] public IHostedModuleService HostedModuleService { get => _hostedModuleService; set => SetProperty(ref _hostedModuleService, value); }
        [Dependency] public IFeatureService FeatureService { get => _featureService; set => SetProperty(ref _featureService, value); }

        [Dependency]public IDocumentControlService NavGridItemService { get => _navGridItemService; set => SetProperty(ref _navGridItemService, value); }
        [Dependency] public IProjectService ProjectService { get => _projectService; set => SetProperty(ref _projectService, value); }
        [Dependency] public IDocumentControlService DocumentControlService { get => _docControlService; set => SetProperty(ref _docControlService, value); }

        public DocumentExplorerViewModel LogViewModel { get => _log; set => SetProperty(ref _log, value); }
        public ITeamNavigationViewModel DetailViewModel { get => _detailViewModel; set => SetProperty(ref _detailViewModel, value); }
        public ContentView DetailView { get => _detailView; set => SetProperty(ref _detailView, value); }
        public FolderContentItem SelectedNavigationItem { get => _selectedNavigationItem; set => SetProperty(ref _selectedNavigationItem, value); }

        /// <summary>
        /// Created on first access, then reused for every fetch and delete this view model starts,
        /// so they all share one token.
        /// </summary>
        private CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());
        public QuickNavigationFooterViewModel QuickNavFooterViewModel { get => _quickNavFooterViewModel; set => SetProperty(ref _quickNavFooterViewModel, value); }

        public enum CurrentDetailsView
        {
            EmptyPage,
            Properties,
            Preview
        }

        /// <summary>
        /// A plain field rather than a SetProperty-backed property, so changes to it raise no
        /// PropertyChanged. It starts as EmptyPage and is set last in each navigation method, after
        /// the new detail is initialized.
        /// </summary>
        public CurrentDetailsView CurrentView = CurrentDetailsView.EmptyPage;

        public DocSplitViewViewModel(INavigationService navigationService,
            IDocControlNavigationService docControlNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger,
            IUnityContainer container,
            ICustomResourceStringService customResourceStringService,
            IAppSettingService appSettingService,
            IProjectService projectService,
            IHostedModuleService hostedModuleService) : base(navigationService, docControlNavigationService,
            eventAggregator, navigationMenuViewModel, logger)
        {
            _navigationMenuViewModel = navigationMenuViewModel;
            _navigationService = navigationService;
            _container = container;
            // The footer is built with Documents as its active section, and AddEventSubscriptions
            // rebuilds its tabs whenever QuickNavChangedEvent fires.
            QuickNavFooterViewModel = new QuickNavigationFooterViewModel(TeamNavigationService,
                customResourceStringService, appSettingService, projectService, hostedModuleService, ProjectNavigationItem.Documents);
           
            LogViewModel = _container.ResolveViewModel<DocumentExplorerViewModel>(_navigationService, navigationMenuViewModel);
            // The explorer's commands are replaced right after it is resolved, so cell taps and
            // options requests are handled by this view model's detail pane.
            LogViewModel.NavigateToDetailCommand = new DelegateCommand<DocCellViewModel>(async docCellViewModel =>
            {
                // Marks the tapped cell as selected before the preview is built, so the list
                // highlight matches the item being opened.
                LogViewModel.SelectedItem = docCellViewModel;
                await NavigateToPreview(docCellViewModel.GridItem);
                
            });

            LogViewModel.NavigateToOptionsMenuCommand = new DelegateCommand<DocCellViewModel>(async (navigationGridItem) =>
            {
                LogViewModel.SelectedItem = navigationGridItem;
                await NavigateToOptionsMenu(navigationGridItem.GridItem);
            });
        }
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            LogViewModel?.OnNavigatedTo(parameters);

            // Past this check, the code only reopens a document when the base class does not
            // report a new navigation.
            if (IsNewNavigation(parameters))
                return;

            // Relies on ProjectIdentifier having been set by Initialize, which reads it from the
            // parameters.
            SetEnterpriseModuleNames(ProjectIdentifier.EnterpriseId);

            if (parameters.ContainsKey(DocumentNavParams.LastVisitedDocument))
            {
                var docId = parameters.GetParameter<long>(DocumentNavParams.LastVisitedDocument);
                // ConfigureAwait(false) lets the continuation run off the UI thread.
                // NavigateToPreview builds views and sets bound properties, so it is posted back
                // to the main thread. If the fetch yields null, NavigateToPreview returns at its
                // null guard.
                var document = await NavGridItemService.GetContentItemAsync(docId, FolderContentItemObjectType.Document,
                    Cts.Token).ConfigureAwait(false);

                Device.BeginInvokeOnMainThread(async () => { await NavigateToPreview(document); });
            }
        }

        protected override async void GoBack()
        {
            // A Properties pane is cleared, which destroys its view model, before the to-do list
            // is pushed.
            if (CurrentView == CurrentDetailsView.Properties)
            {
                ClearDetailView();
            }

            await TeamNavigationService.PushToDoList();
        }

        public void ClearDetailView()
        {
            // Resets the state first, destroys the detail view model only if it implements
            // IDestructible, then nulls both the view and view model so the pane drops them.
            CurrentView = CurrentDetailsView.EmptyPage;
            (DetailViewModel as IDestructible)?.Destroy();
            DetailViewModel = null;
            DetailView = null;
        }

        private async Task NavigateToOptionsMenu(FolderContentItem documentItem)
        {
            if (documentItem == null)
                return;

            var menuTitle = $"{documentItem.Name}";
            string action;

            // Four menus. A folder with a name conflict gets Info, Edit and Delete whatever its
            // access. An accessible folder gets the same three. An accessible document gets Info
            // and Delete. Anything else gets Info only. For example, a conflict-free folder the
            // user cannot access falls through to the last branch and shows only Info.
            if (documentItem.IsFolder && documentItem.HasNameConflict)
            {
                action = await PageDialogService.DisplayActionSheetAsync(menuTitle, FieldLocalization.Cancel, null,
                    FieldLocalization.Info, FieldLocalization.Edit, FieldLocalization.Delete);
            }
            else if (LogViewModel.HasAccess(documentItem) && documentItem.IsFolder)
            {
                action = await PageDialogService.DisplayActionSheetAsync(menuTitle, FieldLocalization.Cancel, null,
                    FieldLocalization.Info, FieldLocalization.Edit, FieldLocalization.Delete);
            }
            else if (LogViewModel.HasAccess(documentItem))
            {
                action = await PageDialogService.DisplayActionSheetAsync(menuTitle, FieldLocalization.Cancel, null,
                    FieldLocalization.Info, FieldLocalization.Delete);
            }
            else
            {
                action = await PageDialogService.DisplayActionSheetAsync(menuTitle, FieldLocalization.Cancel, null,
                    FieldLocalization.Info);
            }

            // The result is compared with the localized labels, so any other result, such as
            // Cancel, matches no branch and does nothing.
            if (action == FieldLocalization.Delete)
            {
                await LogViewModel.DeleteItems(ProjectIdentifier, documentItem, Cts.Token);
            }
            else if (action == FieldLocalization.Info)
            {
                NavigateToProperties(documentItem);
            }
            else if (action == FieldLocalization.Edit)
            {
                // The last argument is true when the explorer is at its root (no current folder)
                // and false when it is inside a folder.
                if (LogViewModel.CurrentNavigationItem == null)
                {
                    await TeamNavigationService.PushFolderCreationViewerWithContentItem(documentItem, LogViewModel.ItemList, true, true);
                }
                else
                {
                    await TeamNavigationService.PushFolderCreationViewerWithContentItem(documentItem, LogViewModel.ItemList, true, false);
                }
            }
        }

        private void NavigateToProperties(FolderContentItem documentItem)
        {
            if (documentItem == null)
                return;
            // Only a preview is cleared here, so the preview's view model is destroyed before the
            // properties view replaces it.
            if (CurrentView == CurrentDetailsView.Preview)
            {
                ClearDetailView();
            }

            // A fresh DocDetailViewModel is resolved for each Info request, with no navigation
            // menu view model.
            var propertyViewModel = _container.ResolveViewModel<DocDetailViewModel>(_navigationService, null);
            var propertyView = new DocProperty(propertyViewModel);

            DetailView = propertyView;
            DetailViewModel = propertyViewModel;

            var navParams = new NavigationParameters
            {
                { DocumentNavParams.Document, documentItem }
            };
            navParams.AddProjectIdentifierParameters(ProjectIdentifier);

            // The parent folder is recorded only when the explorer is inside a folder, not at the
            // root.
            if (LogViewModel.CurrentNavigationItem != null)
            {
                navParams.Add(DocumentNavParams.LastVisitedFolder, documentItem.ParentId);
            }

            // The same parameters are stored on the current page and then passed to the new detail
            // view model's Initialize.
            TeamNavigationService.UpdateCurrentPageNavParams(navParams);
            DetailViewModel.Initialize(navParams);
            CurrentView = CurrentDetailsView.Properties;
        }

        private async Task NavigateToPreview(FolderContentItem documentItem)
        {
            if (documentItem == null)
                return;

            // Set before the folder check, so folders also become the selected navigation item.
            SelectedNavigationItem = documentItem;

            if (CurrentView == CurrentDetailsView.Properties)
            {
                ClearDetailView();
            }

            BaseNavigationAwareViewModel<IDocControlNavigationService> detailViewModel;
            ContentView view;

            // A folder never fills the detail pane. A name conflict opens the options menu
            // instead. Otherwise the page parameters record the folder as last visited and the
            // explorer moves into it.
            if (documentItem.ObjectTypeId == (int) FolderContentItemObjectType.Folder)
            {
                if (documentItem.HasNameConflict)
                {
                    await NavigateToOptionsMenu(documentItem);
                    return;
                }

                var folderNavParams = CreateNavigationParameters(ProjectIdentifier, documentItem);
                TeamNavigationService.UpdateCurrentPageNavParams(folderNavParams);
                await LogViewModel.NavigateToDetailAsync(documentItem);
                return;
            }

            // The file type depends on the item and the runtime platform service. It picks one of
            // four view and view model pairs below.
            var fileType = documentItem.GetFileType(RuntimePlatformService);

            switch (fileType)
            {
                // Office, PDF and Word files share the Office/PDF previewer. Images use the PDF
                // previewer. Web pages get their own previewer. Every other type gets the
                // unsupported-document view and a different telemetry label, ViewedUnsupported
                // instead of ViewedPreview.
                case FileType.Ms:
                case FileType.Pdf:
                case FileType.Word:
                    var officePdfPreviewViewModel = _container.ResolveViewModel<OfficePdfPreviewViewModel>(_navigationService, NavigationMenuViewModel);
                    view = new OfficePdfPreviewer(officePdfPreviewViewModel);
                    detailViewModel = officePdfPreviewViewModel;
                    documentItem.AddTelemetryEvent("ItemDetail", "ViewedPreview");
                    break;
                case FileType.Image:
                    var pdfPreviewViewModel = _container.ResolveViewModel<PdfPreviewViewModel>(_navigationService, NavigationMenuViewModel);
                    view = new PdfPreviewer(pdfPreviewViewModel);
                    detailViewModel = pdfPreviewViewModel;
                    documentItem.AddTelemetryEvent("ItemDetail", "ViewedPreview");
                    break;
                case FileType.WebPage:
                    // If WebPage is given separate treatment from PDF/Images so View Header won't be mixed together
                    var fileWebPreviewViewModel = _container.ResolveViewModel<FileWebPreviewViewModel>(_navigationService, NavigationMenuViewModel);
                    view = new FileWebPreviewer(fileWebPreviewViewModel);
                    detailViewModel = fileWebPreviewViewModel;
                    documentItem.AddTelemetryEvent("ItemDetail", "ViewedPreview");
                    break;
                default:
                    var unsupportedDocumentViewModel = _container.ResolveViewModel<UnsupportedDocumentViewModel>(_navigationService, NavigationMenuViewModel);
                    view = new UnsupportedDocPreviewer(unsupportedDocumentViewModel);
                    detailViewModel = unsupportedDocumentViewModel;
                    documentItem.AddTelemetryEvent("ItemDetail", "ViewedUnsupported");
                    break;
            }

            // A preview replacing a preview is destroyed here, after the new view and view model
            // have been built but before they are assigned.
            if (CurrentView == CurrentDetailsView.Preview)
            {
                ClearDetailView();
            }

            DetailView = view;
            DetailViewModel = detailViewModel;
            var navParams = CreateNavigationParameters(ProjectIdentifier, documentItem);
            // The DocsMarkupEnabled flag is queried for the project's enterprise on every preview
            // and passed to the previewer under the IsAnnotationToolbarOn key.
            var IsToolbarVisible = await FeatureService.IsFeatureEnabled(ProjectIdentifier.EnterpriseId, "DocsMarkupEnabled");
            navParams.Add("IsAnnotationToolbarOn", IsToolbarVisible);
            TeamNavigationService.UpdateCurrentPageNavParams(navParams);
            // CurrentView becomes Preview only after Initialize, so a later properties or preview
            // request knows to clear this pane.
            DetailViewModel.Initialize(navParams);
            CurrentView = CurrentDetailsView.Preview;
        }

        private NavigationParameters CreateNavigationParameters(ProjectIdentifier projectIdentifier, FolderContentItem navItem)
        {
            var navParams = new NavigationParameters
            {
                { DocumentNavParams.Document, navItem }
            };
            navParams.AddProjectIdentifierParameters(projectIdentifier);

            // ObjectTypeId is cast to DocControlObjectType. A folder records its own FolderId as
            // the last visited folder. A document records its ParentId as the folder and its
            // DocumentId as the last visited document, which Initialize and OnNavigatedTo later
            // read back as a long. For example, a document with ParentId 12 and DocumentId 40
            // yields LastVisitedFolder 12 and LastVisitedDocument 40. Other types carry only the
            // item and the project identifier.
            switch ((DocControlObjectType)navItem.ObjectTypeId)
            {
                case DocControlObjectType.FOLDERS:
                    navParams.Add(DocumentNavParams.LastVisitedFolder, navItem.FolderId);
                    break;
                case DocControlObjectType.DOCUMENTS:
                    navParams.Add(DocumentNavParams.LastVisitedFolder, navItem.ParentId);
                    navParams.Add(DocumentNavParams.LastVisitedDocument, navItem.DocumentId);
                    break;
            }

            return navParams;
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            // Regenerates the footer's tabs for the Documents section whenever the quick
            // navigation set changes.
            subscriber.Subscribe<QuickNavChangedEvent>(() => QuickNavFooterViewModel.GenerateQuickTabs(ProjectNavigationItem.Documents));
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // The explorer receives the parameters before any await, so it starts initializing at
            // once.
            LogViewModel?.Initialize(parameters);

            // ConfigureAwait(false) means the steps after this may run off the main thread, which
            // is why the detail pane changes below are posted with BeginInvokeOnMainThread.
            await _navigationMenuViewModel.LoadNavItems().ConfigureAwait(false);
            // Read only here. OnNavigatedTo and every navigation method depend on it.
            ProjectIdentifier = parameters.GetProjectIdentifierFromParams();

            if (IsNewNavigation(parameters))
                return;

            SetEnterpriseModuleNames(ProjectIdentifier.EnterpriseId);

            if (parameters.ContainsKey(DocumentNavParams.LastVisitedDocument))
            {
                var docId = parameters.GetParameter<long>(DocumentNavParams.LastVisitedDocument);
                var document = await NavGridItemService.GetContentItemAsync(docId, FolderContentItemObjectType.Document,
                    Cts.Token).ConfigureAwait(false);

                Device.BeginInvokeOnMainThread(async () => { await NavigateToPreview(document); });
            }
            else
            {
                // With no last visited document, the pane shows a Blank placeholder. CurrentView
                // is left unchanged, which is EmptyPage on first use.
                Device.BeginInvokeOnMainThread(() => { DetailView = new Blank(); });
            }
        }

        public override void Destroy()
        {
            // Destroys the explorer and the current detail view model, if it implements
            // IDestructible, along with the base class state.
            base.Destroy();
            LogViewModel?.Destroy();
            (DetailViewModel as IDestructible)?.Destroy();
        }
    }
}
