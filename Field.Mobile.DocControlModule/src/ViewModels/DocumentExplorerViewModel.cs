using System;
using System.Collections.Generic;
using System.Windows.Input;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.DocControlModule.Services.Interfaces;
using Field.Models;
using Field.Models.Documents;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;
using DocLocale = Field.Strings.DocLocalization;

namespace Field.Mobile.DocControlModule.ViewModels
{
    
    
    /// <inheritdoc cref="ItemListBaseViewModel{FolderContentItem, DocCellViewModel, TTeamNavigationService}"/>
    /// <summary> 
    ///     The implementation of <see cref="ItemListBaseViewModel{FolderContentItem, DocCellViewModel, TTeamNavigationService}"/>
    ///     to provide functionality behind the DocumentExplorerView
    /// </summary>
    public partial class DocumentExplorerViewModel : ItemListBaseViewModel<FolderContentItem, DocCellViewModel, IDocControlNavigationService>, IPageLifeCycleAware
    {
        #region Properties

        #region Service Dependencies

        /// <summary>
        /// Instance of <see cref="IDocumentControlService"/> for retrieving <see cref="Document"/>s
        /// </summary>
        [Dependency]
        public IDocumentControlService NavItemService
        {
            get =>  _navItemService;
            set
            {
                // The equality guard skips the assignment and the change notification when the
                // same instance is set again. Unity property injection sets each [Dependency]
                // property once after construction, and that is when this notification fires.
                if (Equals(_navItemService, value))
                    return;
                _navItemService = value;
                RaisePropertyChanged(nameof(NavItemService));
            }
        }
        
        /// <summary>
        /// Instance of <see cref="IDocumentControlService"/> for retrieving <see cref="Document"/>s
        /// </summary>
        [Dependency]
        public IDocumentControlService DocumentControlService
        {
            get => _documentControlService;
            set
            {
                if (Equals(_documentControlService, value))
                    return;
                _documentControlService = value;
                RaisePropertyChanged(nameof(DocumentControlService));
            }
        }

        /// <summary>
        /// Instance of <see cref="IFolderService"/> for retrieving folder data
        /// </summary>
        [Dependency]
        public IFolderService FolderService
        {
            get => _folderService;
            set
            {
                if (Equals(_folderService, value))
                    return;
                _folderService = value;
                RaisePropertyChanged(nameof(FolderService));
            }
        }

        /// <summary>
        /// Instance of <see cref="IFileChoiceService"/> for picking <see cref="Document"/> upload options
        /// </summary>
        [Dependency]
        public IFileChoiceService FileChoiceService
        {
            get => _fileChoiceService;
            set
            {
                if (Equals(_fileChoiceService, value))
                    return;
                _fileChoiceService = value;
                RaisePropertyChanged(nameof(FileChoiceService));
            }
        }

        /// <summary>
        /// Instance of <see cref="IDocumentCacheService"/> for managing document caching
        /// </summary>
        [Dependency]
        public IDocumentCacheService DocumentCacheService
        {
            get => _documentCacheService;
            set
            {
                if (Equals(_documentCacheService, value))
                    return;
                _documentCacheService = value;
                RaisePropertyChanged(nameof(DocumentCacheService));
            }
        }

        /// <summary>
        /// Instance of <see cref="IShareFilesService"/> for sharing document options
        /// </summary>
        [Dependency]
        public IShareFilesService ShareFilesService
        {
            get => _shareFilesService;
            set
            {
                if (Equals(_shareFilesService, value))
                    return;
                _shareFilesService = value;
                RaisePropertyChanged(nameof(ShareFilesService));
            }
        }

        /// <summary>
        /// An instance of <see cref="IConnectionService"/>
        /// </summary>
        [Dependency]
        public IConnectionService ConnectionService
        {
            get => _connectionService;
            set
            {
                if (Equals(_connectionService, value))
                    return;
                _connectionService = value;
                RaisePropertyChanged(nameof(ConnectionService));
            }
        }

        /// <summary>
        /// An instance of <see cref="IProjectService"/>
        /// </summary>
        [Dependency]
        public IProjectService ProjectService
        {
            get => _projectService;
            set
            {
                if (Equals(_projectService, value))
                    return;
                _projectService = value;
                RaisePropertyChanged(nameof(ProjectService));
            }
        }

