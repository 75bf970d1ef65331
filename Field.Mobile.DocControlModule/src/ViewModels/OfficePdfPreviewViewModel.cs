/*
 * Shows a preview of an Office document by converting its cached file to PDF, and offers share,
 * open-with and full-screen actions. Initialize reads the navigation parameters, checks project
 * access and rejects a null or deleted document, then InitializeView resolves the cached Office
 * file path. If that fails and an item id is known, InitializeView falls back to
 * GetDocumentFromServiceAndInitializeView, which can re-enter InitializeView with a newer item.
 * After that it records the document as recent, converts it to PDF and shows the options button.
 * HasError, IsLoading and IsUnauthorized together drive the bound NotLoadingNoError and ShowError
 * flags, and one lazily created CancellationTokenSource is shared by the async calls and cancelled
 * in Destroy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Events;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Interfaces;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.DocControlModule.Extensions;
using Field.Mobile.DocControlModule.Services.Interfaces;
using Field.Models;
using Field.Strings;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Unity;
using DralaRix.DocumentCache;
using Xamarin.Forms;

namespace Field.Mobile.DocControlModule.ViewModels
{
	public partial class OfficePdfPreviewViewModel : BaseNavigationAwareViewModel<IDocControlNavigationService>
	{
		private IAuthorizationService _authorizationService;
		private IConnectionService _connectionService;
		private IDialogService _dialogService;
		private IDocumentCacheService _documentCacheService;
		private IDocumentControlService _documentControlService;
		private IProjectService _projectService;
		private IOfficeToPdfWrapperService _officeToPdfWrapperService;
		private IShareFilesService _shareFilesService;
		private IFileWrapper _fileWrapper;
		private FolderContentItem _doc;
		private FolderContentItem _docOffice;
		private FolderContentItem _docPdf;
		private INavigationParameters _parameters;
		private ProjectIdentifier _projectId;
		private long _docId;
		private string _errorMessage;
		private string _filePath;
		private string _filePathPdf;
		private bool _hasError;
		private bool _isDeepLink;
		private bool _isToolbarVisible;
		private bool _isLoading;
		private bool _isModal;
		private bool _isUnauthorized;
		private bool _usingMasterDetail;
		private PdfViewerState _pdfViewerState;
		private CancellationTokenSource _cts;
		private DelegateCommand _backCommand;
		private Command _reloadCommand;

		/// <summary>
		/// Unity sets these [Dependency] properties after the constructor runs, so they are still
		/// null inside it. The `new` modifier hides same-named base members, so code in this class
		/// reads these instances.
		/// </summary>
		[Dependency]
		public new IAuthorizationService AuthorizationService
		{
			get => _authorizationService;
			set
			{
				if (Equals(_authorizationService, value)) return;
				_authorizationService = value;
				RaisePropertyChanged(nameof(AuthorizationService));
			}
		}

		[Dependency]
		public new IConnectionService ConnectionService
		{
			get => _connectionService;
			set
			{
				if (Equals(_connectionService, value)) return;
				_connectionService = value;
				RaisePropertyChanged(nameof(ConnectionService));
			}
		}

		[Dependency]
		public new IDialogService DialogService
		{
			get => _dialogService;
			set
			{
				if (Equals(_dialogService, value)) return;
				_dialogService = value;
				RaisePropertyChanged(nameof(DialogService));
			}
		}

		[Dependency]
		public IDocumentCacheService DocumentCacheService
		{
			get => _documentCacheService;
			set
			{
				if (Equals(_documentCacheService, value)) return;
				_documentCacheService = value;
				RaisePropertyChanged(nameof(DocumentCacheService));
			}
		}

		[Dependency]
		public new IDocumentControlService DocumentControlService
		{
			get => _documentControlService;
			set
			{
				if (Equals(_documentControlService, value)) return;
				_documentControlService = value;
				RaisePropertyChanged(nameof(DocumentControlService));
			}
		}

		[Dependency]
		public IProjectService ProjectService
		{
			get => _projectService;
			set
			{
				if (Equals(_projectService, value)) return;
				_projectService = value;
				RaisePropertyChanged(nameof(ProjectService));
			}
		}

		[Dependency]
		public IOfficeToPdfWrapperService OfficeToPdfWrapperService
		{
			get => _officeToPdfWrapperService;
			set
			{
				if (Equals(_officeToPdfWrapperService, value)) return;
				_officeToPdfWrapperService = value;
				RaisePropertyChanged(nameof(OfficeToPdfWrapperService));
			}
		}

		[Dependency]
		public new IShareFilesService ShareFilesService
		{
			get => _shareFilesService;
			set
			{
				if (Equals(_shareFilesService, value)) return;
				_shareFilesService = value;
				RaisePropertyChanged(nameof(ShareFilesService));
			}
		}

		[Dependency]
		public new IFileWrapper FileWrapper
		{
			get => _fileWrapper;
			set
			{
				if (Equals(_fileWrapper, value)) return;
				_fileWrapper = value;
				RaisePropertyChanged(nameof(FileWrapper));
			}
		}

		public FolderContentItem Document
		{
			get => _doc;
			set
			{
				if (Equals(_doc, value)) return;
				_doc = value;
				RaisePropertyChanged(nameof(Document));
			}
		}

		public FolderContentItem OfficeDocument
		{
			get => _docOffice;
			set
			{
				if (Equals(_docOffice, value)) return;
				_docOffice = value;
				RaisePropertyChanged(nameof(OfficeDocument));
			}
		}

		public FolderContentItem PdfDocument
		{
			get => _docPdf;
			set
			{
				if (Equals(_docPdf, value)) return;
				_docPdf = value;
				RaisePropertyChanged(nameof(PdfDocument));
			}
		}

		/// <summary>
		/// Keeps the raw navigation parameters from Initialize, which reads IsFullModal back from
		/// here.
		/// </summary>
		public INavigationParameters _navParams
		{
			get => _parameters;
			set
			{
				if (Equals(_parameters, value))
					return;
				_parameters = value;
				RaisePropertyChanged(nameof(_navParams));
			}
		}

		public ProjectIdentifier ProjectIdentifier
		{
			get => _projectId;
			set
			{
				if (EqualityComparer<ProjectIdentifier>.Default.Equals(_projectId, value))
					return;
				_projectId = value;
				RaisePropertyChanged(nameof(ProjectIdentifier));
			}
		}

		public long DocumentId
		{
			get => _docId;
			set
			{
				if (_docId == value)
					return;
				_docId = value;
				RaisePropertyChanged(nameof(DocumentId));
			}
		}

		public string ErrorMessage
		{
			get => _errorMessage;
			set
			{
				if (string.Equals(_errorMessage, value, StringComparison.Ordinal))
					return;
				_errorMessage = value;
				RaisePropertyChanged(nameof(ErrorMessage));
			}
		}

		public string OfficeFilePath
		{
			get => _filePath;
			set
			{
				if (string.Equals(_filePath, value, StringComparison.Ordinal))
					return;
				_filePath = value;
				RaisePropertyChanged(nameof(OfficeFilePath));
			}
		}

		public string PdfFilePath
		{
			get => _filePathPdf;
			set
			{
				if (string.Equals(_filePathPdf, value, StringComparison.Ordinal))
					return;
				_filePathPdf = value;
				RaisePropertyChanged(nameof(PdfFilePath));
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
				// NotLoadingNoError and ShowError are computed from this flag, so their bindings
				// are notified here as well.
				RaisePropertyChanged(nameof(NotLoadingNoError));
				RaisePropertyChanged(nameof(ShowError));
				RaisePropertyChanged(nameof(HasError));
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
				RaisePropertyChanged(nameof(IsDeepLink));
			}
		}

		public bool IsToolbarVisible
		{
			get => _isToolbarVisible;
			set
			{
				if (_isToolbarVisible == value)
					return;
				_isToolbarVisible = value;
				RaisePropertyChanged(nameof(IsToolbarVisible));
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
				RaisePropertyChanged(nameof(NotLoadingNoError));
				RaisePropertyChanged(nameof(IsLoading));
			}
		}

		public bool IsModal
		{
			get => _isModal;
			set
			{
				if (_isModal == value)
					return;
				_isModal = value;
				RaisePropertyChanged(nameof(IsModal));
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
		/// True only when no load is running and neither error state is set, for example IsLoading
		/// false, HasError false and IsUnauthorized false.
		/// </summary>
		public bool NotLoadingNoError => !IsLoading && !HasError && !IsUnauthorized;

		public bool ShowError => HasError || IsUnauthorized;

		public bool UsingMasterDetail
		{
			get => _usingMasterDetail;
			set
			{
				if (_usingMasterDetail == value)
					return;
				_usingMasterDetail = value;
				RaisePropertyChanged(nameof(UsingMasterDetail));
			}
		}

		/// <summary>
		/// Created on first use and never replaced, so every call that takes this token is
		/// cancelled together when Destroy cancels it.
		/// </summary>
		private CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());

		public ICommand BackCommand =>
			_backCommand ?? (_backCommand = new DelegateCommand(async () => await CloseModal()));

		/// <summary>
		/// Retry from the error screen clears the error and reruns the whole view initialization.
		/// </summary>
		public ICommand ReloadCommand => _reloadCommand ?? (_reloadCommand = new Command(RetryInitializeView));

		public bool CanSaveAnnotation { get; set; }

		public PdfViewerState CurrentViewerState
		{
			get => _pdfViewerState;
			set
			{
				if (_pdfViewerState == value) return;
				_pdfViewerState = value;
				RaisePropertyChanged(nameof(CurrentViewerState));
			}
		}

		public OfficePdfPreviewViewModel(
			INavigationService navigationService,
			IDocControlNavigationService teamNavigationService,
			IEventAggregator eventAggregator,
			INavigationMenuViewModel navigationMenuViewModel,
			IRuntimePlatformService runtimePlatformService,
			ILogger logger) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel,
			logger)
		{
			// The master-detail choice is made once, at construction, from the platform service.
			UsingMasterDetail = runtimePlatformService.ShouldUseMasterDetailPage();

			// Update right buton.
			RightButtonCommand = new DelegateCommand(async () => await ShowOptionsMenu());
			RightButtonImageSource = SVGResourcePaths.MoreHorizontal;
		}

		public override async void Initialize(INavigationParameters parameters)
		{
			base.Initialize(parameters);

			// A full-modal navigation or a tablet gets a Close button instead of the default left
			// button.
			if (parameters.ContainsKey(NavParams.IsFullModal) ||
			    RuntimePlatformService.GetCurrentIdiom() == TargetIdiom.Tablet)
			{
				LeftButtonType = TeamNavigationBar.LeftButtonType.Close;
			}

			_navParams = parameters;
			ProjectIdentifier = parameters.GetProjectIdentifierFromParams();

			SetEnterpriseModuleNames(ProjectIdentifier.EnterpriseId);

			if (parameters.TryGetValue(NavParams.IsDeepLink, out bool isDeepLink))
			{
				IsDeepLink = isDeepLink;
			}

			// DocumentId stays 0 when no "ItemId" is passed, and 0 turns off the fetch-by-id
			// fallbacks in InitializeView.
			if (parameters.TryGetValue("ItemId", out long docId))
			{
				DocumentId = docId;
			}

			// Check Authorization
			var (hasAccess, authResult) =
				await AuthorizationService.HasProjectAccess(ProjectIdentifier, this.Cts.Token);
			// Access is refused only when the flag is false and the result is also not Authorized,
			// so the error screen is shown and loading stops before any file work.
			if (!hasAccess && authResult != AuthorizationResult.Authorized)
			{
				IsUnauthorized = true;
				IsLoading = false;
				return;
			}

			// The null and deleted checks run only for an Authorized result; with any other result
			// the document parameter is taken as is below.
			if (authResult == AuthorizationResult.Authorized)
			{
				var documentContentItem = parameters.TryGetValue(DocumentNavParams.Document, out FolderContentItem doc);
				if (documentContentItem)
				{
					if (doc == null)
					{
						// Document does not exist.
						HasError = true;
						IsLoading = false;
						return;
					}
					else if (doc.IsDeleted)
					{
						IsUnauthorized = true;
						IsLoading = false;
						return;
					}
				}
			}

			// Document and OfficeDocument start as the same item. A later service fetch replaces
			// only OfficeDocument, so Document keeps the navigated item for the menu, sharing and
			// back navigation.
			if (parameters.TryGetValue(DocumentNavParams.Document, out FolderContentItem document))
			{
				Document = document;

				OfficeDocument = document;
			}

			if (_navParams.TryGetValue(NavParams.IsFullModal, out bool isFullModal))
			{
				IsModal = isFullModal;
			}

			if (parameters.TryGetValue("IsAnnotationToolbarOn", out bool isAnnotationToolbarOn))
			{
				IsToolbarVisible = isAnnotationToolbarOn;
			}

			await InitializeView();
		}

		private void RetryInitializeView()
		{
			// Runs on the UI thread because it changes properties bound to the view.
			Device.BeginInvokeOnMainThread(async () =>
			{
				HasError = false;
				await InitializeView();
			});
		}

		private async Task InitializeView()
		{
			// Clears state from an earlier attempt, so a retry or a nested call from
			// GetDocumentFromServiceAndInitializeView starts with no error and no path.
			HasError = false;
			OfficeFilePath = string.Empty;

			if (OfficeDocument != null)
			{
				IsLoading = true;

				// Without a document id or a current version id no cache lookup is possible;
				// loading then ends with an empty path and no error set.
				if (OfficeDocument.DocumentId != null && (OfficeDocument.CurrentVersionId.HasValue))
				{
					try
					{
						var officeFilePathResult = await DocumentCacheService.GetFilePathResultAsync(ProjectIdentifier,
							OfficeDocument.DocumentId.Value, OfficeDocument.Name,
							OfficeDocument.CurrentVersionId.Value, OfficeDocument.CurrentVersionClientId);
						// On success the resolved path is stored; on failure the error flag is set
						// and the message is logged.
						officeFilePathResult.Then(p => OfficeFilePath = p, message =>
						{
							HasError = true;
							Logger.Log("File (" + OfficeDocument.Name + ") failed to load due to '" + message + "'");
							return message;
						});

						if (officeFilePathResult.HasError)
						{
							// With a known item id, a fresh copy of the item is fetched and the
							// view initialized again instead of showing the error straight away.
							if (DocumentId != 0)
							{
								await GetDocumentFromServiceAndInitializeView(DocumentId, this.Cts.Token);
							}
							else
							{
								HasError = true;
								IsLoading = false;
							}
						}
					}
					catch (DocumentNotCachedException dnce)
					{
						HasError = true;
						Logger.Log("File (" + OfficeDocument.Name + ") threw DocumentNotCachedException failed to load due to '" +
						           dnce.Message + "'");
					}
					catch (FileLoadException flex)
					{
						HasError = true;
						Logger.Log(
							"The file '" + flex.FileName + "' is in use and failed to load. Error: " +
							flex.Message);
					}
				}

				// Runs after the fallback too, so loading is off even if the nested initialization
				// left it on.
				IsLoading = false;
			}
			else
			{
				if (DocumentId != 0)
				{
					await GetDocumentFromServiceAndInitializeView(DocumentId, this.Cts.Token);
				}
				else
				{
					HasError = true;
					IsLoading = false;
				}
			}

			// Uses OfficeDocument, which may by now be the item fetched from the service rather
			// than the navigated one.
			await MarkRecentRecord(OfficeDocument);

			await Convert();

			UpdateNavigationBar();
		}

		private void UpdateNavigationBar()
		{
			// Update right buton.
			PageSubtitle = Document?.Name;
			SetRightButtonVisibility(true);
		}

		public async Task Convert()
		{
			if (OfficeFilePath != null && OfficeFilePath.ToString() != null)
			{
				if (OfficeDocument != null && OfficeDocument.Name != null)
				{
					// The wrapper service derives the output PDF path from the Office path.
					// PdfFilePath is set only when the conversion reports success; otherwise the
					// error screen is shown.
					var outFilePath = OfficeToPdfWrapperService.OfficeToPdfFilePath(OfficeFilePath);
					if (await OfficeToPdfWrapperService.OfficeToPdfWrapperAsync(OfficeFilePath, outFilePath))
						PdfFilePath = outFilePath;
					else
					{
						HasError = true;
					}
				}
			}
		}

		/// <summary>
		/// Listens for failed sync events so that the page can switch to its error state when this
		/// item can no longer be synced.
		/// </summary>
		protected override void AddEventSubscriptions(IEventSubscriber subscriber)
		{
			base.AddEventSubscriptions(subscriber);

			subscriber
				.Subscribe<SyncFailedEvent<SyncIdentifier<ProjectItemIdentifier>>, SyncIdentifier<ProjectItemIdentifier>
				>(
					ShowNotAccessibleErrorScreen);
		}

		private void ShowNotAccessibleErrorScreen(SyncIdentifier<ProjectItemIdentifier> syncIdentifier)
		{
			var itemId = syncIdentifier.Result;

			if (Document == null)
				return;

			// An ItemId of 0 never counts as a match, so an item without an id is never closed by
			// a sync failure.
			var shouldCloseCurrentPage = Document.ItemId != 0 && itemId.ItemId == Document.ItemId;

			if (shouldCloseCurrentPage)
			{
				switch (syncIdentifier.Key)
				{
					// Only unauthorized and not-found failures mark this page as failed; other
					// failure keys are ignored.
					case FailedSyncKey.UnAuthorized:
					case FailedSyncKey.NotFound:
						HasError = true;
						break;
				}
			}
		}

		/// <summary>
		/// When online, the item is first found in the folder contents to get its parent id, and
		/// the full item is then fetched from the service under that parent. If neither step yields
		/// an item, a local lookup by id follows. The whole view initialization runs again with the
		/// item found when none was held before or its current version differs.
		/// </summary>
		public async Task GetDocumentFromServiceAndInitializeView(long docId, CancellationToken cts)
		{
			var previousDocument = OfficeDocument;
			if (ConnectionService.IsOnline())
			{
				var documentItem = await DocumentControlService.GetDocumentFromFolderContents(ProjectIdentifier, docId, cts);
				if (documentItem != null)
				{
					OfficeDocument = await DocumentControlService.GetFolderContentItemFromService(
						ProjectIdentifier, documentItem.ParentId, docId, cts);
				}
			}

			// The local lookup runs only while OfficeDocument is null, which happens when none was
			// held before or the service fetch returned null. If a previous item is still held and
			// nothing was found online, that previous item stays in place.
			if (OfficeDocument == null)
			{
				OfficeDocument = await DocumentControlService.GetFolderContentItem(docId, cts);
			}

			// Re-initializes only for a newly found item or a changed version. For example, a held
			// version 5 against a fetched 6 reloads, but 5 against 5 reports an error. This stops
			// InitializeView and this method from calling each other again over the same item.
			if (OfficeDocument != null && (previousDocument == null || OfficeDocument.CurrentVersionId != previousDocument.CurrentVersionId))
			{
				await InitializeView();
			}
			else
			{
				HasError = true;
				IsLoading = false;
			}
		}

		private async Task CloseModal()
		{
			// The previous page receives the document with its parent folder and document id, so
			// it can return to where the user was.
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
				Logger?.Log("Document is null at OfficePdfPreviewViewModel.CloseModal");
			}

			await TeamNavigationService?.Pop(navParams, true);
		}

		public override void Destroy()
		{
			base.Destroy();
			// Cancels any authorization or fetch calls still running with this token after the
			// page is torn down.
			this.Cts.Cancel();
		}


		private async Task ShowOptionsMenu()
		{
			if (Document == null)
			{
				return;
			}

			// Builds a two-line title: the name with one leading space (" Plan.docx" for
			// "Plan.docx"), then the formatted size followed by the modified date and two trailing
			// spaces.
			var menuTitle = string.Format("{0}{1}{2}",
				Document.Name.PadLeft(Document.Name.Length + 1, ' '),
				Environment.NewLine,
				FileHelper.FormatByteSizeWithSuffix(Document.FileSize.ToString())
					.PadLeft(Document.FileSize.ToString().Length, ' ') + FileHelper.FormatModifiedDate(Document.ModifiedDate) +
				"  ");

			// No menu appears while the page shows an error or when the cached Office file is not
			// on disk.
			if (HasError || !File.Exists(OfficeFilePath)) return;
			string action;
			// Tablets and full-modal pages omit Full Screen, in line with OpenFullScreen doing
			// nothing when IsModal is set.
			if (Device.Idiom == TargetIdiom.Tablet || IsModal)
			{
				action = await PageDialogService.DisplayActionSheetAsync(
					menuTitle,
					FieldLocalization.Cancel,
					null,
					FieldLocalization.OpenWith,
					FieldLocalization.Share);
			}
			else
			{
				action = await PageDialogService.DisplayActionSheetAsync(
					menuTitle,
					FieldLocalization.Cancel,
					null,
					FieldLocalization.FullScreen,
					FieldLocalization.OpenWith,
					FieldLocalization.Share);
			}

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
		}

		private async Task ShareWith()
		{
			// Asks the cache again for the file path of Document's current version rather than
			// using OfficeFilePath.
			var blobPathResult =
				await DocumentCacheService.GetFilePathResultAsync(ProjectIdentifier, Document.DocumentId.Value,
					Document.Name, Document.CurrentVersionId.Value,
					Document.CurrentVersionClientId);
			await ShareFilesService.ShowShareUi(FieldLocalization.Share, blobPathResult.FilePath, null);
		}

		/// <summary>
		/// Opens the same cached file as ShareWith in another app.
		/// </summary>
		private async Task OpenWith()
		{
			var blobPathResult =
				await DocumentCacheService.GetFilePathResultAsync(ProjectIdentifier, Document.DocumentId.Value,
					Document.Name, Document.CurrentVersionId.Value,
					Document.CurrentVersionClientId);
			await ShareFilesService.ShowOpenUi(blobPathResult.FilePath);
		}

		public async Task OpenFullScreen()
		{
			// Full screen opens only from a non-modal page and only once the converted PDF exists
			// on disk. The pushed page gets IsFullModal, so it shows a Close button and cannot
			// open full screen again.
			if (!IsModal)
			{
				if (File.Exists(PdfFilePath))
				{
					var navParams = new NavigationParameters();
					navParams.AddProjectIdentifierParameters(ProjectIdentifier);
					navParams.Add(DocumentNavParams.Document, Document);
					navParams.Add(NavParams.IsFullModal, true);
					// Passes the current annotation toolbar state, which the new page reads back
					// into IsToolbarVisible.
					navParams.Add("IsAnnotationToolbarOn", IsToolbarVisible);
					await TeamNavigationService.PushDocViewer(navParams);
				}
			}
		}

		private async Task MarkRecentRecord(FolderContentItem gridItem)
		{
			if (gridItem == null) return;

			// An existing recent record is only refreshed; a new one is built from the item and
			// saved only when none exists for this client id and item id.
			var recent = await ProjectService.GetRecentRecord(gridItem.ClientId, gridItem.ItemId).ConfigureAwait(false);
			if (recent != null)
			{
				await ProjectService.UpdateRecent(recent).ConfigureAwait(false);
				return;
			}

			var recentRecord = gridItem.MarkFileRecentRecord(ProjectIdentifier, RuntimePlatformService);

			await ProjectService.MarkRecentRecord(recentRecord).ConfigureAwait(false);
		}

		/// <summary>
		/// Stores the message only; HasError is left as it is, so ShowError does not change.
		/// </summary>
		private async Task OnError(string error)
		{
			ErrorMessage = error;
		}
	}
}
