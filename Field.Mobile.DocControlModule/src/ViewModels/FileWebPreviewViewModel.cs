/*
 * Shows a project document as a locally cached file and tracks whether the page is loading, failed
 * or unauthorized. On navigation it checks project access and, when authorized, rejects a null or
 * deleted document. It then asks the document cache service for the file path and stores it in
 * ImageFilePath. After a load attempt it records the document as recently used through the project
 * service. A sync-failure event can switch the page to unauthorized later. Closing pops back with
 * project, document and folder parameters, and Destroy cancels the token used by the access check.
 */
using System;
using Field.Mobile.DocControlModule.Services.Interfaces;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Navigation;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Windows.Input;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;
using Field.DTOs;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.DocControlModule.Extensions;
using Field.Mobile.DocControlModule.Services;
using System.Threading;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Enums;
using Field.Models;
using Unity;
using Unity.Resolution;
using static Field.Mobile.Common.Views.Controls.TeamNavigationBar;
using Common.Events;

namespace Field.Mobile.DocControlModule.ViewModels
{
    public class FileWebPreviewViewModel : BaseNavigationAwareViewModel<IDocControlNavigationService>
    {
        private IDocumentCacheService _documentCacheService;
        private IAttachmentService _attachmentService;
        private IProjectService _projectService;
        private IConnectionService _connectionService;
        private IAuthorizationService _authorizationService;
        private FolderContentItem _document;
        private string _attachmentName;
        private bool _isLoading;
        private bool _hasError;
        private bool _isUnauthorized;
        private string _htmlFilePath;
        private string _html;
        private string _imageFilePath;
        private bool _usingMasterDetail;
        private bool _isDeepLink;
        private ProjectIdentifier _projectIdentifier;
        private LeftButtonType _leftButtonType;
        /// <summary>
        /// Created on first use through Cts and never reset; the access check in Initialize and the
        /// cancel in Destroy share it.
        /// </summary>
        private CancellationTokenSource _cts;
        private DelegateCommand _backCommand;
        private Command _reloadCommand;

        public FileWebPreviewViewModel(INavigationService navigationService,
            IDocControlNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            IRuntimePlatformService runtimePlatformService,
            ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            // Decided once at construction; the setter raises a change only when the result
            // differs from the default false.
            UsingMasterDetail = runtimePlatformService.ShouldUseMasterDetailPage();
        }

        #region Services

