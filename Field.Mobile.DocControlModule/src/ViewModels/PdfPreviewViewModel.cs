/*
 * Backs a PDF preview page. Initialize reads the project, document and display flags from the
 * navigation parameters and checks project access. It then calls InitializeView, which resolves a
 * cached file path for the document's current version and sets FilePath. If the cache lookup
 * fails, or no document was passed, it falls back to fetching the document by id from the server
 * or the local store. The HasError, IsLoading, IsUnauthorized, IsPdfDisplaying and
 * CurrentViewerState setters also raise the computed visibility properties that depend on them.
 * Annotations are saved through SaveAnnotation or the viewer callback GetAnnotationsAsync; a
 * matching PostAnnotationEvent later refetches the document and rebuilds the view. A lazily
 * created CancellationTokenSource is shared by the service calls and cancelled in Destroy.
 */
using Common.Events;
using Field.DTOs.Enums;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Helpers.CustomAnnotations;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using static Field.Mobile.Common.Views.Controls.TeamNavigationBar;
using Field.Mobile.DocControlModule.Events;
using Field.Mobile.DocControlModule.Extensions;
using Field.Mobile.DocControlModule.Services.Interfaces;
using Field.Models;
using Field.Models.Drawings;
using Field.Strings;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using DralaRix.DocumentCache;
using Xamarin.Forms;
using XF.Material.Forms.UI.Dialogs.Configurations;

namespace Field.Mobile.DocControlModule.ViewModels
{
    public partial class PdfPreviewViewModel : BaseNavigationAwareViewModel<IDocControlNavigationService>, IPdfViewerBaseViewModel, IConfirmDeepLinkNavigationAsync
    {
        #region --- Service Properties ---

        /// <summary>
        /// Unity fills these [Dependency] properties after the constructor runs, so they are null
        /// inside the constructor and are first used from Initialize onwards.
        /// </summary>
        [Dependency]
        public IAttachmentService AttachmentService { get => _attachmentService; set => SetProperty(ref _attachmentService, value); }

        [Dependency]
        public IAuthorizationService AuthorizationService { get => _authorizationService; set => SetProperty(ref _authorizationService, value); }

        [Dependency]
        public IConnectionService ConnectionService { get => _connectionService; set => SetProperty(ref _connectionService, value); }

        [Dependency]
        public IDeepLinkService DeepLinkService { get => _deepLinkService; set => SetProperty(ref _deepLinkService, value); }

        [Dependency]
        public IDocumentCacheService DocumentCacheService { get => _documentCacheService; set => SetProperty(ref _documentCacheService, value); }

        [Dependency]
        public IDocumentControlService DocumentControlService { get => _documentControlService; set => SetProperty(ref _documentControlService, value); }

        [Dependency]
        public IProjectService ProjectService { get => _projectService; set => SetProperty(ref _projectService, value); }

        [Dependency]
        public IShareFilesService ShareFilesService { get => _shareFilesService; set => SetProperty(ref _shareFilesService, value); }

        [Dependency]
        public IFeatureService _featureService { get => _featureFlags; set => SetProperty(ref _featureFlags, value); }

        [Dependency]
        public IDialogService DialogService { get => _dialogService; set => SetProperty(ref _dialogService, value); }
        #endregion

        #region --- Public properties ---
        /// <summary>
        /// Keeps the parameters passed to Initialize; IsModal is later read from them rather than
        /// from the parameters argument.
        /// </summary>
        public INavigationParameters _navParams { get => _navigationParameters; set => SetProperty(ref _navigationParameters, value); }
        public FolderContentItem Document { get => _document; set => SetProperty(ref _document, value); }
        public LeftButtonType LeftButtonType { get => _leftButtonType; set => SetProperty(ref _leftButtonType, value); }

        public ProjectIdentifier ProjectIdentifier { get => _projectIdentifier; set => SetProperty(ref _projectIdentifier, value); }
        public long DocumentId { get => _documentId; set => SetProperty(ref _documentId, value); }

        public string ErrorMessage { get => _errorMessage; set => SetProperty(ref _errorMessage, value); }
        public string FilePath { get => _filePath; set => SetProperty(ref _filePath, value); }

        /// <summary>
        /// NotLoadingNoError, EditableItem and ShowError are computed from this flag and have no
        /// backing fields, so the setter raises them by hand. Returning early on an equal value
        /// avoids redundant notifications.
        /// </summary>
        public bool HasError
        {
            get => _hasError;
            set
            {
                if (_hasError == value)
                    return;
                _hasError = value;
                RaisePropertyChanged(nameof(NotLoadingNoError));
                RaisePropertyChanged(nameof(EditableItem));
                RaisePropertyChanged(nameof(ShowError));
                RaisePropertyChanged(nameof(HasError));
            }
        }

        public bool IsDeepLink { get => _isDeepLink; set => SetProperty(ref _isDeepLink, value); }
        public bool IsToolbarVisible { get => _isToolbarVisible; set => SetProperty(ref _isToolbarVisible, value); }