        /// <summary>
        /// Instance of <see cref="IProjectSyncProcessor"/>
        /// </summary>
        [Dependency]
        public IProjectSyncProcessor ProjectSyncProcessor
        {
            get => _projectSyncProcessor;
            set
            {
                if (Equals(_projectSyncProcessor, value))
                    return;
                _projectSyncProcessor = value;
                RaisePropertyChanged(nameof(ProjectSyncProcessor));
            }
        }

        /// <summary>
        /// An instance of <see cref="IAuthorizationService"/>
        /// </summary>
        [Dependency]
        public IAuthorizationService AuthorizationService
        {
            get => _authorizationService;
            set
            {
                if (Equals(_authorizationService, value))
                    return;
                _authorizationService = value;
                RaisePropertyChanged(nameof(AuthorizationService));
            }
        }

        /// <summary>
        /// Instance of <see cref="IDialogService"/>
        /// </summary>
        [Dependency]
        public IDialogService DialogService
        {
            get => _dialogService;
            set
            {
                if (Equals(_dialogService, value))
                    return;
                _dialogService = value;
                RaisePropertyChanged(nameof(DialogService));
            }
        }

        /// <summary>
        /// Instance of <see cref="IListPageNavigationGuard"/>
        /// </summary>
        [Dependency]
        public IListPageNavigationGuard ListPageNavigationGuard
        {
            get => _listPageNavigationGuard;
            set
            {
                if (Equals(_listPageNavigationGuard, value))
                    return;
                _listPageNavigationGuard = value;
                RaisePropertyChanged(nameof(ListPageNavigationGuard));
            }
        }

        #endregion

        /// <summary>
        /// Footer quick navigation links
        /// </summary>
        public QuickNavigationFooterViewModel QuickNavFooterViewModel
        {
            get => _quickNavFooterViewModel;
            set
            {
                // The footer is created once in the constructor; setting the same instance again
                // is ignored.
                if (Equals(_quickNavFooterViewModel, value)) return;

                _quickNavFooterViewModel = value;
                RaisePropertyChanged(nameof(QuickNavFooterViewModel));
            }
        }

        /// <summary>
        /// Forces a refresh of the list contents
        /// </summary>
        public ICommand RefreshItemListCommand
        {
            get => _refreshItemListCommand;
            // The setter is private, so this command is assigned only inside this class; the
            // constructor sets it once.
            private set
            {
                if (Equals(_refreshItemListCommand, value))
                    return;
                _refreshItemListCommand = value;
                RaisePropertyChanged(nameof(RefreshItemListCommand));
            }
        }

        /// <summary>
        /// Opens the context menu
        /// </summary>
        public ICommand OpenContextMenuCommand 
        {
            get => _openContextMenuCommand;
            // The setter is private, as for RefreshItemListCommand.
            private set
            {
                if (Equals(_openContextMenuCommand, value))
                    return;
                _openContextMenuCommand = value;
                RaisePropertyChanged(nameof(OpenContextMenuCommand));
            }
        }

        /// <summary>
        /// Whether or not the Add button is visible
        /// </summary>
        public bool IsAddButtonVisible
        {
            get =>  _isAddButtonVisible;
            set
            {
                // The flag is only raised on an actual change, so repeated sets from the view do
                // not trigger layout updates.
                if (_isAddButtonVisible == value)
                    return;
                _isAddButtonVisible = value;
                RaisePropertyChanged(nameof(IsAddButtonVisible));
            }
        }

        #region Backing Fields

        /// <summary>
        /// Navigation to detail view
        /// </summary>
        public ICommand NavigateToDetailCommand
        {
            get => _navigateToDetailCommand;
            set
            {
                // The setter is public, but the constructor assigns the command; re-assigning the
                // same instance is ignored.
                if (Equals(_navigateToDetailCommand, value))
                    return;
                _navigateToDetailCommand = value;
                RaisePropertyChanged(nameof(NavigateToDetailCommand));
            }
        }

        /// <summary>
        /// Call to go to the properties page
        /// </summary>
        public ICommand NavigateToPropertiesCommand
        {
            get => _navigateToPropertiesCommand;
            set
            {
                if (Equals(_navigateToPropertiesCommand, value))
                    return;
                _navigateToPropertiesCommand = value;
                RaisePropertyChanged(nameof(NavigateToPropertiesCommand));
            }
        }

        /// <summary>
        /// Call to navigate to the options menu
        /// </summary>
        public ICommand NavigateToOptionsMenuCommand
        {
            get => _navigateToOptionsMenuCommand;
            set
            {
                if (Equals(_navigateToOptionsMenuCommand, value))
                    return;
                _navigateToOptionsMenuCommand = value;
                RaisePropertyChanged(nameof(NavigateToOptionsMenuCommand));
            }
        }
        
