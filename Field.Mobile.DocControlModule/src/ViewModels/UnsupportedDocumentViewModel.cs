/*
 * Backs a screen for a document the app cannot display itself. The screen can fetch the file and
 * hand it to the operating system, or return to the previous page. Initialize reads the navigation
 * parameters once and sets the button style, the authorization and loading flags, the project
 * identifier and the document. TryOpenDocument, GoBack and the sync-failure handler then read that
 * state. Opening runs through OpenDocumentRemote to the document cache, then the share service
 * shows the system open UI, then MarkRecentRecord creates or updates the recent entry through the
 * project service. Services marked Dependency are set by Unity after construction, so the
 * constructor does not use them.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Xamarin.Forms;
using Unity;
using Field.Mobile.Common.ViewModels;
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Views.Controls;
using Common.Events;
using Field.Mobile.Common.Services.Navigation;

using FileObj = Field.Models.FolderContentItem;
using Field.Mobile.Common.Sync;
using Field.Mobile.DocControlModule.Services.Interfaces;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.DocControlModule.Extensions;


namespace Field.Mobile.DocControlModule.ViewModels
{
    public class UnsupportedDocumentViewModel : BaseNavigationAwareViewModel<IDocControlNavigationService>
    {
        private IDocumentCacheService _documentCacheService;
        private IShareFilesService _shareFilesService;
        private IProjectService _projectService;
        private IUserDialogs _userDialogsService;
        private ProjectIdentifier _projectIdentifier;
        private FileObj _document;

        /// <summary>
        /// Starts true so the open action is usable at once; TryOpenDocument sets it false while a
        /// fetch runs and back to true when the fetch fails or the open UI returns.
        /// </summary>
        private bool _isOpenEnabled = true;
        private bool _isUnavailable;

        private ICommand _openDocumentCommand;

        private string _fileType;
        /// <summary>
        /// Menu is the default; Initialize switches to Close for full-modal navigation or on a
        /// tablet idiom and otherwise leaves it unchanged.
        /// </summary>
        private TeamNavigationBar.LeftButtonType _leftButtonType = TeamNavigationBar.LeftButtonType.Menu;

        private readonly IRuntimePlatformService _runtimePlatformService;

        private bool _usingMasterDetail;

        private bool _isDeepLink;

        private DelegateCommand _backCommand;

        private string _errorMessage;
        private bool _isUnauthorized;
        private bool _hasLoadingIssues;

        /// <summary>
        /// Each injected setter compares with Equals first, so setting the same instance again
        /// raises no PropertyChanged.
        /// </summary>
        [Dependency]
        public IDocumentCacheService DocumentCacheService
        {
            get { return _documentCacheService; }
            set
            {
                if (Equals(_documentCacheService, value))
                {
                    return;
                }

                _documentCacheService = value;
                RaisePropertyChanged(nameof(DocumentCacheService));
            }
        }

        [Dependency]
        public IShareFilesService ShareFilesService
        {
            get { return _shareFilesService; }
            set
            {
                if (Equals(_shareFilesService, value))
                {
                    return;
                }

                _shareFilesService = value;
                RaisePropertyChanged(nameof(ShareFilesService));
            }
        }

        [Dependency]
        public IProjectService ProjectService
        {
            get => _projectService;
            set
            {
                if (Equals(_projectService, value))
                {
                    return;
                }

                _projectService = value;
                RaisePropertyChanged(nameof(ProjectService));
            }
        }

        [Dependency]
        public IUserDialogs UserDialogsService
        {
            get => _userDialogsService;
            set
            {
                if (Equals(_userDialogsService, value))
                {
                    return;
                }

                _userDialogsService = value;
                RaisePropertyChanged(nameof(UserDialogsService));
            }
        }

        public ProjectIdentifier ProjectIdentifier
        {
            get { return _projectIdentifier; }
            set
            {
                if (Equals(_projectIdentifier, value))
                {
                    return;
                }

                _projectIdentifier = value;
                RaisePropertyChanged(nameof(ProjectIdentifier));
            }
        }

        public FileObj Document
        {
            get { return _document; }
            set
            {
                if (Equals(_document, value))
                {
                    return;
                }

                _document = value;
                RaisePropertyChanged(nameof(Document));
            }
        }

        public bool IsOpenEnabled
        {
            get { return _isOpenEnabled; }
            set
            {
                if (_isOpenEnabled == value)
                {
                    return;
                }

                _isOpenEnabled = value;
                RaisePropertyChanged(nameof(IsOpenEnabled));
            }
        }

        public bool DocumentIsUnavailable
        {
            get { return _isUnavailable; }
            set
            {
                if (_isUnavailable == value)
                {
                    return;
                }

                _isUnavailable = value;
                RaisePropertyChanged(nameof(DocumentIsUnavailable));
            }
        }

	    public ICommand OpenDocumentCommand
        {
            get { return _openDocumentCommand; }
            set
            {
                if (Equals(_openDocumentCommand, value))
                {
                    return;
                }

                _openDocumentCommand = value;
                RaisePropertyChanged(nameof(OpenDocumentCommand));
            }
        }

       
        public string FileType
        {
            get { return _fileType; }
            set
            {
                // Ordinal comparison means a value differing only in case still counts as a change
                // and is raised.
                if (string.Equals(_fileType, value, StringComparison.Ordinal))
                {
                    return;
                }

                _fileType = value;
                RaisePropertyChanged(nameof(FileType));
            }
        }

        /// <summary>
        /// Used to determine if the current navigation is in a MasterDetail container.
        /// </summary>
        public bool UsingMasterDetail
        {
            get { return _usingMasterDetail; }
            set
            {
                if (_usingMasterDetail == value)
                {
                    return;
                }

                _usingMasterDetail = value;
                RaisePropertyChanged(nameof(UsingMasterDetail));
            }
        }

        public bool IsDeepLink
        {
            get { return _isDeepLink; }
            set
            {
                if (_isDeepLink == value)
                {
                    return;
                }

                _isDeepLink = value;
                RaisePropertyChanged(nameof(IsDeepLink));
            }
        }

        public TeamNavigationBar.LeftButtonType LeftButtonType
        {
            get => _leftButtonType;
            set
            {
                if (_leftButtonType == value)
                {
                    return;
                }

                _leftButtonType = value;
                // The parameterless call takes the property name from the calling member, so
                // listeners receive LeftButtonType.
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Created on first read and reused afterwards; the async lambda means Execute returns
        /// before the pop navigation has finished.
        /// </summary>
        public ICommand BackCommand => _backCommand ?? (_backCommand = new DelegateCommand(
                                                                   async () => await GoBack()));

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                if (string.Equals(_errorMessage, value, StringComparison.Ordinal))
                {
                    return;
                }

                _errorMessage = value;
                RaisePropertyChanged(nameof(ErrorMessage));
            }
        }

        public bool IsUnauthorized
        {
            get { return _isUnauthorized; }
            set
            {
                if (_isUnauthorized == value)
                {
                    return;
                }

                _isUnauthorized = value;

                // HasError has no field of its own, so both flag setters raise it; without this,
                // bindings on HasError would keep the old value.
                RaisePropertyChanged(nameof(HasError));
                RaisePropertyChanged(nameof(IsUnauthorized));
            }
        }

        public bool HasLoadingIssues
        {
            get => _hasLoadingIssues;
            set
            {
                if (_hasLoadingIssues == value)
                {
                    return;
                }

                _hasLoadingIssues = value;
                RaisePropertyChanged(nameof(HasError));
                RaisePropertyChanged(nameof(HasLoadingIssues));
            }
        }

        /// <summary>
        /// For example, IsUnauthorized false with HasLoadingIssues true gives true; only both false
        /// gives false.
        /// </summary>
        public bool HasError => HasLoadingIssues || IsUnauthorized;


        public UnsupportedDocumentViewModel(INavigationService navigationService,
                                IDocControlNavigationService teamNavigationService,
                                IEventAggregator eventAggregator,
                                INavigationMenuViewModel navigationMenuViewModel,
                                IRuntimePlatformService runtimePlatformService,
                                ILogger logger) : base(navigationService,
                                                       teamNavigationService,
                                                       eventAggregator,
                                                       navigationMenuViewModel,
                                                       logger)
        {
            // Read once at construction from the platform service and not re-evaluated later.
            UsingMasterDetail = runtimePlatformService.ShouldUseMasterDetailPage();
            _runtimePlatformService = runtimePlatformService;
            // This Command has no can-execute check; IsOpenEnabled is the only state that shows an
            // open in progress.
            OpenDocumentCommand = new Command(TryOpenDocument);
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // Full-modal navigation and the tablet idiom both end with Close; every other case
            // keeps the Menu default.
            if (parameters.ContainsKey(NavParams.IsFullModal))
            {
                LeftButtonType = TeamNavigationBar.LeftButtonType.Close;
            }
            else if(RuntimePlatformService.GetCurrentIdiom() == TargetIdiom.Tablet)
            {
                //If we navigate here from an iPad then we don't want to be able to go back
                LeftButtonType = TeamNavigationBar.LeftButtonType.Close;
            }

            if (parameters.TryGetValue<AuthorizationResult>(nameof(AuthorizationResult), out var authorizationResult))
            {
                // Any result other than Authorized stops initialization early, so IsDeepLink,
                // ProjectIdentifier and Document stay unset and GoBack sends no document
                // parameters.
                if (authorizationResult != AuthorizationResult.Authorized)
                {
                    IsUnauthorized = true;
                    DocumentIsUnavailable = true;
                    return;
                }

                // An Authorized result with a document key whose value is null is also treated as
                // unauthorized; a missing key falls through to the loading-issue branch below.
                if (authorizationResult == AuthorizationResult.Authorized &&
                    parameters.TryGetValue<FileObj>(DocumentNavParams.Document, out var documentCheckValue))
                {
                    if (documentCheckValue is null)
                    {
                        IsUnauthorized = true;
                        DocumentIsUnavailable = true;
                        return;
                    }
                }
            }

            // Read only when a bool is present under this key; otherwise IsDeepLink stays false.
            // This read runs before the try block, so it is kept even if the steps below throw.
            if (parameters.TryGetValue(NavParams.IsDeepLink, out bool value))
            {
                IsDeepLink = value;
            }

            try
            {
                // If this throws, the catch ends initialization with Document unset and no error
                // flag raised, so a later open attempt returns without fetching.
                ProjectIdentifier = parameters.GetProjectIdentifierFromParams();

                if(parameters.TryGetValue(DocumentNavParams.Document, out FileObj document))
                {
                    Document = document;
                }
                else
                {
                    // A missing document key marks a loading issue, which turns HasError true and
                    // the document unavailable.
                    HasLoadingIssues = true;
                    DocumentIsUnavailable = true;
                }

                // Cleared on each successful pass so a message from an earlier failed open does
                // not remain.
                ErrorMessage = null;
            }
            catch (Exception)
            {
            }
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            // Every sync failure for a project item reaches the handler; the handler itself
            // decides whether it concerns this document.
            subscriber.Subscribe<SyncFailedEvent<SyncIdentifier<ProjectItemIdentifier>>, SyncIdentifier<ProjectItemIdentifier>>(ShowNotAccessibleErrorScreen);
        }

        private void ShowNotAccessibleErrorScreen(SyncIdentifier<ProjectItemIdentifier> syncIdentifier)
        {
            // The failed item is taken before the null check, but it is only used once a document
            // is known.
            var folderItem = syncIdentifier.Result;

            if (Document is null)
            {
                return;
            }

            // An ItemId of 0 on the document never matches. For example, document 42 and failed
            // item 42 match, while document 0 ignores every event.
            var isSameItem = Document.ItemId != 0 && folderItem.ItemId == Document.ItemId;

            if (isSameItem)
            {
                // Only UnAuthorized and NotFound mark the document unavailable; other keys are
                // ignored, and this handler never clears the flag.
                switch (syncIdentifier.Key)
                {
                    case FailedSyncKey.UnAuthorized:
                    case FailedSyncKey.NotFound:
                        {
                            DocumentIsUnavailable = true;
                        }
                        break;
                }
            }
        }


        protected override void OnAppSuspending()
        {
            base.OnAppSuspending();
        }

        private async Task GoBack()
        {
            // The project identifier is always sent back; the deep-link flag is added only when
            // true.
            var navParams = new NavigationParameters();
            navParams.AddProjectIdentifierParameters(ProjectIdentifier);

            if (IsDeepLink)
            {
                navParams.Add(NavParams.IsDeepLink, IsDeepLink);
            }

            // When Document is null, as after an unauthorized start, no document, folder or
            // document id parameters are added.
            if (Document != null)
            {
                navParams.Add(DocumentNavParams.Document, Document);
                navParams.Add(DocumentNavParams.LastVisitedFolder, Document.ParentId);
                navParams.Add(DocumentNavParams.LastVisitedDocument, Document.DocumentId);
            }
            
            await TeamNavigationService.Pop(navParams, true);
        }

        /// <summary>
        /// The sequence is: disable the action, show loading, fetch the file, then either store the
        /// error or open it with the system and record it as recent. Both ending paths re-enable
        /// the action.
        /// </summary>
        private async void TryOpenDocument()
        {
            // Start Open process
            IsOpenEnabled = false;
            UserDialogsService.ShowLoading();

            var gridItem = Document;
            if (gridItem is null)
            {
                UserDialogsService.HideLoading();
                return;
            }

            // Passes isPreview false and a default cancellation token, so the fetch cannot be
            // cancelled from here.
            var destinationPath = await OpenDocumentRemote(gridItem, RuntimePlatformService, false, default).ConfigureAwait(false);

            // Any null or empty path counts as failure whatever Error holds; that error text is
            // then exposed through ErrorMessage.
            if (string.IsNullOrEmpty(destinationPath.Path))
            {
                await ErrorText(destinationPath.Error).ConfigureAwait(false);
                UserDialogsService.HideLoading();
                IsOpenEnabled = true;
                return;
            }

            // open document with OS
            await ShareFilesService.ShowOpenUi(destinationPath.Path).ConfigureAwait(false);
            // The recent record is written only after the open UI call completes, so a failed
            // fetch leaves recents untouched.
            await MarkRecentRecord(gridItem).ConfigureAwait(false);

            //Once we have opened the document we can hide the loading dialog
            UserDialogsService.HideLoading();
            IsOpenEnabled = true;
        }

        private async Task MarkRecentRecord(FileObj gridItem)
        {
            if (gridItem is null)
            {
                return;
            }

            // Looked up by ClientId and ItemId. An existing record is updated; otherwise a new one
            // is built from the item, the project identifier and the platform service.
            var recent = await ProjectService.GetRecentRecord(gridItem.ClientId, gridItem.ItemId).ConfigureAwait(false);
            if (recent != null)
            {
                await ProjectService.UpdateRecent(recent).ConfigureAwait(false);
            }
            else
            {
                var recentRecord = gridItem.MarkFileRecentRecord(ProjectIdentifier, RuntimePlatformService);
                await ProjectService.MarkRecentRecord(recentRecord).ConfigureAwait(false);
            }
        }
        private async Task ErrorText(string error)
        {
            // Only assigns the property; the task is already complete when returned.
            ErrorMessage = error;
        }

        /// <summary>
        /// Fetches the document's current version into the local cache and gives its path, or the
        /// error that kept it from being fetched.
        /// </summary>
        private async Task<(string Path, string Error)> OpenDocumentRemote(FileObj gridItem, IRuntimePlatformService runtimePlatformService, bool isPreview, System.Threading.CancellationToken token)
        {
            // Null DocumentId or CurrentVersionId become 0. For example, DocumentId null with
            // CurrentVersionId 7 requests document 0, version 7. CurrentVersionClientId is passed
            // unchanged.
            var pathResult = await DocumentCacheService.GetFilePathResultAsync(ProjectIdentifier, gridItem.DocumentId ?? 0, gridItem.Name,
                gridItem.CurrentVersionId ?? 0, gridItem.CurrentVersionClientId).ConfigureAwait(false);
            // The cache result's path and error are passed through as a tuple; the caller judges
            // success only by whether the path is empty.
            return (pathResult.FilePath, pathResult.ErrorMessage);
        }
    }
}