        /// <summary>
        /// Raises NotLoadingNoError and EditableItem but not ShowError, because ShowError does not
        /// read IsLoading.
        /// </summary>
        public bool IsLoading
        {
            get => _isLoading; set
            {
                if (_isLoading == value) return;

                _isLoading = value;
                RaisePropertyChanged(nameof(NotLoadingNoError));
                RaisePropertyChanged(nameof(EditableItem));
                RaisePropertyChanged(nameof(IsLoading));
            }
        }
        public bool IsModal { get => _isModal; set => SetProperty(ref _isModal, value); }

        /// <summary>
        /// Also raises RightButtonsVisible, because an unauthorized page hides the right-hand
        /// buttons even while a PDF is displaying.
        /// </summary>
        public bool IsUnauthorized
        {
            get => _isUnauthorized; set
            {
                if (_isUnauthorized == value)
                    return;
                _isUnauthorized = value;
                RaisePropertyChanged(nameof(NotLoadingNoError));
                RaisePropertyChanged(nameof(EditableItem));
                RaisePropertyChanged(nameof(ShowError));
                RaisePropertyChanged(nameof(RightButtonsVisible));
                RaisePropertyChanged(nameof(IsUnauthorized));
            }
        }
        /// <summary>
        /// True only when all three flags are clear. For example, IsLoading false, HasError false
        /// and IsUnauthorized true gives false here and true for ShowError.
        /// </summary>
        public bool NotLoadingNoError => !IsLoading && !HasError && !IsUnauthorized;
        public bool ShowError => HasError || IsUnauthorized;
        public bool UsingMasterDetail { get => _usingMasterDetail; set => SetProperty(ref _usingMasterDetail, value); }
        /// <summary>
        /// Requires both an authorized page and IsPdfDisplaying; the IsPdfDisplaying setter raises
        /// this property so the buttons follow the viewer state.
        /// </summary>
        public bool RightButtonsVisible => !IsUnauthorized && IsPdfDisplaying;
        public bool IsPdfDisplaying
        {
            get => _isPdfDisplaying;
            set
            {
                if (_isPdfDisplaying == value)
                    return;
                _isPdfDisplaying = value;
                RaisePropertyChanged(nameof(RightButtonsVisible));
                RaisePropertyChanged(nameof(IsPdfDisplaying));
            }
        }
        /// <summary>
        /// Moving to Readonly turns EditableItem false even when the file is loaded without error,
        /// which is why this setter raises EditableItem.
        /// </summary>
        public PdfViewerState CurrentViewerState
        {
            get => _currentViewerState;
            set
            {
                if (_currentViewerState == value)
                    return;
                _currentViewerState = value;
                RaisePropertyChanged(nameof(EditableItem));
                RaisePropertyChanged(nameof(CurrentViewerState));
            }
        }
        /// <summary>
        /// For example, after SaveAnnotation sets Readonly, this is false even though
        /// NotLoadingNoError stays true.
        /// </summary>
        public bool EditableItem => NotLoadingNoError && CurrentViewerState != PdfViewerState.Readonly;

        /// <summary>
        /// Created on first use and cancelled in Destroy. _cts is never replaced afterwards, so any
        /// token taken after Destroy is already cancelled.
        /// </summary>
        CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());

        /// <summary>
        /// SaveAnnotation reads PdfAnnotations immediately after executing this command, so
        /// whatever the command produces must be in PdfAnnotations by the time Execute returns.
        /// </summary>
        public ICommand GetAnnotationsFromPdfCommand { get => _getAnnotationsCommand; set => SetProperty(ref _getAnnotationsCommand, value); }
        public PdfAnnotations PdfAnnotations { get => _pdfAnnotations; set => SetProperty(ref _pdfAnnotations, value); }
        public string FileAnnotations { get => _fileAnnotations; set => SetProperty(ref _fileAnnotations, value); }
        /// <summary>
        /// Each assignment of a new PdfTronCommand passes a tool and action to the viewer.
        /// SaveAnnotation and the ExitEditMode branch of ShowOptionsMenu read Tool and Action from
        /// the current instance.
        /// </summary>
        public PdfTronCommand PdfCommand { get => _pdfCommand; set => SetProperty(ref _pdfCommand, value); }

        /// <summary>
        /// The three commands are built on first access and cached in their fields, so bindings
        /// that read them repeatedly get the same instance.
        /// </summary>
        public ICommand BackCommand => _backCommand ?? (_backCommand = new DelegateCommand(async () => await CloseModal()));
        /// <summary>
        /// Uses RetryInitializeView, which marshals the reload onto the main thread before clearing
        /// the error.
        /// </summary>
        public ICommand ReloadCommand => _reloadCommand ?? (_reloadCommand = new Command(RetryInitializeView));
        public ICommand ActionCommand => _actionCommand ?? (_actionCommand = new DelegateCommand(async () => await ShowOptionsMenu()));