        /// <summary>
        /// Call to retry a document that is in an error state
        /// </summary>
        public ICommand RetryDocumentErrorCommand
        {
            get => _retryDocumentErrorCommand;
            set
            {
                if (Equals(_retryDocumentErrorCommand, value))
                    return;
                _retryDocumentErrorCommand = value;
                RaisePropertyChanged(nameof(RetryDocumentErrorCommand));
            }
        }

        #endregion

        /// <summary>
        /// Whether or not the notification label is visible
        /// </summary>
        public bool IsNotificationVisible
        {
            get => _isNotificationVisible;
            set
            {
                // Notifies only on a real visibility change, so the notification label is not
                // re-laid out needlessly.
                if (_isNotificationVisible == value) return;
                
                _isNotificationVisible = value;
                RaisePropertyChanged(nameof(IsNotificationVisible));
            }
        }

        /// <summary>
        /// The text of the notification label
        /// </summary>
        public string NotificationLabelText
        {
            get => _notificationLabelText;
            set
            {
                // Ordinal comparison is case-sensitive, so a change only in letter case still
                // counts as new text and raises the notification.
                if (string.Equals(_notificationLabelText, value, StringComparison.Ordinal)) return;
                
                _notificationLabelText = value;
				RaisePropertyChanged(nameof(NotificationLabelText));
            }
        }

        /// <summary>
        /// This represents the currently selected <see cref="DocCellViewModel"/>.
        /// </summary>
        public DocCellViewModel SelectedItem
        {
            get => _selectedItem;
            set
            {
                // Equals is used here, so re-selecting the same cell instance raises no
                // SelectedItem change.
                if (Equals(_selectedItem, value))
                    return;
                _selectedItem = value;
                RaisePropertyChanged(nameof(SelectedItem));
            }
        }

        /// <summary>
        /// Will be populated with the root folder meta data if <see cref="CurrentNavigationItem"/>
        /// is null
        /// </summary>
        public FolderMetaData RootFolderMetaData
        {
            get => _rootFolderMetaData;
            // The setter is private, so only this class decides when root metadata is present.
            // IsAtRoot depends on it being non-null.
            private set
            {
                if (Equals(_rootFolderMetaData, value))
                    return;

                _rootFolderMetaData = value;
                // IsAtRoot is computed from this property and CurrentNavigationItem, so it is
                // raised here as well; otherwise bindings to IsAtRoot would keep a stale value
                // when only the root metadata changes.
                RaisePropertyChanged(nameof(IsAtRoot));
                RaisePropertyChanged(nameof(RootFolderMetaData));
            }
        }

        /// <summary>
        /// This holds the currently navigated folder.
        /// If null, does not necessarily mean that the current folder is null
        /// Use <see cref="RootFolderMetaData"/> to get the meta data for the current folder
        /// </summary>
        public FolderContentItem CurrentNavigationItem
        {
            get => _currentNavigationItem;
            set
            {
                if (Equals(_currentNavigationItem, value))
                    return;

                _currentNavigationItem = value;
                // Raised for the same reason as in RootFolderMetaData: IsAtRoot is true only when
                // this is null and RootFolderMetaData is not, so a change to either side can flip
                // it.
                RaisePropertyChanged(nameof(IsAtRoot));
                RaisePropertyChanged(nameof(CurrentNavigationItem));
            }
        }

        /// <summary>
        /// Indicates if any folder is selected, and whether or not we should be looking at 
        /// the root
        /// </summary>
        public bool IsAtRoot => CurrentNavigationItem == null && RootFolderMetaData != null;

        /// <summary>
        /// Determines what kind of left button the navigation bar shows
        /// </summary>
        public TeamNavigationBar.LeftButtonType NavigationBarLeftButtonStyle
        {
            get => _navigationBarLeftButtonStyle;
            set
            {
                // Compared as enum values; the same style set twice raises nothing.
                if (_navigationBarLeftButtonStyle == value)
                    return;
                _navigationBarLeftButtonStyle = value;
                RaisePropertyChanged(nameof(NavigationBarLeftButtonStyle));
            }
        }

        /// <inheritdoc />
        protected override Type SyncingContentType => typeof(FolderContentItem);

        #region Identifiers