        /// <summary>
        /// Unity fills [Dependency] properties after the constructor runs, so these services are
        /// still null inside the constructor and are first used in Initialize.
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
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IAttachmentService AttachmentService
        {
            get => _attachmentService;
            set
            {
                if (Equals(_attachmentService, value))
                    return;
                _attachmentService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IProjectService ProjectService
        {
            get => _projectService;
            set
            {
                if (Equals(_projectService, value))
                    return;
                _projectService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IConnectionService ConnectionService
        {
            get => _connectionService;
            set
            {
                if (Equals(_connectionService, value))
                    return;
                _connectionService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IAuthorizationService AuthorizationService
        {
            get => _authorizationService;
            set
            {
                if (Equals(_authorizationService, value))
                    return;
                _authorizationService = value;
                RaisePropertyChanged();
            }
        }

        #endregion Services

        public FolderContentItem Document
        {
            get => _document;
            set
            {
                if (Equals(_document, value))
                    return;
                _document = value;
                RaisePropertyChanged();
            }
        }

        public string AttachmentName
        {
            get => _attachmentName;
            private set
            {
                // Ordinal comparison, so assigning an identical string raises no change
                // notification.
                if (string.Equals(_attachmentName, value, System.StringComparison.Ordinal)) return;
                _attachmentName = value;
                RaisePropertyChanged();
            }
        }

        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                if (_isLoading == value)
                    return;

                _isLoading = value;
                // NotLoadingNoError is computed from this flag, so bindings on it are told to
                // refresh too.
                RaisePropertyChanged(nameof(NotLoadingNoError));
                RaisePropertyChanged();
            }
        }

        public bool HasError
        {
            get => _hasError;
            set
            {
                if (_hasError == value)
                    return;

                _hasError = value;
                RaisePropertyChanged(nameof(NotLoadingNoError));
                // HasError feeds both derived flags, so each is re-raised along with this
                // property.
                RaisePropertyChanged(nameof(ShowError));
                RaisePropertyChanged();
            }
        }

        public bool IsUnauthorized
        {
            get => _isUnauthorized;
            set
            {
                if (_isUnauthorized == value)
                    return;

                _isUnauthorized = value;
                RaisePropertyChanged(nameof(NotLoadingNoError));
                RaisePropertyChanged(nameof(ShowError));

                RaisePropertyChanged(nameof(IsUnauthorized));
            }
        }

        /// <summary>
        /// For example, if IsLoading and HasError are false and IsUnauthorized is true, this is
        /// false and ShowError is true.
        /// </summary>
        public bool NotLoadingNoError => !IsLoading && !HasError && !IsUnauthorized;

        public bool ShowError => HasError || IsUnauthorized;

        public string HtmlFilePath
        {
            get => _htmlFilePath;
            set
            {
                if (string.Equals(_htmlFilePath, value, System.StringComparison.Ordinal)) return;
                _htmlFilePath = value;
                RaisePropertyChanged();
            }
        }

        public string Html
        {
            get => _html;
            set
            {
                if (string.Equals(_html, value, System.StringComparison.Ordinal)) return;
                _html = value;
                RaisePropertyChanged();
            }
        }

        public string ImageFilePath
        {
            get => _imageFilePath;
            set
            {
                if (string.Equals(_imageFilePath, value, System.StringComparison.Ordinal)) return;
                _imageFilePath = value;
                RaisePropertyChanged();
            }
        }

        public bool UsingMasterDetail
        {
            get => _usingMasterDetail;
            set
            {
                if (_usingMasterDetail == value)
                    return;

                _usingMasterDetail = value;
                RaisePropertyChanged();
            }
        }

        public bool IsDeepLink
        {
            get => _isDeepLink;
            set
            {
                if (_isDeepLink == value)
                    return;

                _isDeepLink = value;
                RaisePropertyChanged();
            }
        }

        public ProjectIdentifier ProjectIdentifier
        {
            get => _projectIdentifier;
            set
            {
                // Uses ProjectIdentifier's own equality through the default comparer, so an equal
                // identifier raises no change.
                if (EqualityComparer<ProjectIdentifier>.Default.Equals(_projectIdentifier, value)) return;
                _projectIdentifier = value;
                RaisePropertyChanged();
            }
        }

        public LeftButtonType LeftButtonType
        {
            get => _leftButtonType;
            set
            {
                if (_leftButtonType == value) return;
                _leftButtonType = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Because _cts is never replaced, a source cancelled in Destroy stays cancelled for any
        /// later use.
        /// </summary>
        private CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());

        /// <summary>
        /// Created once and reused; it navigates back through CloseModal.
        /// </summary>
        public ICommand BackCommand => _backCommand ?? (_backCommand = new DelegateCommand(async () => await CloseModal()));

        public ICommand ReloadCommand => _reloadCommand ?? (_reloadCommand = new Command(RetryAttachment));

        #region Overrides

        /// <summary>
        /// Runs in order: button type, project identifier, access check, document checks, deep-link
        /// flag, then loading. Each early return clears IsLoading, so the error view can show.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // A full-modal parameter or a phone idiom gives a Close button; otherwise
            // LeftButtonType keeps its default.
            if (parameters.ContainsKey(NavParams.IsFullModal) ||
                RuntimePlatformService.GetCurrentIdiom() == TargetIdiom.Phone)
                LeftButtonType = LeftButtonType.Close;

            // The identifier must be set first because the enterprise names, the access check, the
            // file lookup and navigation back all read it.
            ProjectIdentifier = parameters.GetProjectIdentifierFromParams();

            SetEnterpriseModuleNames(ProjectIdentifier.EnterpriseId);

            var (hasAccess, authResult) = await AuthorizationService.HasProjectAccess(
                ProjectIdentifier, Cts.Token);
            // Both conditions must hold to stop here; a call that returns false for hasAccess but
            // Authorized as its result still continues.
            if (!hasAccess && authResult != AuthorizationResult.Authorized)
            {
                IsUnauthorized = true;
                IsLoading = false;
                return;
            }

            // These checks run only when access is Authorized and a document parameter is present.
            // A null document shows the error view, and a deleted one shows the unauthorized view.
            if (authResult == AuthorizationResult.Authorized &&
                parameters.TryGetValue<FolderContentItem>(DocumentNavParams.Document,
                    out FolderContentItem documentContentItem))
            {
                if (documentContentItem == null)
                {
                    HasError = true;
                    IsLoading = false;
                    return;
                }

                if (documentContentItem.IsDeleted)
                {
                    IsUnauthorized = true;
                    IsLoading = false;
                    return;
                }
            }

            // Optional; the flag is kept so CloseModal can pass it back.
            if (parameters.TryGetValue(NavParams.IsDeepLink, out bool isDeepLink))
            {
                IsDeepLink = isDeepLink;
            }

            // The document is read again here, and it can be null when the authorized branch was
            // skipped. LoadWebView then loads nothing, and MarkRecentRecord returns at once.
            if (parameters.TryGetValue(DocumentNavParams.Document, out FolderContentItem document))
            {
                Document = document;
            }

            await LoadWebView();
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            // Listens for failed syncs of project items so that a document removed or forbidden on
            // the server can switch this page to the unauthorized view.
            subscriber.Subscribe<SyncFailedEvent<SyncIdentifier<ProjectItemIdentifier>>, SyncIdentifier<ProjectItemIdentifier>>(
                ShowNotAccessibleErrorScreen);
        }

        private void ShowNotAccessibleErrorScreen(SyncIdentifier<ProjectItemIdentifier> syncIdentifier)
        {
            var item = syncIdentifier.Result;
            if (Document == null) return;
            // An ItemId of 0 counts as having no id, so a document whose ItemId is 0 never matches
            // a failure, even one with ItemId 0.
            bool isSameItem = (Document.ItemId != 0 && item.ItemId == Document.ItemId);

            if (isSameItem)
            {
                // Only UnAuthorized and NotFound change the screen; other failure keys are
                // ignored.
                switch (syncIdentifier.Key)
                {
                    case FailedSyncKey.UnAuthorized:
                    case FailedSyncKey.NotFound:
                        IsUnauthorized = true;
                        break;
                }
            }
        }

        #endregion Overrides

        #region Methods

        /// <summary>
        /// Clears the previous path and shows loading, then asks the cache for the file by project,
        /// document id, name, current version id and version client id.
        /// </summary>
        private async Task LoadWebView()
        {
            if (Document != null)
            {
                IsLoading = true;
                ImageFilePath = "";

                var filePathResult = await DocumentCacheService.GetFilePathResultAsync(
                    ProjectIdentifier, Document.DocumentId.Value, Document.Name,
                    Document.CurrentVersionId.Value, Document.CurrentVersionClientId);

                // Maps success to the path with no error, and failure to an empty path with an
                // error flag. The error message itself is dropped.
                var pathErrorPair = filePathResult.Then(
                    (path) => Tuple.Create(path, false),
                    (errorMessage) => Tuple.Create("", true));

                ImageFilePath = pathErrorPair.Item1;
                // HasError is left alone while unauthorized, so a sync failure that arrived during
                // loading keeps its view.
                if (!IsUnauthorized)
                {
                    HasError = pathErrorPair.Item2;
                }
                IsLoading = false;
            }

            // ConfigureAwait(false) lets the rest run off the UI thread. MarkRecentRecord sets no
            // bound properties, so no bound view is touched from there.
            await MarkRecentRecord(Document).ConfigureAwait(false);
        }

        private void RetryAttachment()
        {
            // Runs on the main thread because the setters raise PropertyChanged for bindings.
            // HasError is cleared first so that the error view hides while the file reloads.
            Device.BeginInvokeOnMainThread(async () =>
            {
                HasError = false;
                await LoadWebView();
            });
        }

        /// <summary>
        /// Sends back the project identifier, the document, its parent id and its document id. If
        /// Document is null, the last two are null.
        /// </summary>
        private async Task CloseModal()
        {
            var navParams = new NavigationParameters();
            navParams.AddProjectIdentifierParameters(ProjectIdentifier);
            navParams.Add(DocumentNavParams.Document, Document);
            navParams.Add(DocumentNavParams.LastVisitedFolder, Document?.ParentId);
            navParams.Add(DocumentNavParams.LastVisitedDocument, Document?.DocumentId);
            // The deep-link flag is added only when set, so a false value is never sent.
            if (IsDeepLink)
            {
                navParams.Add(NavParams.IsDeepLink, IsDeepLink);
            }
            await TeamNavigationService.Pop(navParams, true);
        }

        public override void Destroy()
        {
            base.Destroy();
            // Cancels the token held by the access check. If Initialize never ran, the Cts getter
            // creates a source here just to cancel it.
            Cts.Cancel();
        }

        #endregion Methods

        /// <summary>
        /// Looks up an existing recent entry by the item's client id and item id. If one exists it
        /// is updated; otherwise a new entry is built from the item, project identifier and
        /// platform service, and then stored.
        /// </summary>
        private async Task MarkRecentRecord(FolderContentItem gridItem)
        {
            if (gridItem == null)
                return;

            var recent = await ProjectService.GetRecentRecord(gridItem.ClientId, gridItem.ItemId)
                .ConfigureAwait(false);

            if (recent != null)
            {
                await ProjectService.UpdateRecent(recent).ConfigureAwait(false);
                return;
            }

            var recentRecord = gridItem.MarkFileRecentRecord(ProjectIdentifier, RuntimePlatformService);
            await ProjectService.MarkRecentRecord(recentRecord).ConfigureAwait(false);
        }
    }
}