        /// <summary>
        /// Set through EnableSaveAnnotations. When true, GoBackOrSave and CanDeepLinkNavigateAsync
        /// show the unsaved-markup prompt instead of leaving straight away.
        /// </summary>
        public bool CanSaveAnnotation { get => _canSaveAnnotation; set => SetProperty(ref _canSaveAnnotation, value); }

        public ICommand SaveAnnotationCommand { get; }

        public ICommand ResetToolbarBackgroundColorsCommand { get => _resetToolbarBackgroundColorsCommand; set => SetProperty(ref _resetToolbarBackgroundColorsCommand, value); }
        public DateTimeOffset DateCreated { get => _dateCreated; set => SetProperty(ref _dateCreated, value); }
        public bool InLinkFlow { get => _inLinkFlow; set => SetProperty(ref _inLinkFlow, value); }
        #endregion

        #region --- private members ---
        IAttachmentService _attachmentService;
        IAuthorizationService _authorizationService;
        IConnectionService _connectionService;
        IDeepLinkService _deepLinkService;
        IDocumentCacheService _documentCacheService;
        IDocumentControlService _documentControlService;
        IProjectService _projectService;
        IShareFilesService _shareFilesService;
        IFeatureService _featureFlags;
        IDialogService _dialogService;
        INavigationParameters _navigationParameters;
        FolderContentItem _document;
        LeftButtonType _leftButtonType;
        ProjectIdentifier _projectIdentifier;
        long _documentId;
        string _errorMessage;
        string _filePath;
        bool _hasError;
        bool _isDeepLink;
        bool _isToolbarVisible;
        bool _isLoading;
        bool _isModal;
        bool _isUnauthorized;
        bool _usingMasterDetail;
        bool _isPdfDisplaying;
        PdfViewerState _currentViewerState;
        ICommand _getAnnotationsCommand;
        PdfAnnotations _pdfAnnotations;
        string _fileAnnotations;
        PdfTronCommand _pdfCommand;
        DelegateCommand _backCommand;
        Command _reloadCommand;
        DelegateCommand _actionCommand;
        bool _canSaveAnnotation;
        ICommand _resetToolbarBackgroundColorsCommand;
        DateTimeOffset _dateCreated;
        bool _inLinkFlow;
        /// <summary>
        /// True while ConfirmExit's action sheet is open; GoBackOrSave returns early in that time,
        /// so a second back press cannot open a second prompt.
        /// </summary>
        bool _isDisplayingDialog = false;
        CancellationTokenSource _cts;
        #endregion

        /// <summary>
        /// The navigation and logging services go to the base class. UsingMasterDetail is decided
        /// once here, and SaveAnnotationCommand has no setter, so it is fixed at construction.
        /// </summary>
        public PdfPreviewViewModel(INavigationService navigationService,
            IDocControlNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            IRuntimePlatformService runtimePlatformService,
            ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            UsingMasterDetail = runtimePlatformService.ShouldUseMasterDetailPage();

            SaveAnnotationCommand = new Command(async () => await SaveAnnotation());
            ResetToolbarBackgroundColorsCommand = new Command(ResetToolbarBackgroundColors);
        }

        /// <summary>
        /// Replaces PdfCommand with an instance from the parameterless constructor, which
        /// InitializeView also uses before loading a file.
        /// </summary>
        public void ResetToolbarBackgroundColors()
        {
            PdfCommand = new PdfTronCommand();
        }

        /// <summary>
        /// Declared async void, so the navigation framework does not await it and exceptions
        /// escaping after the first await are not returned to the caller. The order matters: the
        /// project identifier must be set before the access check and the file lookups use it.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // A full modal or a phone gets a Back button; otherwise the default left button is
            // kept.
            if (parameters.ContainsKey(NavParams.IsFullModal))
            {
                LeftButtonType = LeftButtonType.Back;
            }
            else if (RuntimePlatformService.GetCurrentIdiom() == TargetIdiom.Phone)
            {
                LeftButtonType = LeftButtonType.Back;
            }

            _navParams = parameters;
            ProjectIdentifier = parameters.GetProjectIdentifierFromParams();
            SetEnterpriseModuleNames(ProjectIdentifier.EnterpriseId);

            if (parameters.TryGetValue(NavParams.IsDeepLink, out bool isDeepLink))
            {
                IsDeepLink = isDeepLink;
            }

            // When "ItemId" is absent, DocumentId stays 0. InitializeView and the cache-failure
            // path treat 0 as having no id to fetch, and show the error screen instead.
            if (parameters.TryGetValue("ItemId", out long docId))
            {
                DocumentId = docId;
            }