        /// <summary> 
        /// Identifies the current project
        /// </summary>
        public ProjectIdentifier ProjectIdentifier
        {
            get => _projectIdentifier;
            set
            {
                // EqualityComparer<ProjectIdentifier>.Default handles null on either side and uses
                // IEquatable<T> when the type implements it, so equal identifiers do not raise a
                // change notification.
                if (EqualityComparer<ProjectIdentifier>.Default.Equals(_projectIdentifier, value))
                    return;
                _projectIdentifier = value;
                RaisePropertyChanged(nameof(ProjectIdentifier));
            }
        }

        /// <summary>
        /// The name of the current Project
        /// </summary>
        public string ProjectName
        {
            get => _projectName;
            private set
            {
                // Ordinal, case-sensitive comparison: a name that differs only in case is treated
                // as a change.
                if (string.Equals(_projectName, value, StringComparison.Ordinal))
                    return;
                _projectName = value;
                RaisePropertyChanged(nameof(ProjectName));
            }
        }

        /// <summary>
        /// The name of the Current Folder
        /// </summary>
        public string CurrentFolderName
        {
            get => _currentFolderName;
            private set
            {
                // Same ordinal, case-sensitive comparison as ProjectName.
                if (string.Equals(_currentFolderName, value, StringComparison.Ordinal))
                    return;
                _currentFolderName = value;
                RaisePropertyChanged(nameof(CurrentFolderName));
            }
        }

        #endregion

        /// <summary>
        /// Whether or not the user is unauthorized to view the current folder
        /// </summary>
        public bool IsUnauthorized
        {
            get => _isUnauthorized;
            set
            {
                // Notifies only on an actual change of the unauthorized state.
                if (_isUnauthorized == value)
                    return;
                _isUnauthorized = value;
                RaisePropertyChanged(nameof(IsUnauthorized));
            }
        }

        /// <summary>
        /// Whether or not the reload option is shown
        /// </summary>
        public bool ShowReload
        {
            get => _showReload;
            set
            {
                // Notifies only when the reload option actually toggles.
                if (_showReload == value)
                    return;
                _showReload = value;
                RaisePropertyChanged(nameof(ShowReload));
            }
        }

        /// <summary>
        ///     Represents if this page has been navigated to from a deep link and not by normal touch navigation
        ///     Causing some actions to behave differently such as Back buttons that would send
        ///     the user to the previous list item in the stack instead of their expected behavior
        ///     to go to their specified List
        /// </summary>
        public bool IsDeepLink
        {
            get => _isDeepLink;
            set
            {
                // Setting the same flag again does nothing, so listeners see only real transitions
                // between deep-link and normal navigation.
                if (_isDeepLink == value)
                    return;
                _isDeepLink = value;
                RaisePropertyChanged(nameof(IsDeepLink));
            }
        }

        /// <summary>
        /// ID provided via deep-link.
        /// </summary>
        public long DeepLinkFolderId
        {
            get => _deepLinkFolderId;
            set
            {
                // A deep link carries a folder id as a long. Setting the same id again raises no
                // notification.
                if (_deepLinkFolderId == value)
                    return;

                _deepLinkFolderId = value;
                RaisePropertyChanged(nameof(DeepLinkFolderId));
            }
        }

        #endregion

        #region Fields

        private IDocumentControlService _navItemService;
        private IDocumentControlService _documentControlService;
        private IFolderService _folderService;
        private IFileChoiceService _fileChoiceService;
        private IDocumentCacheService _documentCacheService;
        private IShareFilesService _shareFilesService;
        private IConnectionService _connectionService;
        private IProjectService _projectService;
        private IProjectSyncProcessor _projectSyncProcessor;
        private IAuthorizationService _authorizationService;
        private IDialogService _dialogService;
        private IListPageNavigationGuard _listPageNavigationGuard;
        private QuickNavigationFooterViewModel _quickNavFooterViewModel;
        private ICommand _refreshItemListCommand;
        private ICommand _openContextMenuCommand;
        private bool _isAddButtonVisible;
        private ICommand _navigateToDetailCommand;
        private ICommand _navigateToPropertiesCommand;
        private ICommand _navigateToOptionsMenuCommand;
        private ICommand _retryDocumentErrorCommand;
        private bool _isNotificationVisible = false;
        /// <summary>
        /// The label starts with the localized offline notice, while _isNotificationVisible starts
        /// false, so nothing is shown until IsNotificationVisible is set.
        /// </summary>
        private string _notificationLabelText = DocLocale.User_Offline_Notice;
        private DocCellViewModel _selectedItem;
        private FolderMetaData _rootFolderMetaData;
        /// <summary>
        /// The field starts null, so a new instance reports IsAtRoot as soon as RootFolderMetaData
        /// is set.
        /// </summary>
        private FolderContentItem _currentNavigationItem = null;
        /// <summary>
        /// The navigation bar starts with a back arrow until NavigationBarLeftButtonStyle is set to
        /// something else.
        /// </summary>
        private TeamNavigationBar.LeftButtonType _navigationBarLeftButtonStyle = TeamNavigationBar.LeftButtonType.Back;
        private ProjectIdentifier _projectIdentifier;
        private string _projectName;
        private string _currentFolderName;
        private bool _isUnauthorized;
        private bool _showReload;
        private bool _isDeepLink;
        private long _deepLinkFolderId;

        private bool _isUpdating;
        private long _currentFolderId;
        private Guid _currentClientId;

        /// <summary>
        /// Keyed by Guid and created empty for each view model instance. It is readonly, so the
        /// dictionary object itself is never replaced, though its entries can change.
        /// </summary>
        private readonly Dictionary<Guid, SyncRecord> _syncRecords;
        private readonly Guid _syncSession;

        #endregion

        #region Construction

        /// <summary>
        /// Constructor for the <see cref="DocumentExplorerViewModel"/>
        /// </summary>
        /// <param name="navigationService">An instance of <see cref="INavigationService"/></param>
        /// <param name="teamNavigationService">An instance of <see cref="IDocControlNavigationService"/></param>
        /// <param name="eventAggregator">An instance of <see cref="IEventAggregator"/></param>
        /// <param name="navigationMenuViewModel"></param>
        /// <param name="logger">Instance of <see cref="ILogger"/></param>
        /// <param name="customResourceStringService">Instance of <see cref="ICustomResourceStringService"/></param>
        /// <param name="appSettingService">Instance of <see cref="IAppSettingService"/></param>
        /// <param name="projectService">Instance of <see cref="IProjectService"/></param>
        /// <param name="hostedModuleService">Instance of <see cref="IHostedModuleService"/></param>
        public DocumentExplorerViewModel(INavigationService navigationService,
            IDocControlNavigationService teamNavigationService, IEventAggregator eventAggregator, 
            INavigationMenuViewModel navigationMenuViewModel, ILogger logger, 
            ICustomResourceStringService customResourceStringService, IAppSettingService appSettingService,
            IProjectService projectService, IHostedModuleService hostedModuleService) :
            base (navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger, true)
        {
            #region Commands

            // The cell view model tapped in the list is passed as the command parameter to
            // DocumentPreviewNavigation.
            NavigateToDetailCommand = new Command<DocCellViewModel>(DocumentPreviewNavigation);
            // The cell view model is the command parameter, as it is for the detail command.
            NavigateToOptionsMenuCommand = new Command<DocCellViewModel>(DocumentOptionsNavigation);
            // The projectService constructor argument is used here, not the ProjectService
            // property. Unity fills [Dependency] properties only after the constructor returns, so
            // that property is still null at this point. TeamNavigationService comes from the base
            // constructor, which has already run. ProjectNavigationItem.Documents tells the footer
            // which project area this screen belongs to.
            QuickNavFooterViewModel = new QuickNavigationFooterViewModel(TeamNavigationService, customResourceStringService, appSettingService, projectService, hostedModuleService, ProjectNavigationItem.Documents);

            // Command does not await the returned task. The lambda only starts
            // RetryErroredDocument with the tapped cell, so the command returns before the retry
            // finishes.
            RetryDocumentErrorCommand = new Command<DocCellViewModel>(async (dv) => await RetryErroredDocument(dv));

            #endregion

            // Same pattern as the retry command: the refresh task is started, not awaited, by the
            // Command itself.
            RefreshItemListCommand = new Command(async () => await PullToRefresh());
            
            // The context menu is started the same way; the command returns before
            // ShowContextOptions completes.
            OpenContextMenuCommand = new Command(async () => await ShowContextOptions());
            
            _syncRecords = new System.Collections.Generic.Dictionary<Guid, SyncRecord>();
            // A fresh Guid per instance, so each DocumentExplorerViewModel has its own sync
            // session id that is never shared with another page instance.
            _syncSession = Guid.NewGuid();
        }

        #endregion
    }
}