            (bool hasAccess, AuthorizationResult authResult) = await AuthorizationService.HasProjectAccess(ProjectIdentifier, Cts.Token);
            // Access is treated as refused only when the check returns a definite result other
            // than Authorized.
            if (!hasAccess && authResult != AuthorizationResult.Authorized)
            {
                // For example, hasAccess false with result Authorized skips this branch and
                // loading continues. hasAccess false with any other result lands here, and
                // InitializeView is never called, so FilePath stays unset.
                IsUnauthorized = true;
                IsLoading = false;
                return;
            }

            // With an Authorized result the document passed in decides: a
            // null entry shows the error screen and a deleted one shows the unauthorized screen.
            if (authResult == AuthorizationResult.Authorized)
            {
                if (parameters.TryGetValue(DocumentNavParams.Document, out FolderContentItem documentContentItem))
                {
                    if (documentContentItem == null)
                    {
                        // A Document key that is present but null shows the error screen; a
                        // missing key is not handled here, and Document then stays null.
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
            }

            // The same key is read again. When the result was not Authorized, the null and deleted
            // checks above were skipped and the entry is assigned as it is; a null Document makes
            // InitializeView fall back to DocumentId.
            if (parameters.TryGetValue(DocumentNavParams.Document, out FolderContentItem document))
            {
                Document = document;
            }

            // Uses the same key that chose the Back button above, so a full-modal page is always
            // modal and shows Back.
            IsModal = _navParams.ContainsKey(NavParams.IsFullModal);

            if (parameters.TryGetValue("IsAnnotationToolbarOn", out bool isAnnotationToolbarOn))
            {
                IsToolbarVisible = isAnnotationToolbarOn;
            }

            // Starts the annotation manager with an empty set before the file loads;
            // AddToCustomAnnotations ignores calls while the manager is not initialised.
            AnnotationManager.ResetAndInitialise(Enumerable.Empty<CustomAnnotation>());

            await InitializeView();
        }

        /// <summary>
        /// Only a non-modal instance resets AnnotationManager on leaving; a full-modal instance
        /// leaves it intact. Destroy follows the same rule.
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);

            if (!IsModal)
            {
                AnnotationManager.Reset();
            }
        }
        /// <summary>
        /// Listens for sync failures, which can switch to the error or unauthorized screen, and for
        /// annotation post results for this document.
        /// </summary>
        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            subscriber.Subscribe<SyncFailedEvent<SyncIdentifier<ProjectItemIdentifier>>, SyncIdentifier<ProjectItemIdentifier>>(ShowNotAccessibleErrorScreen);
            subscriber.Subscribe<PostAnnotationEvent, ProjectItemPostStateChanged>(async x => await AnnotationsPosted(x));
        }

        /// <summary>
        /// Matches on project, the DocumentVersion entity type and the document's DocumentId. With
        /// a null Document, or a DocumentId without a value, the lifted comparison to null is false
        /// and the event is ignored.
        /// </summary>
        private async Task AnnotationsPosted(ProjectItemPostStateChanged item)
        {
            ProjectItemIdentifier identifier = item.ProjectItemIdentifier;
            if (identifier.ProjectIdentifier.Equals(ProjectIdentifier) && identifier.ItemEntityType == WorkItemEntityType.DocumentVersion && identifier.ItemId == Document?.DocumentId)
            {
                if (item.HasError)
                {
                    // A failed post only shows a snackbar on the main thread; the document is not
                    // refetched and the view stays as it is.
                    Device.BeginInvokeOnMainThread(DisplayAnnotationErrorMessage);

                    return;
                }

                if (Document == null || !Document.DocumentId.HasValue)
                {
                    return;
                }
                FolderContentItem doc = await DocumentControlService.GetFolderContentItemFromService(ProjectIdentifier, Document.ParentId, Document.Id, Cts.Token); // Used on purpose, bypass cache
                // Document and the properties InitializeView sets are bound to the page, so the
                // refresh is posted to the main thread after the service call.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // Need to refresh the document and reload the file, incase annotations were serialized and uploaded to server
                    Document = doc;
                    await InitializeView();
                });
            }
        }

        /// <summary>
        /// Matches by Document.ItemId, not by DocumentId, and a default ItemId of 0 never matches.
        /// Any FailedSyncKey other than UnAuthorized or NotFound changes nothing.
        /// </summary>
        private void ShowNotAccessibleErrorScreen(SyncIdentifier<ProjectItemIdentifier> syncIdentifier)
        {
            ProjectItemIdentifier pId = syncIdentifier.Result;
            if (Document == null)
                return;
            bool isCurrentDocument = Document.ItemId != default(long) && pId.ItemId == Document.ItemId;
            if (isCurrentDocument)
            {
                switch (syncIdentifier.Key)
                {
                    case FailedSyncKey.UnAuthorized:
                        IsUnauthorized = true;
                        break;
                    case FailedSyncKey.NotFound:
                        HasError = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Clears HasError before reloading so the error view hides at once; InitializeView then
        /// sets it again if loading fails.
        /// </summary>
        private void RetryInitializeView()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                HasError = false;
                await InitializeView();
            });
        }

        /// <summary>
        /// A non-null Document goes through the local cache only when it has both DocumentId and
        /// CurrentVersionId. One lacking either id ends with loading cleared and no FilePath set. A
        /// null Document is fetched by DocumentId instead.
        /// </summary>
        private async Task InitializeView()
        {
            HasError = false;

            if (Document != null)
            {

                IsLoading = true;
                Field.Models.Document doc = null;

                // if we have the Id's, they're cached so no need to check if we're online, and can check our local cache
                if (Document.DocumentId.HasValue && Document.CurrentVersionId.HasValue)
                {
                    try
                    {
                        // The local record found by ClientId is used only to supply an id when
                        // Document.DocumentId is 0.
                        doc = await DocumentControlService.GetDocumentByClientId(Document.ClientId);

                        // For example, DocumentId 17 gives 17; DocumentId 0 with a local record
                        // whose Id is 42 gives 42; DocumentId 0 with no local record gives 0.
                        long docId = Document.DocumentId.Value == 0 ? doc?.Id ?? 0 : Document.DocumentId.Value;

                        PdfCommand = new PdfTronCommand();


                        long versionId = Document.CurrentVersionId.Value;
                        // The result carries either a file path or an error message, and never
                        // throws for a missing file; the catch blocks below handle exceptions
                        // thrown on the way.
                        FileCacheService.PathResult filePathResult = await DocumentCacheService.GetFilePathResultAsync(ProjectIdentifier, docId, Document.Name, versionId, Document.CurrentVersionClientId);// set filepath or error
                        FileAnnotations = Document.Annotations;
                        // Then calls the first callback with the path, which sets FilePath so the
                        // viewer can load it, or the second with the error message, which sets
                        // HasError and logs. Its return value is discarded.
                        _ = filePathResult.Then(p => FilePath = p, message =>
                        {
                            HasError = true;
                            Logger.Log("File (" + Document.Name + ") failed to load due to '" + message + "'");
                            return message;
                        });
                        // On a cache failure with a navigation DocumentId, the document is fetched
                        // again. Because Document is already set here, that method refreshes
                        // Document but ends in its error branch rather than rebuilding the view.
                        if (filePathResult.HasError)
                        {
                            if (DocumentId != 0)
                            {
                                await GetDocumentFromServiceAndInitalizeView(DocumentId, Cts.Token);
                            }
                            else
                            {
                                HasError = true;
                                IsLoading = false;
                            }
                        }
                    }
                    catch (DocumentNotCachedException ex)
                    {
                        HasError = true;
                        Logger.Log("File (" + Document.Name + ") threw DocumentNotCachedException failed to load due to '" + ex.Message + "'");
                    }
                    catch (FileLoadException ex)
                    {
                        HasError = true;
                        Logger.Log("The file '" + ex.FileName + "' is in use and failed to load. Error: " + ex.Message);
                    }
                }

                // Reached after success, a caught exception or the server retry, so the loading
                // indicator clears in each of these cases.
                IsLoading = false;
            }
            else
            {
                // No document was passed, so the id from the "ItemId" parameter is the only way to
                // find one; an id of 0 goes straight to the error screen.
                if (DocumentId != 0)
                {
                    await GetDocumentFromServiceAndInitalizeView(DocumentId, Cts.Token);
                }
                else
                {
                    HasError = true;
                    IsLoading = false;
                }
            }
            // Runs whenever a Document is held, even after a load error. ConfigureAwait(false) is
            // safe here because nothing after it touches bound properties.
            await MarkRecentRecord(Document).ConfigureAwait(false);
        }

        /// <summary>
        /// On success, refreshes the annotations and path and clears every error flag and the
        /// message. A result with an error leaves all state as it was.
        /// </summary>
        private void SetFilePath(FileCacheService.PathResult filePathResult)
        {
            if (!filePathResult.HasError)
            {
                FileAnnotations = Document?.Annotations;
                FilePath = filePathResult.FilePath;
                HasError = false;
                IsUnauthorized = false;
                ErrorMessage = string.Empty;
            }
        }

        /// <summary>
        /// If no action is pending and a freehand, highlighter, selection or tapping tool is
        /// active, a BackButtonPressed command for that tool is issued before the annotations are
        /// read.
        /// </summary>
        public async Task SaveAnnotation()
        {
            if (PdfCommand.Action == PdfToolAction.None)
            {
                if (PdfCommand.Tool == PdfToolType.Pseudo_Rectangular_Highlighter ||
                    PdfCommand.Tool == PdfToolType.Pseudo_Rectangular_Selection ||
                    PdfCommand.Tool == PdfToolType.Pseudo_Tapping
                    || PdfCommand.Tool == PdfToolType.Freehand)
                {
                    PdfCommand = new PdfTronCommand(PdfCommand.Tool, PdfToolAction.BackButtonPressed);
                }
            }

            // When the command yields no annotation string, the method returns with the viewer
            // state and CanSaveAnnotation unchanged.
            GetAnnotationsFromPdfCommand.Execute(null);

            if (PdfAnnotations.Annotations == null)
            {
                return;
            }


            // The viewer goes read-only before upload. Document.Annotations is replaced on the
            // shared FolderContentItem instance, so the same object goes to SendAnnotations.
            CurrentViewerState = PdfViewerState.Readonly;
            Document.Annotations = PdfAnnotations.Annotations;

            await DocumentControlService.SendAnnotations(Document, Cts.Token).ConfigureAwait(false);
        }

        /// <summary>
        /// When online, the document is looked up in folder contents to learn its parent, and then
        /// fetched as a folder item from the server. Offline, or when the server finds nothing,
        /// only the local lookup below runs.
        /// </summary>
        public async Task GetDocumentFromServiceAndInitalizeView(long docId, CancellationToken cts)
        {
            bool hadDocument = Document != null;
            if (ConnectionService.IsOnline())
            {
                Models.Document documentItem = await DocumentControlService.GetDocumentFromFolderContents(ProjectIdentifier, docId, cts);

                if (documentItem != null)
                {
                    Document = await DocumentControlService.GetFolderContentItemFromService(ProjectIdentifier, documentItem.ParentId, docId, cts);
                }
            }
            // Only when no document is held after the server step is the local folder item loaded.
            // The view is rebuilt only when no document was held on entry; if that rebuild reaches
            // this method again, the recursion stops in the branch below.
            if (Document == null)
            {
                Document = await DocumentControlService.GetFolderContentItem(docId, cts);
            }
            if (Document != null && !hadDocument)
            {
                await InitializeView();
            }
            else
            {
                // This branch also runs when Document is still null after both lookups, which
                // shows the error screen.
                HasError = true;
                IsLoading = false;
            }
        }

        /// <summary>
        /// The previous page receives the project, the deep-link flag when set, and the document
        /// with its parent folder id and document id under the LastVisitedFolder and
        /// LastVisitedDocument keys.
        /// </summary>
        private async Task CloseModal()
        {
            var navParams = new NavigationParameters();
            navParams.AddProjectIdentifierParameters(ProjectIdentifier);
            if (IsDeepLink)
            {
                navParams.Add(NavParams.IsDeepLink, IsDeepLink);
            }
            if (Document != null)
            {
                navParams.Add(DocumentNavParams.Document, Document);
                navParams.Add(DocumentNavParams.LastVisitedFolder, Document.ParentId);
                navParams.Add(DocumentNavParams.LastVisitedDocument, Document.DocumentId);
            }
            else
            {
                Logger?.Log("Document is null at PdfPreviewViewModel.CloseModal");
            }

            await GoBackOrSave(navParams);
        }

        /// <summary>
        /// Cancels pending service calls that use Cts and clears FilePath. As in OnNavigatedFrom,
        /// only a non-modal instance resets AnnotationManager.
        /// </summary>
        public override void Destroy()
        {
            base.Destroy();
            Cts.Cancel();
            FilePath = string.Empty;
            if (!IsModal)
            {
                AnnotationManager.Reset();
            }
        }

        /// <summary>
        /// The title is the name with one leading space, then a new line, the formatted size and
        /// the modified date. For example, "Plan.pdf" (8 characters) is padded to 9.
        /// </summary>
        private async Task ShowOptionsMenu()
        {
            if (Document == null)
            {
                return;
            }

            string menuTitle = $"{Document.Name.PadLeft(Document.Name.Length + 1, ' ')}{Environment.NewLine}{FileHelper.FormatByteSizeWithSuffix(Document.FileSize.ToString()).PadLeft(Document.FileSize.ToString().Length, ' ')}{FileHelper.FormatModifiedDate(Document.ModifiedDate)}  ";
            // The menu is not shown while in an error state or when FilePath does not exist on
            // disk, so the share and open actions below always have a cached file.
            if (HasError || !File.Exists(FilePath)) return;

            // The edit entry toggles: in EditMode it offers ExitEditMode, otherwise EditMode.
            string markupOption = CurrentViewerState == PdfViewerState.EditMode ? FieldLocalization.ExitEditMode : FieldLocalization.EditMode;

            string action;
            // FullScreen is offered only on a non-phone idiom when the page is not already modal;
            // phones always get the three-item list.
            if (Device.Idiom != TargetIdiom.Phone)
            {
                string[] buttonOptions = IsModal
                    ? new string[] { FieldLocalization.OpenWith, FieldLocalization.Share, markupOption }
                    : new string[] { FieldLocalization.FullScreen, FieldLocalization.OpenWith, FieldLocalization.Share, markupOption };

                action = await PageDialogService.DisplayActionSheetAsync(menuTitle, FieldLocalization.Cancel, null, buttonOptions);
            }
            else
            {
                string[] buttonOptions = new string[] { FieldLocalization.OpenWith, FieldLocalization.Share, markupOption };

                action = await PageDialogService.DisplayActionSheetAsync(menuTitle, FieldLocalization.Cancel, null, buttonOptions);
            }

            // The chosen label is compared with the localized strings. Cancel, or dismissing the
            // sheet, matches no branch and does nothing.
            if (action == FieldLocalization.OpenWith)
            {
                await OpenWith();
            }
            else if (action == FieldLocalization.FullScreen)
            {
                await OpenFullScreen();
            }
            else if (action == FieldLocalization.Share)
            {
                await ShareWith();
            }
            else if (action == FieldLocalization.EditMode)
            {
                CurrentViewerState = PdfViewerState.EditMode;
            }
            else if (action == FieldLocalization.ExitEditMode)
            {
                if ((PdfCommand.Tool == PdfToolType.Freehand || PdfCommand.Tool == PdfToolType.Pseudo_Rectangular_Highlighter || PdfCommand.Tool == PdfToolType.Freehand) && PdfCommand.Action == PdfToolAction.None) // Doing this to make sure within 1 second of back action, user does not have to hit back twice to exit editMode.
                {
                    return;
                }
                CurrentViewerState = PdfViewerState.Readonly;
            }
        }

        /// <summary>
        /// Looks the file up again in the cache by the document's ids instead of reusing FilePath,
        /// and passes the returned path to the share sheet.
        /// </summary>
        private async Task ShareWith()
        {
            FileCacheService.PathResult blobPathResult = await DocumentCacheService.GetFilePathResultAsync(ProjectIdentifier, Document.DocumentId.Value, Document.Name, Document.CurrentVersionId.Value, Document.CurrentVersionClientId);
            await ShareFilesService.ShowShareUi(FieldLocalization.Share, blobPathResult.FilePath);
        }

        /// <summary>
        /// Opens the same cached file as ShareWith in another app.
        /// </summary>
        private async Task OpenWith()
        {
            FileCacheService.PathResult blobPathResult = await DocumentCacheService.GetFilePathResultAsync(ProjectIdentifier, Document.DocumentId.Value, Document.Name, Document.CurrentVersionId.Value, Document.CurrentVersionClientId);
            await ShareFilesService.ShowOpenUi(blobPathResult.FilePath);
        }

        public async Task OpenFullScreen()
        {
            // Pushes this document as a full modal. The new page reads IsFullModal as IsModal with
            // a Back button, and "IsAnnotationToolbarOn" as its toolbar state.
            if (!IsModal)
            {
                // Does nothing when already modal or when the cached file is missing on disk, so a
                // full-screen page never opens without a file.
                if (File.Exists(FilePath))
                {
                    var navParams = new NavigationParameters();
                    navParams.AddProjectIdentifierParameters(ProjectIdentifier);
                    navParams.Add(DocumentNavParams.Document, Document);
                    navParams.Add(NavParams.IsFullModal, true);
                    navParams.Add("IsAnnotationToolbarOn", IsToolbarVisible);

                    await TeamNavigationService.PushDocViewer(navParams);
                }
            }
        }

        /// <summary>
        /// Updates the existing recent record for this ClientId and ItemId, or creates one from the
        /// item when none is found, so an item has one record.
        /// </summary>
        private async Task MarkRecentRecord(FolderContentItem gridItem)
        {
            if (gridItem == null)
                return;
            RecentRecord recent = await ProjectService.GetRecentRecord(gridItem.ClientId, gridItem.ItemId).ConfigureAwait(false);

            if (recent != null)
            {
                await ProjectService.UpdateRecent(recent).ConfigureAwait(false);
            }
            else
            {
                RecentRecord recentRecord = gridItem.MarkFileRecentRecord(ProjectIdentifier, RuntimePlatformService);
                await ProjectService.MarkRecentRecord(recentRecord).ConfigureAwait(false);
            }
        }

        #region WebView callback methods
        /// <summary>
        /// Viewer callback. A new AnnotationId is added and a known one is updated. A result other
        /// than AddedRecord or UpdatedRecord is logged with the enum name and not thrown.
        /// </summary>
        public void AddToCustomAnnotations(CustomAnnotation relatedCustomAnnotation)
        {
            if (relatedCustomAnnotation == null || !AnnotationManager.IsInitialised)
            {
                return;
            }

            if (!AnnotationManager.HasAnnotation(relatedCustomAnnotation.AnnotationId.Value))
            {
                AnnotationManagerResult addResult = AnnotationManager.Add(relatedCustomAnnotation, true);
                if (addResult != AnnotationManagerResult.AddedRecord)
                {
                    Logger?.Log("[ERROR] - [PdfPreviewViewModel.AddToCustomAnnotations] - Failed to add custom annotation to  AnnotationManager: " + Enum.GetName(typeof(AnnotationManagerResult), addResult));
                }
            }
            else
            {
                AnnotationManagerResult updateResult = AnnotationManager.Update(relatedCustomAnnotation);
                if (updateResult != AnnotationManagerResult.UpdatedRecord)
                {
                    Logger?.Log("[ERROR] - [PdfPreviewViewModel.AddToCustomAnnotations] - Failed to update custom annotation record in AnnotationManager: " + Enum.GetName(typeof(AnnotationManagerResult), updateResult));
                }
            }
        }

        public void OpenLinkedDocument(string link)
        {
        }

        /// <summary>
        /// Hands the link to the deep-link service together with the Prism navigation service,
        /// which performs the navigation.
        /// </summary>
        public async Task OpenLinkedUri(string uri)
        {
            await DeepLinkService.NavigateToTeamUrl(uri, PrismNavigationService);
        }
        // This is a callback for PDF-tron; After a deeplink hyperlink is clicked in PDF file; just before we "push" to the page; 
        // we trigger this callback to see if user can go ahead and "click the hype-link" to go ahead and view main deep-link page.
        public async Task<bool> CanDeepLinkNavigateAsync()
        {
            // Runs on the main thread because it may show the unsaved-markup sheet. Save saves and
            // allows navigation, DiscardChanges allows it, and Cancel blocks it; a dismissed sheet
            // returns a value matching none of them and also allows it.
            return await Device.InvokeOnMainThreadAsync<bool>(async () =>
            {

                bool canDeepLinkNavigate = true;
                if (CanSaveAnnotation)
                {
                    string action = await ConfirmExit();
                    if (action == FieldLocalization.Save)
                    {
                        await SaveAnnotation();
                    }
                    else if (action == FieldLocalization.Cancel)
                    {
                        canDeepLinkNavigate = false;
                    }
                }

                return canDeepLinkNavigate;
            });
        }

        /// <summary>
        /// Viewer callback carrying the serialized annotations. A null string does nothing;
        /// otherwise it ends the same way as SaveAnnotation, going read-only and sending the
        /// annotations.
        /// </summary>
        public async Task GetAnnotationsAsync(string annots, IEnumerable<CustomAnnotation> linkedAnnots, Dictionary<string, object> formFields)
        {
            if (annots == null)
            {
                return;
            }

            CurrentViewerState = PdfViewerState.Readonly;
            Document.Annotations = annots;
            await DocumentControlService.SendAnnotations(Document, Cts.Token).ConfigureAwait(false);
        }

        /// <summary>
        /// Sets CanSaveAnnotation, which decides whether leaving or following a deep link first
        /// shows the unsaved-markup prompt.
        /// </summary>
        public void EnableSaveAnnotations(bool IsEnabled)
        {
            CanSaveAnnotation = IsEnabled;
        }

        public void NavigateToRelateRecordPage(string annotationId)
        {
        }

        /// <summary>
        /// Blank or whitespace entries are dropped before they reach the logger.
        /// </summary>
        public void WriteToLog(string logEntry)
        {
            if (string.IsNullOrWhiteSpace(logEntry))
            {
                return;
            }

            Logger?.Log(logEntry);
        }
        #endregion

        /// <summary>
        /// With no unsaved markup, pops with the given parameters. Otherwise Save saves and stays
        /// on the page, DiscardChanges calls the base GoBack without these parameters, and Cancel
        /// stays. Exceptions are logged, not rethrown.
        /// </summary>
        protected async Task GoBackOrSave(NavigationParameters navParams)
        {
            if (_isDisplayingDialog)
                return;
            try
            {
                if (!CanSaveAnnotation)
                {
                    await TeamNavigationService?.Pop(navParams, true);
                }
                else
                {
                    string action = await ConfirmExit();
                    if (action == FieldLocalization.Save)
                    {
                        await SaveAnnotation();
                    }
                    else if (action == FieldLocalization.DiscardChanges)
                    {
                        GoBack();
                    }
                    else if (action == FieldLocalization.Cancel)
                    {
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
            }
        }

        /// <summary>
        /// No separate cancel button is passed; Cancel is one of the three options, so callers
        /// compare the returned label with FieldLocalization.Cancel.
        /// </summary>
        private async Task<string> ConfirmExit()
        {
            string menuTitle = FieldLocalization.Unsaved_Markup;
            var ButtonOptions = new List<string> { FieldLocalization.Save, FieldLocalization.DiscardChanges, FieldLocalization.Cancel };
            _isDisplayingDialog = true;
            string action = await PageDialogService.DisplayActionSheetAsync(menuTitle, null, null, ButtonOptions.ToArray());
            _isDisplayingDialog = false;
            return action;
        }

        public void ZoomChanged(double zoomValue)
        {
        }

        public async Task ShowRelatedSlideupPanel(CustomAnnotation customAnnotation)
        {
        }

        /// <summary>
        /// async void because Device.BeginInvokeOnMainThread takes an Action; it shows the
        /// localized annotation-failure snackbar.
        /// </summary>
        private async void DisplayAnnotationErrorMessage()
        {
            await DialogService.DisplaySnackbar(DocLocalization.AnnotationFailedMessage, 2750, true);
        }
    }
}
