using Common.Events;
using Field.DTOs.Enums;
using Field.Mobile.Common;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Helpers.CustomAnnotations;
using Field.Mobile.Common.Interfaces;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using static Field.Mobile.Common.Services.FileCacheService;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.ViewModels.Controls;
using Field.Mobile.Common.ViewModels.Interfaces;
using Field.Mobile.DrawingModule.Enums;
using Field.Mobile.DrawingModule.Events;
using Field.Mobile.DrawingModule.Extensions;
using Field.Mobile.DrawingModule.Models;
using Field.Mobile.DrawingModule.Services.Interfaces;
using Field.Models;
using Field.Models.Drawings;
using Field.Models.Enums;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using BRITETEC.DrawingMgmt.Parsing;
using Xamarin.Essentials;
using Xamarin.Forms;
using Command = Xamarin.Forms.Command;
using DrawingLocalization = Field.Strings.DrawingLocalization;
using FieldLocalization = Field.Strings.FieldLocalization;

#nullable enable

namespace Field.Mobile.DrawingModule.ViewModels
{
    public class DrawingPdfViewerViewModel : BaseNavigationAwareViewModel<IDrawingNavigationService>, IPageLifeCycleAware, IPdfViewerBaseViewModel, ISwipeableViewModel
	{
        #region Services


        /// <summary>
        /// Set by the container through the Dependency attribute, like every service property in
        /// this region; each setter stores the value and raises a change only when the reference
        /// differs. This service resolves the drawing file's local path for DisplayDrawing,
        /// OpenWithAsync, ShareWithAsync and GetDrawingFile.
        /// </summary>
        [Dependency]
        public IDrawingManagementCacheService? DrawingManagementCacheService
        {
            get => _drawingManagementCacheService;
            set
            {
                if (Equals(_drawingManagementCacheService, value)) return;
                _drawingManagementCacheService = value;
                RaisePropertyChanged(nameof(DrawingManagementCacheService));
            }
        }

        /// <summary>
        /// OnNavigatedTo asks it for the CustomAnnotationEnabled flag, and SetVMProperties asks it
        /// for DrawingMarkupEnabled, which becomes MarkUpEnabled and gates every edit path.
        /// </summary>
        [Dependency]
        public IFeatureService? FeatureService
        {
            get => _featureService;
            set
            {
                if (Equals(_featureService, value)) return;
                _featureService = value;
                RaisePropertyChanged(nameof(FeatureService));
            }
        }

        /// <summary>
        /// Supplies the connectivity event hooked in SubscribeToEvents and the IsOnline checks that
        /// decide between remote and local data in loading, refresh and file fetching.
        /// </summary>
        [Dependency]
        public IConnectionService? ConnectionService
        {
            get => _connectionService!;
            set
            {
                if (Equals(_connectionService, value)) return;
                _connectionService = value;
                RaisePropertyChanged(nameof(ConnectionService));
            }
        }

        /// <summary>
        /// Handed to the slide-up view model and used by UpdateCustomAnnotations to delete, write
        /// and then read back the custom annotations of the current version.
        /// </summary>
        [Dependency]
        public ICustomAnnotationService? CustomAnnotationService
        {
            get => _customAnnotationService;
            set
            {
                if (Equals(_customAnnotationService, value)) return;
                _customAnnotationService = value;
                RaisePropertyChanged(nameof(CustomAnnotationService));
            }
        }

        /// <summary>
        /// Used only by OpenLinkedDocument to find drawings that carry the sheet number of a tapped
        /// link.
        /// </summary>
        [Dependency]
        public IDrawingService? DrawingService
        {
            get => _drawingService;
            set
            {
                if (Equals(_drawingService, value)) return;
                _drawingService = value;
                RaisePropertyChanged(nameof(DrawingService));
            }
        }

        /// <summary>
        /// Main data source: local and remote drawing metadata, relationships, revisions, a
        /// version's custom annotations, the pending-version check and the creation of a new
        /// version on save.
        /// </summary>
        [Dependency]
        public IDrawingDataService? DrawingDataService
        {
            get => _drawingDataService;
            set
            {
                if (Equals(_drawingDataService, value)) return;
                _drawingDataService = value;
                RaisePropertyChanged(nameof(DrawingDataService));
            }
        }

        /// <summary>
        /// Reads, updates, marks and removes recent-record entries in MarkRecentRecord and
        /// RemoveRecentRecord.
        /// </summary>
        [Dependency]
        public IProjectService? ProjectService
        {
            get => _projectService;
            set
            {
                if (Equals(_projectService, value)) return;
                _projectService = value;
                RaisePropertyChanged(nameof(ProjectService));
            }
        }

        /// <summary>
        /// Gives DisplayDrawing the latest stored version for the revision being shown.
        /// </summary>
        [Dependency]
        public IDrawingVersionRepository? VersionRepository
        {
            get => _versionRepository;
            set
            {
                if (Equals(_versionRepository, value)) return;
                _versionRepository = value;
                RaisePropertyChanged(nameof(VersionRepository));
            }
        }

        /// <summary>
        /// Local revision reads for GetAssociatedMetaDataAsync and UpdateRevisionListAsync.
        /// </summary>
        [Dependency]
        public IDrawingRevisionRepository? RevisionRepository
        {
            get => _revisionRepository;
            set
            {
                if (Equals(_revisionRepository, value)) return;
                _revisionRepository = value;
                RaisePropertyChanged(nameof(RevisionRepository));
            }
        }
        /// <summary>
        /// Shows the platform share sheet for the drawing file in ShareWithAsync.
        /// </summary>
        [Dependency]
        public IShareFilesService? ShareFilesService
        {
            get => _shareFileService;
            set
            {
                if (Equals(_shareFileService, value)) return;
                _shareFileService = value;
                RaisePropertyChanged(nameof(ShareFilesService));
            }
        }
        /// <summary>
        /// Provides the current user's global id that SetAuthorName looks up.
        /// </summary>
        [Dependency]
        public IAppSettingService? AppSettingsService
        {
            get { return _appSettingService; }
            set
            {
                if (Equals(_appSettingService, value)) return;
                _appSettingService = value;
                RaisePropertyChanged(nameof(AppSettingsService));
            }
        }
        /// <summary>
        /// Reads the current user so SetAuthorName can build AuthorAnnotation.
        /// </summary>
        [Dependency]
        public IContactRepository? ContactRepository
        {
            get { return _contactRepository; }
            set
            {
                if (Equals(_contactRepository, value)) return;
                _contactRepository = value;
                RaisePropertyChanged(nameof(ContactRepository));
            }
        }
        /// <summary>
        /// Opens in-app links through OpenLinkedUri.
        /// </summary>
        [Dependency]
        public IDeepLinkService? DeepLinkService
        {
            get { return _deepLinkService; }
            set
            {
                if (Equals(_deepLinkService, value)) return;
                _deepLinkService = value;
                RaisePropertyChanged(nameof(DeepLinkService));
            }
        }
        /// <summary>
        /// Creates related records and annotation relationships in the link flows, and in
        /// OnNavigatedTo looks up a just-created record by its client id.
        /// </summary>
        [Dependency]
        public IRelatedRecordService? RelatedRecordService
        {
            get => _relatedRecordService!;
            set
            {
                if (Equals(_relatedRecordService, value)) 
                    return;
                _relatedRecordService = value;
                RaisePropertyChanged(nameof(RelatedRecordService));
            }
        }
        /// <summary>
        /// Lists the relationships of a custom annotation for ShowRelatedSlideupPanel.
        /// </summary>
        [Dependency]
        public IRelationshipService? RelationshipService
        {
            get => _relationshipService;
            set
            {
                if (Equals(_relationshipService, value)) return;
                _relationshipService = value;
                RaisePropertyChanged(nameof(RelationshipService));
            }
        }

        /// <summary>
        /// SetVMProperties checks project access with it before anything is loaded.
        /// </summary>
        [Dependency]
        public IAuthorizationService? AuthorizationService
        {
            get => _authorizationService!;
            set
            {
                if (Equals(_authorizationService, value)) return;
                _authorizationService = value;
                RaisePropertyChanged(nameof(AuthorizationService));
            }
        }
        /// <summary>
        /// Its converted files are deleted before the compare page is pushed.
        /// </summary>
        [Dependency]
        public IPdfCompareWrapperService? PdfCompareWrapperService
        {
            get => _pdfCompareWrapperService;
            set
            {
                if (Equals(_pdfCompareWrapperService, value)) return;
                _pdfCompareWrapperService = value;
                RaisePropertyChanged(nameof(PdfCompareWrapperService));
            }
        }

        /// <summary>
        /// Shows the snackbar that blocks leaving measure or edit mode while a cloud, sticky note
        /// or cloud rectangle is unfinished.
        /// </summary>
        [Dependency]
        public IDialogService? DialogService
        {
            get => _dialogService;
            set
            {
                if (Equals(_dialogService, value)) return;
                _dialogService = value;
                RaisePropertyChanged(nameof(DialogService));
            }
        }
        /// <summary>
        /// Handed to the slide-up view model, and gives LinkToNewCommand the module that can create
        /// a work item of the chosen type.
        /// </summary>
        [Dependency]
        public IHostedModuleService? HostedModuleService
        {
            get => _hostedModuleService;
            set
            {
                if (Equals(_hostedModuleService, value)) return;
                _hostedModuleService = value;
                RaisePropertyChanged(nameof(HostedModuleService));
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Created on first read and reused; runs RefreshDetails, which reloads metadata without
        /// re-authorizing.
        /// </summary>
        public ICommand ReloadCommand => _reloadCommand ??= new Command(RefreshDetails);

        /// <summary>
        /// Runs CloseCommand, which may prompt about unsaved markups before going back.
        /// </summary>
        public ICommand BackCommand => _backCommand ??= new Command(CloseCommand);

        /// <summary>
        /// Opens the options action sheet; ShowOptionsMenuAsync ignores it while nothing is loaded
        /// or a save is still fetching.
        /// </summary>
        public ICommand ActionCommand => _actionCommand ??= new DelegateCommand(async () => await ShowOptionsMenuAsync());

		/// <summary>
		/// Assigned once in the constructor and runs SaveAnnotation.
		/// </summary>
		public ICommand SaveAnnotationCommand { get; }

		/// <summary>
		/// Assigned in the constructor; it switches the slide-up to the tool panel and shows it.
		/// </summary>
		public ICommand ShowToolPanelCommand
		{
			get => _showToolPanelCommand;
			set
			{
				if (Equals(_showToolPanelCommand, value)) return;
				_showToolPanelCommand = value;
				RaisePropertyChanged(nameof(ShowToolPanelCommand));
			}
		}

        #endregion

        #region Public Properties

        /// <summary>
        /// Back on the first sheet, Close once a linked sheet has been opened from it;
        /// OpenLinkedDocument and HandleLinkDrawingGoBack switch it.
        /// </summary>
        public NavigationLeftButtonType PrimaryButtonType
		{
			get => primaryButtonType;
			set
			{
				if (primaryButtonType == value) return;
                primaryButtonType = value;
                RaisePropertyChanged(nameof(PrimaryButtonType));
			}
		}
        /// <summary>
        /// Also raises NotLoadingNoError and EditableItem, the computed values that read it.
        /// </summary>
        public bool IsLoading
		{
			get => _isLoading;
			set
			{
				if (_isLoading == value) return;
				_isLoading = value;
				RaisePropertyChanged(nameof(NotLoadingNoError));
				RaisePropertyChanged(nameof(EditableItem));
				RaisePropertyChanged(nameof(IsLoading));
			}
		}
        /// <summary>
        /// True from the start of SaveAnnotation until the save fails, the device is offline, or
        /// OnFileSynced sees the file sync complete or fail; GoBack and the options menu do nothing
        /// while it is set.
        /// </summary>
        public bool IsFetching
		{
			get => _isFetching;
			set
			{
				if (_isFetching == value) return;
				_isFetching = value;
				RaisePropertyChanged(nameof(IsFetching));
			}
		}
        /// <summary>
        /// Raises every computed value built on it: HasErrorAndOnline, DrawingUnavailable,
        /// AddAnnotationButtonVisible, NotLoadingNoError and EditableItem.
        /// </summary>
        public bool HasError
		{
			get => _hasError;
			set
			{
				if (_hasError == value) return;
				_hasError = value;
				RaisePropertyChanged(nameof(HasErrorAndOnline));
				RaisePropertyChanged(nameof(DrawingUnavailable));
		        RaisePropertyChanged(nameof(AddAnnotationButtonVisible));
                RaisePropertyChanged(nameof(NotLoadingNoError));
				RaisePropertyChanged(nameof(EditableItem));
				RaisePropertyChanged(nameof(HasError));
			}
		}
		/// <summary>
		/// Written only by OnConnectivityChanged, so it stays false, and HasErrorAndOnline with it,
		/// until the first connectivity event arrives.
		/// </summary>
		protected bool IsConnected
		{
			get => _isConnected;
			private set
			{
				if (_isConnected == value) return;
				_isConnected = value;
				RaisePropertyChanged(nameof(HasErrorAndOnline));
				RaisePropertyChanged(nameof(IsConnected));
			}
		}
		/// <summary>
		/// Holds the connection profiles from the last connectivity event.
		/// </summary>
		protected IEnumerable<ConnectionProfile> ConnectionTypes
		{
			get { return _connectionTypes; }
			private set
			{
				if (Equals(ConnectionTypes, value)) return;
				_connectionTypes = value;
				RaisePropertyChanged(nameof(ConnectionTypes));
			}
		}
		
		/// <summary>
		/// True only for a load error while online; offline errors leave it false.
		/// </summary>
		public bool HasErrorAndOnline => HasError && IsConnected;
        /// <summary>
        /// Raises the four computed values that read it plus RightButtonsVisible.
        /// </summary>
        public bool IsUnauthorized
		{
			get => _isUnauthorized;
			set
			{
				if (_isUnauthorized == value) return;
				_isUnauthorized = value;
		    	RaisePropertyChanged(nameof(DrawingUnavailable));
				RaisePropertyChanged(nameof(AddAnnotationButtonVisible));
                RaisePropertyChanged(nameof(NotLoadingNoError));
				RaisePropertyChanged(nameof(EditableItem));
				RaisePropertyChanged(nameof(RightButtonsVisible));
		        RaisePropertyChanged(nameof(IsUnauthorized));
			}
		}
        /// <summary>
        /// True when access was refused or loading failed; hides the add-annotation button through
        /// AddAnnotationButtonVisible.
        /// </summary>
        public bool DrawingUnavailable => IsUnauthorized || HasError;

		/// <summary>
		/// Requires all four flags clear; any one of loading, error, unavailable or unauthorized
		/// disables it.
		/// </summary>
		public bool NotLoadingNoError => !IsLoading && !HasError && !IsUnavailable && !IsUnauthorized;
        /// <summary>
        /// Editable only on the latest revision, with nothing loading or failing, and while the
        /// viewer is not read-only; MeasureMode and EditMode both count as editable.
        /// </summary>
        public bool EditableItem => !IsOlderRevision && NotLoadingNoError && CurrentViewerState != PdfViewerState.Readonly;

		/// <summary>
		/// Set when markups change (EnableSaveAnnotations, DrawCloud) and cleared on discard; while
		/// true, RevisionPickerEnabled reads false, and revision changes, linked-sheet navigation
		/// and closing first prompt to save or discard.
		/// </summary>
		public bool CanSaveAnnotation
		{
			get => _canSaveAnnotation;
			set
			{
				if (_canSaveAnnotation == value) return;
				_canSaveAnnotation = value;
                RaisePropertyChanged(nameof(RevisionPickerEnabled));
                RaisePropertyChanged(nameof(CanSaveAnnotation));
			}
		}

		/// <summary>
		/// Set by ShowError for NotFound or Forbidden and by InitializeView for NotAuthorized or
		/// NotFound sync states.
		/// </summary>
		public bool IsUnavailable
		{
			get => _isUnavailable;
			set
			{
				if (_isUnavailable == value) return;
				_isUnavailable = value;
				RaisePropertyChanged(nameof(NotLoadingNoError));
				RaisePropertyChanged(nameof(EditableItem));
				RaisePropertyChanged(nameof(RightButtonsVisible));
		        RaisePropertyChanged(nameof(IsUnavailable));
            }
		}
        /// <summary>
        /// Cleared by SetFilePath whenever a file path resolves.
        /// </summary>
        public string ErrorMessage
		{
			get => _errorMessage!;
			set
			{
				if (string.Equals(_errorMessage, value, StringComparison.Ordinal)) return;
				_errorMessage = value;
                RaisePropertyChanged(nameof(ErrorMessage));
			}
		}

		/// <summary>
		/// Set through SetDrawingTitle, normally to "SheetNumber SheetName", or to a "Not
		/// Available" text on failure.
		/// </summary>
		public string SheetTitle
		{
			get => _sheetTitle!;
			set
			{
				if (string.Equals(_sheetTitle, value, StringComparison.Ordinal)) return;
				_sheetTitle = value;
				RaisePropertyChanged(nameof(SheetTitle));
			}
		}

		/// <summary>
		/// Taken from the IsAnnotationToolbarOn navigation parameter in SetVMProperties when it is
		/// present.
		/// </summary>
		public bool IsToolbarVisible
		{
			get => _isToolbarVisible;
			set
			{
				if (_isToolbarVisible == value) return;
				_isToolbarVisible = value;
				RaisePropertyChanged(nameof(IsToolbarVisible));
			}
		}
        /// <summary>
        /// Mirrors the CustomAnnotationEnabled feature flag fetched in OnNavigatedTo.
        /// </summary>
        public bool IsCustomAnnotationEnabled
		{
			get => _isCustomAnnotationEnabled;
			set
			{
				if (_isCustomAnnotationEnabled == value) return;
				_isCustomAnnotationEnabled = value;
				RaisePropertyChanged(nameof(IsCustomAnnotationEnabled));
			}
		}

        /// <summary>
        /// ShowOptionsMenuAsync clears it before opening the menu.
        /// </summary>
        public bool ShowAnnotMessage
		{
			get => _showAnnotMessage;
			set
			{
				if (_showAnnotMessage == value) return;
				_showAnnotMessage = value;
				RaisePropertyChanged(nameof(ShowAnnotMessage));
			}
		}
        public string Text_AnnotMessage
		{
			get => _text_AnnotMessage;
			set
			{
				if (string.Equals(_text_AnnotMessage, value, StringComparison.Ordinal)) return;
				_text_AnnotMessage = value;
				RaisePropertyChanged(nameof(Text_AnnotMessage));
			}
		}


		/// <summary>
		/// Right-hand buttons need a displayed PDF that is neither unavailable nor unauthorized.
		/// </summary>
		public bool RightButtonsVisible => !IsUnavailable && !IsUnauthorized && IsPdfDisplaying;
        /// <summary>
        /// The view reports when the PDF is shown; the setter then derives the viewer state. For
        /// example, with the PDF displayed, markup enabled, the access bit present and the latest
        /// revision, it requests EditMode, and otherwise Readonly. CurrentViewerState may refuse
        /// EditMode, so SlideUpVM reads the state after the assignment.
        /// </summary>
        public bool IsPdfDisplaying
		{
			get => _isPdfDisplaying;
			set
			{
				if (_isPdfDisplaying == value) return;
				_isPdfDisplaying = value;
				RaisePropertyChanged(nameof(RightButtonsVisible));
				RaisePropertyChanged(nameof(IsPdfDisplaying));
				CurrentViewerState = (RightButtonsVisible && MarkUpEnabled && HasAccess() && !IsOlderRevision)
					? PdfViewerState.EditMode
					: PdfViewerState.Readonly;
				if (SlideUpVM != null)
				{
					SlideUpVM.IsReadonly = CurrentViewerState == PdfViewerState.Readonly;
				}
			}
		}

		/// <summary>
		/// Replaced in Initialize. Besides SlideUpVM, it raises changes under the names of the two
		/// private height getters, whose values depend on its ItemType.
		/// </summary>
		public RelatedSlideUpViewModel SlideUpVM
		{
			get => _slideUpVM;
			set
			{
				if (Equals(_slideUpVM, value)) return;
				_slideUpVM = value;
				RaisePropertyChanged("_initialSlideupHeight");
				RaisePropertyChanged("_maxSlideupHeight");
				RaisePropertyChanged(nameof(SlideUpVM));
			}
		}
		/// <summary>
		/// Used as a pulse: ShowPanel sets it true and then false, so each call produces a rising
		/// change the view can react to.
		/// </summary>
		public bool ShowSlideupPanel
		{
			get => _showSlideupPanel;
			set
			{
				if (_showSlideupPanel == value) return;
				_showSlideupPanel = value;
				RaisePropertyChanged(nameof(ShowSlideupPanel));
			}
		}

		/// <summary>
		/// Same pulse pattern as ShowSlideupPanel, driven by HidePanel.
		/// </summary>
		public bool HideSlideupPanel
		{
			get => _hideSlideupPanel;
			set
			{
				if (_hideSlideupPanel == value) return;
				_hideSlideupPanel = value;
				RaisePropertyChanged(nameof(HideSlideupPanel));
			}
		}

		/// <summary>
		/// This and the following object properties are triggers: each assignment of new object()
		/// differs from the stored reference, so a change is raised and the view performs the
		/// action; the value itself carries nothing.
		/// </summary>
		public object DeselectAnnotations
		{
			get => _deselectAnnotations;
			set
			{
				if (Equals(_deselectAnnotations, value)) return;
				_deselectAnnotations = value;
				RaisePropertyChanged(nameof(DeselectAnnotations));
			}
		}

		public object ReselectAnnotations
		{
			get => _reselectAnnotations;
			set
			{
				if (Equals(_reselectAnnotations, value)) return;
				_reselectAnnotations = value;
				RaisePropertyChanged(nameof(ReselectAnnotations));
			}
		}

		/// <summary>
		/// Pulsed by SelectLinkType to place the placeholder markup that a chosen record will be
		/// linked to.
		/// </summary>
		public object PlaceAnnotation
		{
			get => _placeAnnotation;
			set
			{
				if (Equals(_placeAnnotation, value)) return;
				_placeAnnotation = value;
				RaisePropertyChanged(nameof(PlaceAnnotation));
			}
		}

		/// <summary>
		/// Pulsed when a link flow ends without a record, so the placeholder markup is removed.
		/// </summary>
		public object DeleteSelectedAnnotation
		{
			get => _deleteSelectedAnnotation;
			set
			{
				if (Equals(_deleteSelectedAnnotation, value)) return;
				_deleteSelectedAnnotation = value;
				RaisePropertyChanged(nameof(DeleteSelectedAnnotation));
			}
		}
		/// <summary>
		/// Pulsed by DrawCloud to start a rectangle cloud.
		/// </summary>
		public object DrawRectangleCloud
		{
			get => _placeRectangleCloud;
			set
			{
				if (Equals(_placeRectangleCloud, value)) return;
				_placeRectangleCloud = value;
				RaisePropertyChanged(nameof(DrawRectangleCloud));
			}
		}

		/// <summary>
		/// True only while the tool slide-up is shown; ShowPanel derives it from the panel type and
		/// HidePanel and DeselectAnnotationsCommand clear it.
		/// </summary>
		public bool ShouldIgnoreBackground
		{
			get => _shouldIgnoreBackground;
			set
			{
				if (_shouldIgnoreBackground == value) return;
				_shouldIgnoreBackground = value;
				RaisePropertyChanged(nameof(ShouldIgnoreBackground));
			}
		}

		/// <summary>
		/// Starts at 185 and is overwritten by ShowPanel from _initialSlideupHeight for the current
		/// panel type.
		/// </summary>
		public double InitialSlideupHeight
		{
			get => _currentInitialSlideupHeight;
			set
			{
				if (_currentInitialSlideupHeight == value) return;
				_currentInitialSlideupHeight = value;
				RaisePropertyChanged(nameof(InitialSlideupHeight));
			}
		}

		public double MaxSlideupHeight
		{
			get => _currentMaxSlideupHeight;
			set
			{
				if (_currentMaxSlideupHeight == value) return;
				_currentMaxSlideupHeight = value;
				RaisePropertyChanged(nameof(MaxSlideupHeight));
			}
		}

		/// <summary>
		/// Raises AddAnnotationButtonVisible as well; recomputed after loading, after a revision
		/// switch and on leaving measure mode, and cleared on entering measure mode.
		/// </summary>
		public bool ShowAddButton
		{
			get => _showAddButton;
			set
			{
				if (_showAddButton == value) return;
				_showAddButton = value;
		        RaisePropertyChanged(nameof(AddAnnotationButtonVisible));
				RaisePropertyChanged(nameof(ShowAddButton));
			}
		}
		public bool AddAnnotationButtonVisible => ShowAddButton && !DrawingUnavailable;

		/// <summary>
		/// Set by the Measure menu action and cleared when measure mode is left or a save starts.
		/// </summary>
		public bool InMeasureMode
		{
			get => _inMeasureMode;
			set
			{
				if (_inMeasureMode == value) return;
				_inMeasureMode = value;
				RaisePropertyChanged(nameof(InMeasureMode));
			}
		}

		/// <summary>
		/// True from SelectLinkType until a record is chosen or the flow is abandoned; HidePanel
		/// and DeselectAnnotationsCommand end it and delete the placeholder markup when it is set.
		/// </summary>
		public bool InLinkFlow
        {
			get { return _inLinkFlow; }
			set
			{
				if (_inLinkFlow == value) return;
				_inLinkFlow = value;
				RaisePropertyChanged(nameof(InLinkFlow));
			}
		}

		public bool CanSlidePanel 
		{
			get => _canSlidePanel;
			set
			{
				if (_canSlidePanel == value) return;
				_canSlidePanel = value;
                RaisePropertyChanged(nameof(CanSlidePanel));
			}
		}

		/// <summary>
		/// ChangeAnnotationShape assigns a new instance so the view redraws the placeholder markup
		/// in the chosen shape.
		/// </summary>
		public ChangeLinkShape ShapeChange
		{
			get => _shapeChange;
			set
			{
				if (Equals(_shapeChange, value)) return;
				_shapeChange = value;
				RaisePropertyChanged(nameof(ShapeChange));
			}
		}

		/// <summary>
		/// Id of the markup whose link button was tapped (NavigateToRelateRecordPage), or null for
		/// a new placeholder. OnNavigatedTo parses it with new Guid, so a non-null value must be a
		/// Guid string; null yields a fresh Guid.
		/// </summary>
		public string AnnotationId
		{
			get => _annotationId;
			set
			{
				if (string.Equals(_annotationId, value, StringComparison.Ordinal)) return;
				_annotationId = value;
				RaisePropertyChanged(nameof(AnnotationId));
			}
		}
		/// <summary>
		/// Portal link for the record just linked; cleared when the page is left or a new
		/// navigation starts.
		/// </summary>
		public string AnnotationUrl
		{
			get => _annotationUrl;
			set 
			{
				if (string.Equals(_annotationUrl, value, StringComparison.Ordinal)) return;
                _annotationUrl = value;
                RaisePropertyChanged(nameof(AnnotationUrl));
			}
		}

		/// <summary>
		/// Display text of the record just linked, shortened by TruncateAndSuffix(20, "...") in
		/// OnNavigatedTo.
		/// </summary>
		public string AnnotationLabelText
		{
			get => _annotationLabelText;
			set
			{
                if (string.Equals(_annotationLabelText, value, StringComparison.Ordinal)) return;
                _annotationLabelText = value;
				RaisePropertyChanged(nameof(AnnotationLabelText));
            }
		}
        /// <summary>
        /// Assigned by the view; the discard branch of CheckIfUserWantsToSaveOrDiscardChanges
        /// executes it to drop unsaved markups.
        /// </summary>
        public ICommand ResetDocumentToIntialStateCommand
		{
			get => _resetDocumentToIntialStateCommand;
			set
			{
				if (Equals(_resetDocumentToIntialStateCommand, value)) return;
                _resetDocumentToIntialStateCommand = value;
				RaisePropertyChanged(nameof(ResetDocumentToIntialStateCommand));
			}
		}
		public ICommand DeselectAnnotationsCommand
		{
			get => _deselectAnnotationsCommand; 
			set
			{
				if (Equals(_deselectAnnotationsCommand, value)) return;
				_deselectAnnotationsCommand = value;
				RaisePropertyChanged(nameof(DeselectAnnotationsCommand));
			}
		}
		/// <summary>
		/// Assigned in the constructor; hides the slide-up on the main thread.
		/// </summary>
		public ICommand HideSlideupCommand
		{
            get => _hideSlideupCommand;
			set
			{
				if (Equals(_hideSlideupCommand, value)) return;
				_hideSlideupCommand = value;
				RaisePropertyChanged(nameof(HideSlideupCommand));
			}
		}
        /// <summary>
        /// Assigned by the view; SaveAnnotation executes it and reads PdfAnnotations straight
        /// afterwards, so the view must fill PdfAnnotations during Execute.
        /// </summary>
        public ICommand GetAnnotationsFromPdfCommand
		{
			get => _getAnnotationsFromPdfCommand;
			set
			{
				if (Equals(_getAnnotationsFromPdfCommand, value)) return;
				_getAnnotationsFromPdfCommand = value;
                RaisePropertyChanged(nameof(GetAnnotationsFromPdfCommand));
			}
		}
		public ICommand OpenRelatedItemCommand
		{
			get => _openRelatedItemCommand;
			set
			{
				if (Equals(_openRelatedItemCommand, value)) return;
				_openRelatedItemCommand = value;
				RaisePropertyChanged(nameof(OpenRelatedItemCommand));
			}
		}

		/// <summary>
		/// Filled by the view when GetAnnotationsFromPdfCommand runs; a null Annotations list makes
		/// SaveAnnotation stop.
		/// </summary>
		public PdfAnnotations PdfAnnotations
		{
			get => _pdfAnnotations;
			set
			{
				if (Equals(_pdfAnnotations, value)) return;
				_pdfAnnotations = value;
                RaisePropertyChanged(nameof(PdfAnnotations));
			}
		}

		/// <summary>
		/// The custom annotation built for a record just linked in OnNavigatedTo; it is reset to
		/// null before a new load.
		/// </summary>
		public CustomAnnotation LinkedItem 
		{
			get => _linkedItem;
			set 
			{
                if (Equals(_linkedItem, value)) return;
                _linkedItem = value;
				RaisePropertyChanged(nameof(LinkedItem));
			}
		}

        /// <summary>
        /// True for the tools whose markup must be confirmed or cancelled first;
        /// ProcessMenuSelection refuses to leave measure or edit mode while one is active.
        /// </summary>
        public bool IsCreatingUndoRedoableMarkup => PdfCommand.Tool == PdfToolType.Cloud
		                                            || PdfCommand.Tool == PdfToolType.StickyNote
		                                            || PdfCommand.Tool == PdfToolType.CloudRectangle;

		public Color OutputColour
		{
			get => _outputColour;
            set 
            {
				if (_outputColour == value) return;
                _outputColour = value;
                RaisePropertyChanged(nameof(OutputColour));
            }   
		}

		/// <summary>
		/// Guards EditMode: while MarkUpEnabled is false, an EditMode assignment is ignored, so the
		/// state stays Readonly or MeasureMode. Readonly and MeasureMode are always accepted.
		/// </summary>
		public PdfViewerState CurrentViewerState
		{
			get => _currentViewerState;
			set
			{
				if (_currentViewerState == value) return;
				if (!MarkUpEnabled && value == PdfViewerState.EditMode) return;
				_currentViewerState = value;

				RaisePropertyChanged(nameof(EditableItem));
				RaisePropertyChanged(nameof(CurrentViewerState));
			}
		}
        /// <summary>
        /// Annotation data of the current version as a string, copied in SetFilePath when the file
        /// resolves.
        /// </summary>
        public string FileAnnotations
		{
			get => _annotations;
			set
			{
				if (string.Equals(_annotations, value, StringComparison.Ordinal)) return;
                _annotations = value;
                RaisePropertyChanged(nameof(FileAnnotations));
			}
		}

		public List<CustomAnnotation>? CustomAnnotations
		{
			get => _customAnnotations!;
			set 
			{
                if (Equals(_customAnnotations, value)) return;
				_customAnnotations = value;
                RaisePropertyChanged(nameof(CustomAnnotations));
			}

		}

		public ConcurrentDictionary<string, List<string>> AnnotationNames
		{
			get => _annotationNames;
			set
			{
				if (Equals(_annotationNames, value)) return;
				_annotationNames = value;
				RaisePropertyChanged(nameof(AnnotationNames));
			}
		}

		public ConcurrentDictionary<string, List<string>> NewLinkedAnnots
		{
			get => _newLinkedAnnots;
			set
			{
				if (Equals(_newLinkedAnnots, value)) return;
				_newLinkedAnnots = value;
				RaisePropertyChanged(nameof(NewLinkedAnnots));
			}
		}
        /// <summary>
        /// "FirstName LastName" of the current user from SetAuthorName; a missing user gives a
        /// single space.
        /// </summary>
        public string AuthorAnnotation
		{
			get => _authorAnnotation!;
			set
			{
				if (string.Equals(_authorAnnotation, value, StringComparison.Ordinal)) return;
				_authorAnnotation = value;
                RaisePropertyChanged(nameof(AuthorAnnotation));
			}
		}
        /// <summary>
        /// Creation time of the current drawing version, set in SetAuthorName.
        /// </summary>
        public DateTimeOffset DateCreated
		{
			get => _dateCreated;
			set
			{
				if (Equals(_dateCreated, value)) return;
				_dateCreated = value;
                RaisePropertyChanged(nameof(DateCreated));
			}
		}
        /// <summary>
        /// Local PDF path bound by the view; set by SetFilePath and cleared by CleanupVM.
        /// </summary>
        public string FilePath
		{
			get => _filePath!;
			set 
			{
				if (string.Equals(_filePath, value, StringComparison.Ordinal)) return;
				_filePath = value;
                RaisePropertyChanged(nameof(FilePath));
			}
		}


		/// <summary>
		/// The tool instruction the view executes. Assigning it also raises
		/// IsCreatingUndoRedoableMarkup. ConfirmToolAction and CancelToolAction assign an action
		/// and then a fresh default command, so the view gets the instruction followed by an idle
		/// command.
		/// </summary>
		public PdfTronCommand PdfCommand
		{
			get{ return _pdfCommand; }
			set
			{
				if (Equals(_pdfCommand, value)) return;
				_pdfCommand = value;
				RaisePropertyChanged(nameof(IsCreatingUndoRedoableMarkup));
				RaisePropertyChanged(nameof(PdfCommand));
			}
		}

		/// <summary>
		/// Recreated in OnCarouselNavigatedTo and nulled in BeforeCarouselNavigatedFrom and
		/// CleanupVM; while null, picker selection changes run nothing.
		/// </summary>
		public ICommand SelectedRevisionChangedCommand
		{
			get => _selectedRevisionChangedCommand!;
			set
			{
				if (Equals(_selectedRevisionChangedCommand, value)) return;
				_selectedRevisionChangedCommand = value;
                RaisePropertyChanged(nameof(SelectedRevisionChangedCommand));
			}
		}

		/// <summary>
		/// Created in the constructor. SubscribeToEvents attaches OnRevisionListChanged to the
		/// instance present at that moment, so revision updates go through ReplaceRange on the same
		/// collection.
		/// </summary>
		public ObservableRangeCollection<DrawingRevisionListItem>? RevisionsList 
		{
			get => _revisionsList;
			set
			{
				if (Equals(RevisionsList, value)) return;
				_revisionsList = value;
				RaisePropertyChanged(nameof(ShouldEnableRevisionPicker));
				RaisePropertyChanged(nameof(RevisionsList));
			}
		}

		/// <summary>
		/// Set by UpdateActiveRevision when the selected revision number is below the highest known
		/// revision; true disables editing, the add button and the markup menu entries.
		/// </summary>
		public bool IsOlderRevision
		{
			get => _isOlderRevision;
			set
			{
				if (_isOlderRevision == value) return;
				_isOlderRevision = value;
				RaisePropertyChanged(nameof(EditableItem));
				RaisePropertyChanged(nameof(IsOlderRevision));
			}
		}
        /// <summary>
        /// Stored as value AND not a phone, so on phones it is always false and revisions are
        /// offered only through the options menu. Example: setting true on a tablet stores true,
        /// and on a phone stores false.
        /// </summary>
        public bool RevisionsAvailable 
		{
			get => _revisionsAvailable;
			set
			{
				if (_revisionsAvailable == value) return;
				_revisionsAvailable = value && Device.Idiom != TargetIdiom.Phone;
				RaisePropertyChanged(nameof(ShouldEnableRevisionPicker));
                RaisePropertyChanged(nameof(RevisionsAvailable));
            }
		}
        /// <summary>
        /// The getter also needs CanSaveAnnotation to be false, and the setter stores false while a
        /// DrawingRevision sync runs for the current drawing id. The early return compares the raw
        /// stored flag with the incoming value, before those conditions are applied.
        /// </summary>
        public bool RevisionPickerEnabled
		{
			get
			{ 
				return _revisionPickerEnabled && !CanSaveAnnotation;
            }
			set 
			{
                if (_revisionPickerEnabled == value) return;
                _revisionPickerEnabled = value
                                         && !SyncManager.IsSyncingItem<DrawingRevision>(CurrentDrawingItem.Id);
                RaisePropertyChanged(nameof(RevisionPickerEnabled));
			}
		}
		/// <summary>
		/// True when revisions are allowed on this device and the list has at least one entry.
		/// </summary>
		private bool ShouldEnableRevisionPicker => RevisionsAvailable && RevisionsList!.Count > 0;
		
		/// <summary>
		/// The two revision fields are always assigned together, backing store first. A null from
		/// the picker is therefore dropped while a backing selection exists, but a deliberate null
		/// passes once the backing store is cleared.
		/// </summary>
		public DrawingRevisionListItem SelectedRevisionItem
		{
			get => _selectedRevisionItem!;
			set 
			{
				if (Equals(_selectedRevisionItem, value)) return;
				//Cannot set the value to null if its not already null via the picker for some reason, so we need to check this and just reset the value instead.
				if (BackingStore_SelectedRevisionItem != null && value == null) return;
				_selectedRevisionItem = value;
				RaisePropertyChanged(nameof(SelectedRevisionItem));
			}
		}

		/// <summary>
		/// Also decides whether the phone revision list marks an entry "Currently Selected".
		/// </summary>
		public DrawingRevisionListItem BackingStore_SelectedRevisionItem
		{
			get => _backingStore_SelectedRevisionItem!;
            set
            {
				if (Equals(_backingStore_SelectedRevisionItem, value)) return;
				_backingStore_SelectedRevisionItem = value;
                RaisePropertyChanged(nameof(BackingStore_SelectedRevisionItem));
			}
		}

        /// <summary>
        /// Created on first read. CleanupVM cancels, disposes and clears it, so the next read after
        /// cleanup starts a fresh, uncancelled source.
        /// </summary>
        public CancellationTokenSource? Cts
		{
			get => _cts ??= new CancellationTokenSource();
		}

        /// <summary>
        /// Always the Drawing entity type.
        /// </summary>
        public WorkItemEntityType _entityType
        {
            get { return WorkItemEntityType.Drawing; }
        }

        public string ModuleName
        {
            get => _moduleName;
            set
			{
				if (string.Equals(_moduleName, value, StringComparison.Ordinal)) return;
				_moduleName = value;
				RaisePropertyChanged(nameof(ModuleName));
			}
		}

        public bool IsEntityActionEnabled
		{
			get => _isEntityActionEnabled;
			set
			{
				if (_isEntityActionEnabled == value) return;

				_isEntityActionEnabled = value;
				RaisePropertyChanged(nameof(IsEntityActionEnabled));
			}
		}
        /// <summary>
        /// Reference zoom against which ZoomChanged decides the zoomed-out state.
        /// </summary>
        public double BaselineZoom
        {
            get => _baselineZoom;
            set
            {
                if (_baselineZoom == value) return;
                _baselineZoom = value;
                RaisePropertyChanged(nameof(BaselineZoom));
            }
        }

		/// <summary>
		/// The drawing this page was opened for, read from the navigation parameters in Initialize.
		/// Linked sheets change CurrentDrawingItem but not this value.
		/// </summary>
		public ProjectItemIdentifier _currentItem
        {
            get => currentItem;
            set
			{
				if (EqualityComparer<ProjectItemIdentifier>.Default.Equals(currentItem, value)) return;
				currentItem = value;
                RaisePropertyChanged(nameof(_currentItem));
			}
		}

		public DrawingItem CurrentDrawingItem
		{
			get => _currentDrawingItem;
            set
			{
				if (Equals(_currentDrawingItem, value)) return;

                _currentDrawingItem = value;
                RaisePropertyChanged(nameof(CurrentDrawingItem));
			}
		}

		/// <summary>
		/// History of sheets left through in-PDF links, newest on top. OpenLinkedDocument and
		/// HandleLinkDrawingGoBack push and pop on the existing stack; only replacing the stack
		/// goes through this setter.
		/// </summary>
		private Stack<DrawingContainer> _drawingNavigationHistory
		{
			get => _linkedDrawingsStack;
			set
			{
				if (Equals(_drawingNavigationHistory, value)) return;
				_linkedDrawingsStack = value;
				RaisePropertyChanged(nameof(IsViewingLinkedDrawing));
				RaisePropertyChanged(nameof(_drawingNavigationHistory));
			}
		}

        /// <summary>
        /// True while at least one earlier sheet is on the history stack; GoBack and
        /// OnDrawingSynced branch on it.
        /// </summary>
        public bool IsViewingLinkedDrawing => _drawingNavigationHistory.Any();
		
		#endregion

		#region Private Properties
        private IDrawingManagementCacheService? _drawingManagementCacheService;
        private IFeatureService? _featureService;
        private IConnectionService? _connectionService;
        private ICustomAnnotationService? _customAnnotationService;
        private IDrawingService? _drawingService;
        private IDrawingDataService? _drawingDataService;
        private IProjectService? _projectService;
        private IDrawingVersionRepository? _versionRepository;
        private IDrawingRevisionRepository? _revisionRepository;
        private IShareFilesService? _shareFileService;
        private IAppSettingService? _appSettingService;
        private IContactRepository? _contactRepository;
        private IDeepLinkService? _deepLinkService;
        private IRelatedRecordService? _relatedRecordService;
        private IRelationshipService? _relationshipService;
        private IAuthorizationService? _authorizationService;
        private IPdfCompareWrapperService? _pdfCompareWrapperService;
        private IDialogService? _dialogService;
        private IHostedModuleService? _hostedModuleService;
        private Command? _reloadCommand;
        private Command? _backCommand;
        private DelegateCommand? _actionCommand;
        private ICommand _showToolPanelCommand;
		private ProjectItemIdentifier currentItem = new ProjectItemIdentifier();
        private NavigationLeftButtonType primaryButtonType;
        private bool _isLoading = false;
        private bool _isFetching = false;
        private bool _hasError = false;
        private bool _isConnected = false;
        private IEnumerable<ConnectionProfile>? _connectionTypes;
        private bool _isUnauthorized = false;
        private bool _isUnavailable = false;
        private string? _errorMessage;
        private string? _sheetTitle;
        private bool _canSaveAnnotation = false;
        private bool _isToolbarVisible = false;
        private bool _isCustomAnnotationEnabled = false;
        private bool _showAnnotMessage = false;
        private string _text_AnnotMessage = string.Empty;
        private bool _isPdfDisplaying = false;
        private RelatedSlideUpViewModel _slideUpVM;
        private bool _showSlideupPanel = false;
        private bool _hideSlideupPanel = false;
        private object? _deselectAnnotations;
        private object? _reselectAnnotations;
        private object? _placeAnnotation;
        private object? _deleteSelectedAnnotation;
        private object? _placeRectangleCloud;
        private bool _shouldIgnoreBackground = false;
        private double _currentInitialSlideupHeight = 185d;
        private double _currentMaxSlideupHeight;
        /// <summary>
        /// Opening height for the current slide-up type: 0 for the tool, new-link and
        /// cancel/confirm panels, 185 for any other type.
        /// </summary>
        private double _initialSlideupHeight
        {
            get
            {
                if (SlideUpVM?.ItemType == SlideupType.ToolSlideup)
                {
                    return 0;
                }
                else if (SlideUpVM?.ItemType == SlideupType.NewLinkSlideup || SlideUpVM.ItemType == SlideupType.CancelConfirm)
                {
                    return 0;
                }

                return 185;
            }
        }

        /// <summary>
        /// Maximum height per slide-up type: 355 for the tool panel, 150 for the new-link and
        /// cancel/confirm panels, 558 otherwise.
        /// </summary>
        private double _maxSlideupHeight
        {
            get
            {
                if (SlideUpVM.ItemType == SlideupType.ToolSlideup)
                {
                    return 355;
                }
                else if (SlideUpVM.ItemType == SlideupType.NewLinkSlideup || SlideUpVM.ItemType == SlideupType.CancelConfirm)
                {
                    return 150;
                }

                return 558;
            }
        }
        private bool _showAddButton = false;
        private bool _inMeasureMode = false;
        private bool _inLinkFlow;
        private bool _canSlidePanel = true;
		private ChangeLinkShape _shapeChange;
        private string _annotationId;
		private string _annotationUrl;
		private string _annotationLabelText;
		private ICommand _resetDocumentToIntialStateCommand;
        private ICommand _deselectAnnotationsCommand;
        private ICommand _hideSlideupCommand;
        private ICommand _getAnnotationsFromPdfCommand;
        private ICommand _openRelatedItemCommand;
        private PdfAnnotations? _pdfAnnotations;
        private CustomAnnotation? _linkedItem;
        private Color _outputColour = Color.Transparent;
        /// <summary>
        /// Stays false until SetVMProperties reads the DrawingMarkupEnabled flag; while false, the
        /// CurrentViewerState setter rejects EditMode.
        /// </summary>
        private bool MarkUpEnabled = false;
        private PdfViewerState _currentViewerState = PdfViewerState.Readonly;
        private string? _annotations;
		private List<CustomAnnotation>? _customAnnotations;
		private ConcurrentDictionary<string, List<string>> _annotationNames = new ConcurrentDictionary<string, List<string>>();
        private ConcurrentDictionary<string, List<string>> _newLinkedAnnots = new ConcurrentDictionary<string, List<string>>();
        /// <summary>
        /// Highest revision number in RevisionsList, kept by OnRevisionListChanged; it keeps its
        /// last value when the list empties.
        /// </summary>
        private int _highestRevision = 0;
        private string? _authorAnnotation;
        private DateTimeOffset _dateCreated = new DateTimeOffset();
        private string? _filePath;
        private PdfTronCommand? _pdfCommand;
		private ICommand _selectedRevisionChangedCommand;
		private ObservableRangeCollection<DrawingRevisionListItem>? _revisionsList;
        private bool _isOlderRevision = false;
        private bool _revisionsAvailable;
        private bool _revisionPickerEnabled = false;
        private DrawingRevisionListItem? _selectedRevisionItem;
        private DrawingRevisionListItem? _backingStore_SelectedRevisionItem;
        private CancellationTokenSource? _cts;
        private string? _moduleName = default;
        private bool _isEntityActionEnabled;
        private double _baselineZoom;
        private DrawingItem? _currentDrawingItem = new DrawingItem();
        /// <summary>
        /// Version and revision start as empty objects and are replaced by metadata loads, revision
        /// switches and DisplayDrawing.
        /// </summary>
        private DrawingVersion? CurrentDrawingVersion = new DrawingVersion();
        private DrawingRevision? CurrentDrawingRevision = new DrawingRevision();
        /// <summary>
        /// Saved in Initialize and replayed by OnCarouselNavigatedTo.
        /// </summary>
        private INavigationParameters? _navigationParams;
        /// <summary>
        /// Set while CloseCommandAsync's unsaved-markup sheet is open, so a second close request
        /// returns at once.
        /// </summary>
        private bool _isDisplayingDialog = false;
        /// <summary>
        /// Snapshot of the sheet on screen, built by UpdateActiveRevision; OpenLinkedDocument
        /// pushes it before loading a linked sheet.
        /// </summary>
        private DrawingContainer? _currentHistoryItem;
        private Stack<DrawingContainer> _linkedDrawingsStack = new Stack<DrawingContainer>();
        private bool _destroyOnNavigatedFrom;
        private string _title;

        #endregion
        public DrawingPdfViewerViewModel(INavigationService navigationService,
            IDrawingNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger)
                : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
		{
			// Assigned before any subscription so SubscribeToEvents and UnsubscribeToEvents always
			// find a collection.
			RevisionsList = new ObservableRangeCollection<DrawingRevisionListItem>();

            SelectedRevisionChangedCommand = new Command(async () => await OnSelectedRevisionChangedFromPicker());

            SaveAnnotationCommand = new Command(async () => await SaveAnnotation());

            // Runs on the main thread; an unfinished link flow is ended and its placeholder
            // deleted before all markups are deselected.
            DeselectAnnotationsCommand = new Command(() => Device.BeginInvokeOnMainThread(()=> 
            {
                if (InLinkFlow)
                {
                    InLinkFlow = false;
                    DeleteSelectedAnnotation = new object();
                }
                DeselectAnnotations = new object();
                ShouldIgnoreBackground = false;
            }));

            // Sets the panel type before ShowPanel so the heights and the background flag match
            // the tool panel.
            ShowToolPanelCommand = new Command(() => Device.BeginInvokeOnMainThread(() => 
            {
                SlideUpVM.ItemType = SlideupType.ToolSlideup;
				ShowPanel();
                
            }));

            HideSlideupCommand = new Command(() => Device.BeginInvokeOnMainThread(() => { HidePanel();}));
        }

		/// <summary>
		/// Only acts during a link flow; it updates the slide-up's shown shape and asks the view to
		/// reshape the placeholder markup.
		/// </summary>
		private void ChangeAnnotationShape(PdfToolType type)
		{
			if (InLinkFlow)
			{
				SlideUpVM?.SetSelectedShape(type);
				ShapeChange = new ChangeLinkShape(type, true);
			}
		}

		/// <summary>
		/// Starts linking a new markup to a record of entityType. An open freehand stroke is saved
		/// first. HidePanel then runs while InLinkFlow still holds its old value, so a placeholder
		/// from an earlier link flow is deleted. The new placeholder is placed as a rectangle, the
		/// new-link panel is shown, and InLinkFlow is set last.
		/// </summary>
		private void SelectLinkType(WorkItemEntityType entityType)
		{
			if (PdfCommand?.Tool == PdfToolType.Freehand)
			{
				PdfCommand = new PdfTronCommand(PdfToolType.Freehand, PdfToolAction.Save);
			}

			HidePanel();
			// The record linked next goes to the new markup placed below, not to a markup whose
			// link button set AnnotationId before.
			AnnotationId = null;

			// These commands capture entityType, so Link Existing and Link New target the type
			// picked here.
			SlideUpVM.LinkExistingCommand = new Command(async () => { await LinkToExistingCommand(entityType); });
			SlideUpVM.LinkNewCommand = new Command(async () => { await LinkToNewCommand(entityType); });
			
            PlaceAnnotation = new object();
            SlideUpVM.SetSelectedShape(PdfToolType.Rectangle);
            SlideUpVM.ItemType = SlideupType.NewLinkSlideup;
            ShowPanel();
			InLinkFlow = true;
		}

		/// <summary>
		/// Entering cloud drawing counts as an unsaved change, so the save button enables and
		/// EditMode is requested; the carousel is then told to re-evaluate swiping.
		/// </summary>
		private void DrawCloud()
        {
            DrawRectangleCloud = new object();
            HidePanel();
            CanSaveAnnotation = true;
			CurrentViewerState = PdfViewerState.EditMode;
			EventAggregator.GetEvent<RefreshCarouselIsSwipingEnabledEvent>().Publish();
		}

		/// <summary>
		/// Saves an open freehand stroke before switching tools, then issues a Create command for
		/// the new tool, closes the tool panel and, for freehand off Android, shows the
		/// confirm/cancel panel.
		/// </summary>
		private void SelectAnnotationTool(PdfToolType tool)
		{
			if (PdfCommand?.Tool == PdfToolType.Freehand)
			{
				PdfCommand = new PdfTronCommand(PdfToolType.Freehand, PdfToolAction.Save);
			}
			SlideUpVM.SelectedTool = tool;
            PdfCommand = new PdfTronCommand(tool, PdfToolAction.Create);
            HidePanel();
            ShowConfirmCancelPanel(tool);
		}

		/// <summary>
		/// Only freehand on non-Android platforms gets the cancel/confirm panel with undo and redo;
		/// the other tools, and freehand on Android, show no panel here, and
		/// AutoCommitMarkupsInProgress saves them when the markups are saved.
		/// </summary>
		private void ShowConfirmCancelPanel(PdfToolType tool)
		{
			if (tool == PdfToolType.Freehand && Device.RuntimePlatform != Device.Android)
			{
				SlideUpVM.ItemType = SlideupType.CancelConfirm;
				SlideUpVM.ConfirmCommand = new Command(() => { ConfirmToolAction(tool); });
				SlideUpVM.CancelCommand = new Command(() => { CancelToolAction(tool); });
				SlideUpVM.UndoCommand = new Command(() => { UndoToolAction(tool); });
				SlideUpVM.RedoCommand = new Command(() => { RedoToolAction(tool); });
				ShowPanel();
			}
		}

        /// <summary>
        /// Saves the stroke, then leaves a default command so the tool is no longer active.
        /// </summary>
        private void ConfirmToolAction(PdfToolType tool)
		{
			PdfCommand = new PdfTronCommand(tool, PdfToolAction.Save);
			PdfCommand = new PdfTronCommand();
            HidePanel();
		}

		/// <summary>
		/// Resets (drops) the stroke, then leaves a default command.
		/// </summary>
		private void CancelToolAction(PdfToolType tool)
		{
            PdfCommand = new PdfTronCommand(tool, PdfToolAction.Reset);
			PdfCommand = new PdfTronCommand();
            HidePanel();
		}

        /// <summary>
        /// Undo and redo keep the tool active, so no default command follows.
        /// </summary>
        private void UndoToolAction(PdfToolType tool)
        {
            PdfCommand = new PdfTronCommand(tool, PdfToolAction.Undo);
        }

        private void RedoToolAction(PdfToolType tool)
        {
			PdfCommand = new PdfTronCommand(tool, PdfToolAction.Redo);
        }

        #region Public Methods

        /// <summary>
        /// Paired with UnsubscribeToEvents in OnNavigatedTo and OnNavigatedFrom. Carousel
        /// navigation calls OnNavigatedTo again, so the pair must stay balanced to avoid duplicate
        /// handlers.
        /// </summary>
        public void SubscribeToEvents()
        {
            ConnectionService.OnConnectivityChanged += OnConnectivityChanged;
            RevisionsList.CollectionChanged += OnRevisionListChanged;
        }

        public void UnsubscribeToEvents()
        {
            ConnectionService.OnConnectivityChanged -= OnConnectivityChanged;
            RevisionsList.CollectionChanged -= OnRevisionListChanged;
        }
        // Handles the SelectedRevisionChangedCommand Command. Checks for unsaved changes and prompts the user to take action accordingly.
        public async Task OnSelectedRevisionChangedFromPicker()
        {
            // Trace: with nothing to save, shouldContinue stays false and the revision updates at
            // once. With unsaved markups the user is asked; Save or Discard return true, which
            // becomes false here, and the revision updates. Cancel returns false, which becomes
            // true, and the picker change is ignored.
            bool shouldContinue = CanSaveAnnotation;
            if (shouldContinue) shouldContinue = !await CheckIfUserWantsToSaveOrDiscardChanges();
            if (shouldContinue) return;
            
            UpdateActiveRevision();
        }
		#endregion
		#region Initialization
        /// <summary>
        /// Builds the slide-up model and maps each of its tool, link and shape commands to the
        /// matching method here. It then reads the drawing identifier, sets module names for its
        /// enterprise, keeps the parameters for carousel replay and clears AnnotationManager before
        /// any drawing is shown.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
		{
			base.Initialize(parameters);


            SlideUpVM = new RelatedSlideUpViewModel(CustomAnnotationService!, HostedModuleService!, TeamNavigationService?.PrismNavigationService, SyncManager, ConnectionService)
			{
				OnOpenDetail = new Command(() => { OnOpenRelated(); }),

				FreehandCommand = new Command(() => SelectAnnotationTool(PdfToolType.Freehand)),
				ArrowCommand = new Command(() => SelectAnnotationTool(PdfToolType.Arrow)),
				LineCommand = new Command(() => SelectAnnotationTool(PdfToolType.Line)),
				TextCommand = new Command(() => SelectAnnotationTool(PdfToolType.FreeText)),
				CircleCommand = new Command(() => SelectAnnotationTool(PdfToolType.Ellipse)),
				RectangleCommand = new Command(() => SelectAnnotationTool(PdfToolType.Rectangle)),
				CloudCommand = new Command(() => DrawCloud()),
				
				RelateRFICommand = new Command(() => SelectLinkType(WorkItemEntityType.Rfi)),
				RelateSubmittalCommand = new Command(() => SelectLinkType(WorkItemEntityType.Submittal)),
				RelateIssueCommand = new Command(() => SelectLinkType(WorkItemEntityType.Issue)),


				ChangeToRectangleCommand = new Command(() => ChangeAnnotationShape(PdfToolType.Rectangle)),
				ChangeToCloudCommand = new Command(() => ChangeAnnotationShape(PdfToolType.Cloud)),
				ChangeToCircleCommand = new Command(() => ChangeAnnotationShape(PdfToolType.Ellipse))
			};

            _currentItem = parameters.GetProjectItemIdentifierFromParams(WorkItemEntityType.Drawing);

            SetEnterpriseModuleNames(_currentItem.EnterpriseId);
            _navigationParams = parameters;

            AnnotationManager.Reset();
        }

        /// <summary>
        /// Navigates to the create page of the hosted module for entityType, if one exists;
        /// OnNavigatedTo handles a CreatedItemIdentifier parameter when the page is shown again.
        /// </summary>
        private async Task LinkToNewCommand(WorkItemEntityType entityType)
        {
            var hostedModuleItem = HostedModuleService.GetModuleItemForType(entityType);

            if (hostedModuleItem != null)
            {
                await hostedModuleItem.NavigateToWorkItemCreate(_currentItem.ProjectIdentifier, PrismNavigationService, false, true);
            }
        }
		
		/// <summary>
		/// Opens single-select record selection; OnNavigatedTo handles the SelectedRelatedRecords
		/// parameter on return.
		/// </summary>
		private async Task LinkToExistingCommand(WorkItemEntityType entityType)
		{
			await TeamNavigationService.PushRelatedRecordSelection(_currentItem.ProjectIdentifier, entityType,
				isSingleSelect: true, removeCurrentPage: false);
		}

	   
		/// <summary>
		/// Only on UWP does opening a related item also deselect markups and hide the panel.
		/// </summary>
		public void OnOpenRelated()
        {
			Device.BeginInvokeOnMainThread(() =>
			{
				if (Device.RuntimePlatform == Device.UWP)
				{
					DeselectAnnotations = new object();
					HidePanel();
				}
			});
		}

		// This is being executed immediately before our animations that push this page onto the screen are completed. 
		// OnNavigatedTo is intended to be used to set up behavior on this page. If you're doing things with the UI while 
		// the animation performs it will cause the app to crash. So most UI related interactions should be done in InitializeComponent()
		public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // Subscribes before anything awaits, so connectivity and revision changes during
            // loading are seen.
            base.OnNavigatedTo(parameters);
            
            SubscribeToEvents();

            var customAnnotationFeatureEnabledResult = await FeatureService?.IsFeatureEnabled(_currentItem.EnterpriseId, "CustomAnnotationEnabled", Cts.Token);
            IsCustomAnnotationEnabled = customAnnotationFeatureEnabledResult;

			//if parameters contains related records, we've navigated here from the annotation selection page.
			if (parameters.TryGetValue("SelectedRelatedRecords", out List<RelatedRecord> relatedRecords))
			{
                // Returning from record selection: EditMode is requested, subject to the
                // MarkUpEnabled guard, and only the first selected record is used.
                CurrentViewerState = PdfViewerState.EditMode;
				RelatedRecord? relatedRecord = relatedRecords?.FirstOrDefault();
				if (relatedRecord != null)
				{
                    InLinkFlow = false;
					// Identifier of the chosen record in this project, used for the relationship
					// and the portal link.
					ProjectItemIdentifier relatedIdentifier = new ProjectItemIdentifier(relatedRecord.OtherEntityId,
							relatedRecord.OtherEntityClientId, (WorkItemEntityType)relatedRecord.OtherEntityTypeId,
			   				_currentItem.ProjectIdentifier);
               
					// The slide-up shows the record only for entity types that have one.
					if (SlideUpVM.EntityTypeHasSlideUp((WorkItemEntityType)relatedRecord.OtherEntityTypeId))
					{
						await SlideUpVM.SetRelatedItem(relatedRecord, _currentItem.ProjectIdentifier);
						ShowPanel();
						RaisePropertyChanged(nameof(SlideUpVM));
					}

					var drawingIdentifier = new ProjectItemIdentifier(CurrentDrawingItem);
                    // EntityId falls back to 0 when the record has no OtherEntityId, and
                    // AnnotationId reuses the tapped markup's id or creates a new Guid for the
                    // placeholder.
                    var validAnnotation = new CustomAnnotation()
                                              {
                                                  AnnotationId = AnnotationId == null ? Guid.NewGuid() : new Guid(AnnotationId),
                                                  ClientId = relatedRecord.ClientId,
                                                  CreatedDateTime = DateTimeOffset.Now,
                                                  EntityId = Convert.ToInt64(relatedRecord.OtherEntityId ?? "0"),
                                                  EntityType = relatedRecord.OtherEntityTypeId
                                              };
					LinkedItem = CustomAnnotation.Create(validAnnotation);

					// This branch relates the record through the DrawingItem overload, which goes
					// through RelateEntityToDrawings.
					await AddRelatedRecordsFromIdentifiers(relatedIdentifier, CurrentDrawingItem, LinkedItem.ClientId);
					CurrentDrawingItem.AddTelemetryEvent("ItemDetail", "RelatedRecordToDrawing");

                    // Hyperlink name and display string for current link
                    AnnotationUrl = ConnectionService.GetPortalUriForLinkedEntity(relatedIdentifier)?.AbsoluteUri;
					AnnotationLabelText = relatedRecord.OtherEntityDisplayString.TruncateAndSuffix(20, "...");


					// Reselects the markups on the main thread so the view can apply the new link.
					// The return that follows skips the reset and reload below, so the sheet
					// already shown stays loaded.
					Device.BeginInvokeOnMainThread(() =>
					{
                        ReselectAnnotations = new object();
					});
					return;
				}
			}
			else if (parameters.TryGetValue("CreatedItemIdentifier",
				out ProjectItemIdentifier relatedIdentifier))
			{
                // Returning from creating a new record: it is looked up by client id; if it is not
                // found, nothing is linked.
                InLinkFlow = false;
				string id = relatedIdentifier.ItemClientId.ToString();
				RelatedRecord? relatedRecord = await RelatedRecordService.GetSingleEntityByClientId(
					relatedIdentifier.ItemClientId,
					relatedIdentifier.ItemEntityType,
					relatedIdentifier.ProjectIdentifier);

				if (relatedRecord != null)
				{
					var drawingIdentifier = new ProjectItemIdentifier(CurrentDrawingItem);
					var validAnnotations = new CustomAnnotation()
                                               {
                                                   AnnotationId = AnnotationId == null ? Guid.NewGuid() : new Guid(AnnotationId),
                                                   CreatedDateTime = DateTimeOffset.Now,
                                                   EntityId = Convert.ToInt64(relatedRecord.OtherEntityId ?? "0"),
                                                   EntityType = relatedRecord.OtherEntityTypeId
                                               };

                    // This branch uses the identifier overload, which goes through
                    // CreateRelatedRecordFromIdentifiers.
                    LinkedItem = CustomAnnotation.Create(validAnnotations);

					await AddRelatedRecordsFromIdentifiers(relatedIdentifier, drawingIdentifier, LinkedItem.ClientId);
					CurrentDrawingItem.AddTelemetryEvent("ItemDetail", "RelatedJustCreatedRecordToDrawing");

					AnnotationUrl = ConnectionService.GetPortalUriForLinkedEntity(relatedIdentifier)?.AbsoluteUri;
					AnnotationLabelText = relatedRecord.OtherEntityDisplayString.TruncateAndSuffix(20, "...");

					// The slide-up update and reselection are queued on the main thread. This
					// branch does not return, so execution continues to the reset and
					// SetVMProperties below.
					Device.BeginInvokeOnMainThread(async () =>
					{
						if (SlideUpVM.EntityTypeHasSlideUp((WorkItemEntityType) relatedRecord.OtherEntityTypeId))
						{
                            await SlideUpVM.SetRelatedItem(relatedRecord, _currentItem.ProjectIdentifier);
                            ShowPanel();
                            RaisePropertyChanged(nameof(SlideUpVM));
						}
                        ReselectAnnotations = new object();
                    });

				}
			}

            // Clears link state left from earlier link flows, then loads on the main thread and
            // refreshes carousel swiping after loading.
            LinkedItem = null;
            AnnotationUrl = null;
            AnnotationLabelText = null;

            Device.BeginInvokeOnMainThread(async () =>
            {
                await SetVMProperties(parameters);
	            EventAggregator.GetEvent<RefreshCarouselIsSwipingEnabledEvent>().Publish();
	        });

        }

		#region Navigation State
		public bool DestroyOnNavigatedFrom
		{
			get => _destroyOnNavigatedFrom;
			set
			{
				if (_destroyOnNavigatedFrom == value) return;
				_destroyOnNavigatedFrom = value;
				RaisePropertyChanged(nameof(DestroyOnNavigatedFrom));
			}
		}
		
		public string Title
		{
			get => _title;
			set
			{
				if (string.Equals(_title, value, StringComparison.Ordinal)) return;
				_title = value;
				RaisePropertyChanged(nameof(Title));
			}
		}
		#endregion

        /// <summary>
        /// True when there is nothing to save or the user chose Save or Discard; false when the
        /// user cancelled.
        /// </summary>
        public async Task<bool> SaveChangesOrCancel()
        {
            if (!CanSaveAnnotation)
            {
                return true;
            }

            return await CheckIfUserWantsToSaveOrDiscardChanges();
        }

        /// <summary>
        /// Queued on the main thread. It reads the slide-up type to set the background flag, slide
        /// permission and heights, then pulses ShowSlideupPanel and raises it once more after it is
        /// false. The revision picker is disabled while a panel is open.
        /// </summary>
        public void ShowPanel()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                ShouldIgnoreBackground = SlideUpVM.ItemType == SlideupType.ToolSlideup;
                CanSlidePanel = SlideUpVM.CanSlidePanel();
                InitialSlideupHeight = _initialSlideupHeight;
                MaxSlideupHeight = _maxSlideupHeight;
                ShowSlideupPanel = true;
                ShowSlideupPanel = false;

                RevisionPickerEnabled = false;
            
                RaisePropertyChanged(nameof(ShowSlideupPanel));
            });
        }
        /// <summary>
        /// Ends a link flow synchronously, deleting the unlinked placeholder, then on the main
        /// thread pulses HideSlideupPanel and restores the revision picker. The picker then still
        /// depends on the sync check in its setter and on CanSaveAnnotation in its getter.
        /// </summary>
        public void HidePanel()
        {
            if (InLinkFlow)
            {
                InLinkFlow = false;
                DeleteSelectedAnnotation = new object();
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                ShouldIgnoreBackground = false;
                HideSlideupPanel = true;
                HideSlideupPanel = false;
                RevisionPickerEnabled = ShouldEnableRevisionPicker;

                RaisePropertyChanged(nameof(HideSlideupPanel));

            });
        }

		/// <summary>
		/// Runs on the main thread so the close prompt can be shown. A sheet already read-only
		/// allows navigation at once. Otherwise CloseCommandAsync may go back, which sets Readonly,
		/// or ask about unsaved markups; when Cancel leaves the state unchanged, navigation is
		/// refused.
		/// </summary>
		public async Task<bool> CanDeepLinkNavigateAsync()
		{
			return await Device.InvokeOnMainThreadAsync(async () =>
			{
				bool canDeepLinkNavigate = true;

				// Close the viewer sheet when checking for URI matching
				if (CurrentViewerState != PdfViewerState.Readonly)
				{
					await CloseCommandAsync();

					// If we're still in viewer mode then this nav attempt was cancelled. 
					if (CurrentViewerState != PdfViewerState.Readonly)
					{
						canDeepLinkNavigate = false;
					}
				}

				return canDeepLinkNavigate;
			});
		}

        /// <summary>
        /// Event called when this page is moved off the navigation stack
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
	        // Fixes issues encountered when navigating to this page during a DeepLink navigation.
	        if (DestroyOnNavigatedFrom)
	        {
		        // Destroy also cancels and disposes Cts through CleanupVM.
		        Destroy();
	        }
	        else
	        {
		        // Unsubscribes and clears the link text, but keeps loaded data so returning shows
		        // the same sheet.
		        UnsubscribeToEvents();
		        AnnotationLabelText = String.Empty;
		        AnnotationUrl = String.Empty;
	        }
        }
        /// <summary>
        /// The command nulled before the swipe is recreated before the stored parameters are
        /// replayed through OnNavigatedTo.
        /// </summary>
        public void OnCarouselNavigatedTo()
        {
            SelectedRevisionChangedCommand = new Command(async () => await OnSelectedRevisionChangedFromPicker());

			OnNavigatedTo(_navigationParams);
		}
        /// <summary>
        /// Nulling the command stops picker changes made during a carousel swipe from switching
        /// revisions.
        /// </summary>
        public void BeforeCarouselNavigatedFrom()
        {
            SelectedRevisionChangedCommand = null;
        }
        /// <summary>
        /// Passes null parameters; OnNavigatedFrom reads only DestroyOnNavigatedFrom.
        /// </summary>
        public void OnCarouselNavigatedFrom()
        {
	        OnNavigatedFrom(null);
        }

		/// <summary>
		/// Shows a three-option sheet on the main thread. Save awaits SaveAnnotation and returns
		/// true. Discard clears the save flag, has the view reset the document, returns to
		/// read-only and the pan tool, refreshes carousel swiping and returns true. Cancel, or a
		/// dismissal that matches no option, returns false.
		/// </summary>
		public Task<bool> CheckIfUserWantsToSaveOrDiscardChanges()
        {
            return Device.InvokeOnMainThreadAsync(async () =>
            {
                string menuTitle = FieldLocalization.Unsaved_Markup;
                List<string> ButtonOptions = new List<string>()
                {
                    FieldLocalization.Save,
                    FieldLocalization.DiscardChanges,
                    FieldLocalization.Cancel
                };
                string action = await PageDialogService.DisplayActionSheetAsync(menuTitle, null, null, ButtonOptions.ToArray());
                if (action == FieldLocalization.Save)
                {
                    await SaveAnnotation();
                    CurrentViewerState = PdfViewerState.Readonly;

                    return true;
                }
                else if (action == FieldLocalization.DiscardChanges)
                {
                    CanSaveAnnotation = false;
                    ResetDocumentToIntialStateCommand.Execute(null);
                    CurrentViewerState = PdfViewerState.Readonly;
					ResetPdfToolBar();
                    EventAggregator.GetEvent<RefreshCarouselIsSwipingEnabledEvent>().Publish();
                    CurrentDrawingItem.AddTelemetryEvent("ItemDetail", "DiscardedAnnotations");
					return true;
                }
                else if (action == FieldLocalization.Cancel)
                {
                    return false;
                }

                return false;
            });
        }
        /// <summary>
        /// Pan is the neutral tool, so no markup is created by the next touch.
        /// </summary>
        public void ResetPdfToolBar()
        {
	        PdfCommand = new PdfTronCommand(PdfToolType.Pan);
        }
		#endregion

		#region Private Methods

		private async Task SetVMProperties(INavigationParameters parameters)
        {
            try
            {
                // Only when the base class reports a new navigation; otherwise nothing here
                // reloads.
                if (IsNewNavigation(parameters))
                {
                    var markUpEnabledResult = await FeatureService?.IsFeatureEnabled(_currentItem.EnterpriseId, "DrawingMarkupEnabled", Cts.Token);
                    MarkUpEnabled = markUpEnabledResult;

                    if (parameters.TryGetValue("IsAnnotationToolbarOn",
                        out bool isToolbarVisible))
                    {
                        IsToolbarVisible = isToolbarVisible;
                    }

                    // Resets error flags and shows loading before authorization, so a retry starts
                    // from a clean state.
                    PrimaryButtonType = NavigationLeftButtonType.Back;
                    IsUnauthorized = false;
                    HasError = false;
                    IsLoading = true;
					PdfCommand = new PdfTronCommand();

					var (hasAccess, authResult) = await AuthorizationService.HasProjectAccess(_currentItem.ProjectIdentifier, Cts.Token);
                    // && binds tighter than ||, so this reads (no access and Unauthorized) or
                    // InvalidProjectIdentifier. An InvalidProjectIdentifier result marks the sheet
                    // unauthorized whatever hasAccess holds. Any other result with no access falls
                    // through to loading.
                    if (!hasAccess && authResult == AuthorizationResult.Unauthorized || authResult == AuthorizationResult.InvalidProjectIdentifier)
                    {
                        IsUnauthorized = true;
                        IsLoading = false;
                        return;
                    }
                    else
                    {
                        // When online with an unsynced local version, the change is pushed first
                        // and nothing is loaded here. The PushedVersion case in OnDrawingSynced
                        // is what calls GetDrawingDataAsync.
                        if (ConnectionService.IsOnline() && await DrawingDataService.HasVersionToSync(_currentItem.ItemId, Cts.Token))
                        {
                            SyncManager.StartBackgroundPush(true);
                        }
                        else
                        {
                            // Display file and data, but check if we need to update after.
                            await GetDrawingDataAsync(_currentItem, Cts.Token);
                        }
                    }

                    // The add button needs markup enabled, the access bit from HasAccess and the
                    // latest revision; loading failures do not reach this line when authorization
                    // returned early.
                    ShowAddButton = MarkUpEnabled && HasAccess() && !IsOlderRevision;
                }

            }
            catch (Exception ex)
            {
                // Any exception is logged by message and swallowed.
                Logger.Log(ex.Message);
            }

        }

        private void OnConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
	        // Only full Internet access counts as connected; Xamarin.Essentials reports local-only
	        // or constrained access as other NetworkAccess values, which set false here.
	        IsConnected = e.NetworkAccess == NetworkAccess.Internet;
	        ConnectionTypes = e.ConnectionProfiles;

            Logger?.Log($"[CONNECTION CHANGED] - Is Connected: {IsConnected}");
        }

		/// <summary>
		/// Keeps the highest revision and picker state in step with the list. Example: revisions
		/// numbered 1, 3 and 2 give _highestRevision 3; an entry without a Revision counts as 0.
		/// </summary>
		private void OnRevisionListChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (!RevisionsList.IsNullOrEmpty())
			{
				_highestRevision = RevisionsList.Max(x => x.Revision?.RevisionNumber ?? default);
			}

            RevisionsAvailable = !RevisionsList.IsNullOrEmpty();
			RevisionPickerEnabled = ShouldEnableRevisionPicker;
		}
        /// <summary>
        /// Switches the view to the selected revision. An empty list ends loading; a null selection
        /// returns without touching IsLoading.
        /// </summary>
        private async void UpdateActiveRevision()
        {
			if (RevisionsList.IsNullOrEmpty())
			{
				IsLoading = false;
				return;
			}
			if (_selectedRevisionItem == null) return;

			int selectedRevisionNum = _selectedRevisionItem.Revision?.RevisionNumber ?? default;

            Device.BeginInvokeOnMainThread(() =>
            {
                // Example: selected revision 2 while the highest is 3 makes the sheet older, which
                // disables editing and the add button.
                IsOlderRevision = selectedRevisionNum < _highestRevision;
            });
            
            // The history snapshot is built from new objects filled through Copy, so
            // OpenLinkedDocument can push the sheet as it was when the link was followed.
            var di = new DrawingItem();
			di.Copy(CurrentDrawingItem);
            var dr = new DrawingRevision();
            dr.Copy(_selectedRevisionItem.Revision);
			var dv = new DrawingVersion();
            dv.Copy(CurrentDrawingVersion);

			_currentHistoryItem = new DrawingContainer(di, dv, dr);

            CurrentDrawingRevision = _selectedRevisionItem.Revision;

            try
            {
                await Device.InvokeOnMainThreadAsync(async () =>
                {
                    // Leaves measure mode first, which may prompt or show a snackbar. Returning
                    // from ProcessMenuSelection does not stop the DisplayDrawing call that
                    // follows.
                    await ProcessMenuSelection(FieldLocalization.ExitMeasure);
                    await DisplayDrawing();
                    ShowAddButton = MarkUpEnabled && HasAccess() && !IsOlderRevision;
                });
            }
            catch(ObjectDisposedException e)
            {
                // An ObjectDisposedException from the display steps is logged and not rethrown.
                Logger.Log("Error in DisplayDrawing() - " + e.Message);
            }
        }
        /// <summary>
        /// Local metadata is read first and remote metadata overrides it when available; the remote
        /// result is merged back into the local database. Success needs either source plus non-zero
        /// ids for the item, version and revision; otherwise the failure path runs.
        /// </summary>
        private async Task GetDrawingDataAsync(ProjectItemIdentifier itemIdentifier, CancellationToken token = default)
        {
	        (bool localSuccess, DrawingContainer? localDrawingContainer) = await DrawingDataService.GetLocalDrawingMetaDataAsync(itemIdentifier.ItemId, token);
            
	        if (localSuccess)
	        {
		        CurrentDrawingItem = localDrawingContainer.Drawing;
		        CurrentDrawingVersion = localDrawingContainer.Version;
                CurrentDrawingRevision = localDrawingContainer.Revision;

                List<long> markupIds = localDrawingContainer.CustomAnnotations?.Select(x => x.Id)?.ToList();
                if (markupIds != null && markupIds.Any())
                {
	                CurrentDrawingVersion.Relationships = await DrawingDataService.GetLocalRelationships(itemIdentifier.ProjectIdentifier, markupIds);
                }
            } 

            (bool remoteSuccess, DrawingContainer? remoteDrawingContainer) = await DrawingDataService.GetRemoteDrawingMetaDataAsync(itemIdentifier, 10u, token);

            if (remoteSuccess)
            {
                CurrentDrawingItem = remoteDrawingContainer.Drawing;
                CurrentDrawingVersion = remoteDrawingContainer.Version;
                CurrentDrawingRevision = remoteDrawingContainer.Revision;
                List<long> markupIds = remoteDrawingContainer.CustomAnnotations?.Select(x => x.Id)?.ToList();
                if (markupIds != null && markupIds.Any())
				{
					// Remote relationships are fetched and then read back from local storage.
					// Because of ConfigureAwait(false), the rest of this method may continue on a
					// thread-pool thread.
					await DrawingDataService.GetRemoteRelationships(itemIdentifier, markupIds, token).ConfigureAwait(false);
					CurrentDrawingVersion.Relationships = await DrawingDataService.GetLocalRelationships(itemIdentifier.ProjectIdentifier, markupIds).ConfigureAwait(false);
                }
                var dbUpdateResult = await DrawingDataService.UpdateLocalDatabaseAsync(remoteDrawingContainer, token);
                Logger?.Log("[DB Update] - Remote drawing merge result: " + (dbUpdateResult ? "success" : "failed"));
            }

            // Example: a local hit whose revision id is 0 fails this check even though
            // localSuccess is true.
            if ((localSuccess || remoteSuccess) && CurrentDrawingItem != null && CurrentDrawingVersion != null && CurrentDrawingRevision != null &&
                    CurrentDrawingItem.Id != 0 && CurrentDrawingVersion.Id != 0 && CurrentDrawingRevision.Id != 0)
            {
                await GetAssociatedMetaDataAsync(token, true);
                await SetAuthorName();
                await InitializeView();
            }
            else
            {
                // Online with no remote result marks the sheet unauthorized; offline, or online
                // with a remote result whose ids were incomplete, marks it as an error. The title
                // then reads "Not Available Offline" or "Not Available", and the recent-record
                // entry is removed.
                if (!remoteSuccess && ConnectionService.IsOnline())
                {
                    IsUnauthorized = true;
                }
                else
                {
                    HasError = true;
                }

                IsLoading = false;
				SetDrawingTitle("Not Available" + (!ConnectionService.IsOnline() ? " Offline" : ""));
                RevisionsAvailable = false;
                await RemoveRecentRecord(itemIdentifier);
            }
        }

        /// <summary>
        /// Starts a background pull of versions unless one is already running, then builds the
        /// revision list. Local revisions come first; online, a non-null remote list replaces them,
        /// even an empty one, which then ends the method at the empty check.
        /// </summary>
        private async Task GetAssociatedMetaDataAsync(CancellationToken token = default, bool useLatest = true)
        {
            if (token.IsCancellationRequested || CurrentDrawingItem == null)
            {
                return;
            }

            if (!SyncManager.IsSyncingItem<DrawingVersion>())
            {
                var versionFetchIdentifier = new ProjectItemIdentifier()
                {
                    ItemClientId = CurrentDrawingItem.ClientId,
                    ProjectIdentifier = _currentItem.ProjectIdentifier,
                    ItemId = CurrentDrawingItem.Id,
                    ItemEntityType = WorkItemEntityType.DrawingVersion
                };

                SyncManager.StartBackgroundPull<DrawingVersion, ProjectItemIdentifier>(versionFetchIdentifier);
            }

            List<DrawingRevision>? revisions = null;

            Logger?.Log("[LOCAL] - Attempting revisions fetch");
            revisions = await RevisionRepository?.GetDrawingRevisions(CurrentDrawingItem.Id, token);

            if (ConnectionService.IsOnline())
            {
                Logger?.Log("[REMOTE] - Attempting revisions fetch");

                List<DrawingRevision>? remoteRevisions = (await DrawingDataService?.GetRemoteDrawingRevisionsAsync(CurrentDrawingItem, token))?.ToList();
                if (remoteRevisions != null)
                {
                    revisions = remoteRevisions;
                }
            }

            if (revisions.IsNullOrEmpty())
            {
                Logger?.Log("[ERROR] - [GetAssociatedMetaDataAsync] - No revisions available");
                return;
            }

            // On the main thread, ReplaceRange's change notification reaches OnRevisionListChanged
            // when it is subscribed, updating _highestRevision before the latest revision is
            // chosen.
            Device.BeginInvokeOnMainThread(() =>
            {
                RevisionsList.ReplaceRange(revisions?.Select(x => new DrawingRevisionListItem(x)));

                SetLatestOrCurrentlySelectedRevision(useLatest);
             });
             
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            // Revision and pushed-version sync results go to OnDrawingSynced; file sync results
            // and sync failures are handled on the UI thread.
            subscriber.Subscribe<DrawingSyncSuccessfulEvent, DrawingSyncKey>(async x => await OnDrawingSynced(x));
			subscriber.Subscribe<FileSyncCompleteEvent, FileSyncKey>(x => OnFileSynced(x), ThreadOption.UIThread);

			subscriber.Subscribe<SyncFailedEvent<SyncIdentifier<ProjectItemIdentifier>>, SyncIdentifier<ProjectItemIdentifier>>(ShowError, option: ThreadOption.UIThread);

            // The slide-up is refreshed only for CoreData results, since it may show the linked
            // record.
            subscriber.Subscribe<RfiSyncSuccessfulEvent, RfiSyncKey>(async (syncKey) =>
            {
				// Meed to be refreshed if the RFI image is displayed
	            if (syncKey == RfiSyncKey.CoreData)
					await SlideUpVM.UpdateEntity(WorkItemEntityType.Rfi);
            });

            subscriber.Subscribe<IssueSyncSuccessfulEvent, IssueSyncKey>(async (syncKey) =>
            {
				// Meed to be refreshed if the Issue image is displayed
				if (syncKey == IssueSyncKey.CoreData)
					await SlideUpVM.UpdateEntity(WorkItemEntityType.Issue);
            });

            subscriber.Subscribe<SubmittalSyncSuccessfulEvent, SubmittalSyncKey>(async (syncKey) =>
            {
				// Meed to be refreshed if the Submittal image is displayed
				if (syncKey == SubmittalSyncKey.CoreData)
					await SlideUpVM.UpdateEntity(WorkItemEntityType.Submittal);
            });
        }

        /// <summary>
        /// Failures for other items are only passed to the slide-up. A current ItemId of 0 never
        /// matches, so such a failure never changes this sheet's state.
        /// </summary>
        private void ShowError(SyncIdentifier<ProjectItemIdentifier> syncIdentifier)
        {
            var projectItemIdentifier = syncIdentifier.Result;
            bool isThisDrawing = _currentItem.ItemId != 0 && projectItemIdentifier.ItemId == _currentItem.ItemId;

            //Pass any unhandled results to the RelatedSlideupVM. It will check if the event pertains to things linked here.
            SlideUpVM.DisplayErrorIfCantLoad(syncIdentifier);

            if (isThisDrawing)
            {
                switch (syncIdentifier.Key)
                {
                    // NotFound and Forbidden mark the sheet unavailable even when a drawing is
                    // already loaded.
                    case FailedSyncKey.NotFound:
                    case FailedSyncKey.Forbidden:
                        {
                            IsUnavailable = true;
                            return;
                        }
                    // UnAuthorized and ErrorOccured change state only when no drawing item is
                    // held; any other key does nothing.
                    case FailedSyncKey.UnAuthorized:
                        {
                            if (CurrentDrawingItem == null)
                            {
                                IsUnavailable = true;
                                IsLoading = false;
                            }
                            return;
                        }
                    case FailedSyncKey.ErrorOccured:
                            {
                            if (CurrentDrawingItem == null)
                            {
                                HasError = true;
                            }

                            return;
                        }
                }
            }
        }


		/// <summary>
		/// Completed and Failed both end the fetching state started by SaveAnnotation; other keys
		/// are ignored.
		/// </summary>
		private void OnFileSynced(FileSyncKey syncKey)
		{
			switch (syncKey)
			{
				case FileSyncKey.Completed:
				case FileSyncKey.Failed:
				{
					IsFetching = false;
					return;
				}
			}
		}

		private async Task OnDrawingSynced(DrawingSyncKey syncKey)
        {
            switch (syncKey)
            {
                // Revision syncs reload the list from the local repository unless Cts is
                // cancelled.
                case DrawingSyncKey.Revisions:
                {
                    if (Cts.IsCancellationRequested)
                    {
                        return;
                    }
                
                    await UpdateRevisionListAsync(token: Cts.Token);
                    break;
                }

                // After a pushed version, the sheet on screen is reloaded: a linked sheet by
                // CurrentDrawingItem's identifier, otherwise the page's own item. This is the load
                // step that SetVMProperties skips when it starts a push.
                case DrawingSyncKey.PushedVersion:
                {
                    if (IsViewingLinkedDrawing)
                    {
                        ProjectItemIdentifier linkedItemIdentifier = new ProjectItemIdentifier(CurrentDrawingItem);
                        await GetDrawingDataAsync(linkedItemIdentifier, Cts.Token);
                    }
                    else
                    {
                        await GetDrawingDataAsync(_currentItem, Cts.Token);
                    }

                    break;
                }
			}
        }

        /// <summary>
        /// Does nothing without a page item id. The drawing id is drawingId if given, else
        /// CurrentDrawingItem's id, else the page item id. An empty result leaves the list as it
        /// is, and with useLatest false the current selection is kept if still present.
        /// </summary>
        private async Task UpdateRevisionListAsync(long? drawingId = null, CancellationToken token = default)
        {
            try {
                if (_currentItem.ItemId != 0) {
                    token.ThrowIfCancellationRequested();

                    var revisions = await RevisionRepository.GetDrawingRevisions(drawingId ?? CurrentDrawingItem?.Id ?? _currentItem.ItemId, token).ConfigureAwait(false);
                    if (!revisions.IsNullOrEmpty()) {
                        Device.BeginInvokeOnMainThread(() => {
                            RevisionsList.ReplaceRange(revisions?.Select(x => new DrawingRevisionListItem(x)));

                            SetLatestOrCurrentlySelectedRevision();
                        });
                    }
                }


            }
            catch (OperationCanceledException ex)
            {
                // Cancellation is logged and ends the update quietly.
                Logger.Log(ex.Message);
            }

        }

        private async Task InitializeView()
        {
            if (CurrentDrawingItem != null)
            {
                // Only OK and the two unavailable states are handled. Other sync states leave the
                // title and recent records untouched.
                switch (CurrentDrawingItem.SyncStatus)
                {
                    case SyncState.OK:
                    {
                        // Example: sheet number "A-101" and name "Plan" give the title "A-101
                        // Plan".
                        SetDrawingTitle(CurrentDrawingItem.SheetNumber + " " + CurrentDrawingItem.SheetName);
                        await MarkRecentRecord(CurrentDrawingItem).ConfigureAwait(false);
                        break;
                    }

                    case SyncState.NotAuthorized:
                    case SyncState.NotFound:
                        {
							IsUnavailable = true;
                            break;
                        }
                }
            }
           
        }

        private void SetDrawingTitle(string title)
        {
            SheetTitle = title;
        }

        private async Task SetAuthorName()
        {
	        var user = await ContactRepository.ReadUser(AppSettingsService?.CurrentUserGlobalUserId, Cts.Token);
	        AuthorAnnotation = user?.FirstName + " " + user?.LastName;
	        DateCreated = CurrentDrawingVersion.CreatedDateTime;
        }

		/// <summary>
		/// Picks the revision to show. Example: with revisions 1, 2 and 3 and revision 2 selected,
		/// useLatest false keeps 2 and useLatest true picks 3. The backing store is set first, so a
		/// missing match (null) is accepted by SelectedRevisionItem. UpdateActiveRevision then
		/// displays the choice.
		/// </summary>
		private void SetLatestOrCurrentlySelectedRevision(bool useLatest = false)
		{
            if (RevisionsList.IsNullOrEmpty()) return;

			DrawingRevisionListItem revisionItem;
			if (!useLatest && RevisionsList != null && RevisionsList.Any(x => x.Equals(_selectedRevisionItem)))
			{
				revisionItem = RevisionsList?.FirstOrDefault(x => x.Equals(_selectedRevisionItem));
			}
			else
			{
				revisionItem = RevisionsList?.FirstOrDefault(x => x.Revision.RevisionNumber == _highestRevision);
			}
			BackingStore_SelectedRevisionItem = revisionItem;
			SelectedRevisionItem = revisionItem;

            UpdateActiveRevision();
		}
        private DrawingRevisionListItem? GetLatestRevisionFromRevisionsList()
        {
            return RevisionsList.IsNullOrEmpty() ? null : RevisionsList.FirstOrDefault(x => RevisionsList.Max(y => y.Revision.RevisionNumber) == x.Revision.RevisionNumber);
        }

        /// <summary>
        /// Only a markup still in Create is committed: clouds, cloud rectangles and sticky notes on
        /// every platform, and freehand on Android, where no confirm panel exists.
        /// </summary>
        public void AutoCommitMarkupsInProgress()
        {
	        if (PdfCommand?.Action == PdfToolAction.Create)
	        {
				if (PdfCommand.Tool == PdfToolType.Cloud || 
				    PdfCommand.Tool == PdfToolType.CloudRectangle || 
				    PdfCommand.Tool == PdfToolType.StickyNote ||
				    (PdfCommand.Tool == PdfToolType.Freehand && RuntimePlatformService.GetCurrentPlatform() == Common.Services.Interfaces.Runtime.Android))
				{
					PdfCommand = new PdfTronCommand(PdfCommand.Tool, PdfToolAction.Save);
				}
	        }
        }
        public async Task SaveAnnotation()
        {
            // IsFetching is set before anything else, so GoBack and the options menu wait for the
            // save.
            CurrentDrawingItem.AddTelemetryEvent("ItemDetail", "SavingAnnotations");

            IsFetching = true;
            InMeasureMode = false;

            AutoCommitMarkupsInProgress();

            // PdfAnnotations is read right after this command runs. A null Annotations list ends
            // the save here and clears IsFetching.
            GetAnnotationsFromPdfCommand.Execute(null);

            if (PdfAnnotations?.Annotations == null)
            {
                IsFetching = false;
                return;
            }

            // Read-only is set before the asynchronous writes, and the deselect and hide steps are
            // queued on the main thread.
            CurrentViewerState = PdfViewerState.Readonly;
        
            Device.BeginInvokeOnMainThread(() =>
            {
                DeselectAnnotations = new object();
                HidePanel();
            });

            if (!PdfAnnotations.NewOrUpdatedCustomAnnotations.IsNullOrEmpty())
            {
                foreach (var customAnnotation in PdfAnnotations.NewOrUpdatedCustomAnnotations)
                {
                    // New or changed custom annotations are tied to the version being edited
                    // before they are written.
                    customAnnotation.DrawingVersionId = CurrentDrawingVersion!.Id;
                }
            }
            
            // The stored list that comes back becomes the version's custom annotations and the
            // source of markup ids for its relationships.
            var localCustomAnnotations = await UpdateCustomAnnotations(PdfAnnotations.NewOrUpdatedCustomAnnotations);

            CurrentDrawingVersion.Annotations = PdfAnnotations.Annotations;
            CurrentDrawingVersion.CustomAnnotations = localCustomAnnotations;

            List<long> markupIds = localCustomAnnotations.Select(x => x.Id).ToList();
            CurrentDrawingVersion.Relationships = await DrawingDataService.GetLocalRelationships(_currentItem.ProjectIdentifier, markupIds);
            (bool success, DrawingVersion drawingVersion) = await DrawingDataService.CreateNewDrawingVersionAsync(CurrentDrawingVersion, Cts.Token);
            
            // On success the drawing points at the new version, and GetDrawingFile fetches the
            // file online. Online, IsFetching stays set until OnFileSynced; offline or on failure
            // it is cleared here.
            if (success && drawingVersion != null)
            {
                CurrentDrawingItem.CurrentVersionId = drawingVersion.Id;
                CurrentDrawingItem.CurrentVersionNumber = drawingVersion.VersionNumber;
                await GetDrawingFile();
            }
            else
            {
                IsFetching = false;
            }

			//Errors already handled in DrawingDataService

			if (drawingVersion != null)
				CurrentDrawingItem.AddTelemetryEvent("ItemDetail", "SavedAnnotations");

			// Returns to the pan tool and refreshes carousel swiping whether or not the save
			// succeeded.
			PdfCommand = new PdfTronCommand(PdfToolType.Pan);

			EventAggregator.GetEvent<RefreshCarouselIsSwipingEnabledEvent>().Publish();
		}

        /// <summary>
        /// Deletes the version's custom annotations, passing those AnnotationManager reports as
        /// unchanged, writes the new or updated ones, then returns what storage holds for the
        /// version.
        /// </summary>
        private async Task<List<CustomAnnotation>> UpdateCustomAnnotations(IEnumerable<CustomAnnotation> newCustomAnnotations)
        {
            var unchangedAnnotations = AnnotationManager.GetCustomAnnotations(AnnotationState.Unchanged)?.ToList();

            await CustomAnnotationService.DeleteCustomAnnotationsByVersion(CurrentDrawingVersion.Id, unchangedAnnotations, Cts.Token);

            await CustomAnnotationService.InsertOrUpdateCustomAnnotations(newCustomAnnotations?.ToList(), Cts.Token);

            return await CustomAnnotationService.GetCustomAnnotationsForVersion(CurrentDrawingVersion.Id, Cts.Token);
        }

        /// <summary>
        /// Called by the view when markups change; true also disables the revision picker through
        /// its getter.
        /// </summary>
        public void EnableSaveAnnotations(bool IsEnabled)
        {
            CanSaveAnnotation = IsEnabled;
        }

        /// <summary>
        /// Remembers the tapped markup's id for OnNavigatedTo and offers only RFIs and issues as
        /// link targets.
        /// </summary>
        public void NavigateToRelateRecordPage(string annotationId)
        {
            AnnotationId = annotationId;
            var entityTypes = new List<WorkItemEntityType>()
            {
                WorkItemEntityType.Rfi,
                WorkItemEntityType.Issue
            };
            CurrentDrawingItem.AddTelemetryEvent("ItemDetail", "RelatingRecordToDrawing");
            TeamNavigationService.PushRelatedRecordTypeSelection(_currentItem.ProjectIdentifier,
                isSingleSelect: true, allowedEntityTypes: entityTypes);
        }
        public async Task OpenLinkedUri(string uri)
        {
            await DeepLinkService.NavigateToTeamUrl(uri, PrismNavigationService, true);
        }

        // this is a route from an onscreen text link that we've previously created
        public async void OpenLinkedDocument(string link)
        {
            if (CanSaveAnnotation)
            {
                bool shouldContinue = await CheckIfUserWantsToSaveOrDiscardChanges();
                if (!shouldContinue) return;
            }

            // Revisions are hidden while the linked sheet loads.
            IsLoading = true;
            RevisionsAvailable = false;

            CurrentDrawingItem.AddTelemetryEvent("ItemDetail", "OpeningLinkedDocument");

            //adds our current document on the nav stack
            if(!_drawingNavigationHistory.Any())
            {
                _drawingNavigationHistory.Push(_currentHistoryItem);
                PrimaryButtonType= NavigationLeftButtonType.Close;
            }
            else if (_drawingNavigationHistory.Peek() != _currentHistoryItem)
            {
                _drawingNavigationHistory.Push(_currentHistoryItem);
            }

            EventAggregator.GetEvent<RefreshCarouselIsSwipingEnabledEvent>().Publish();

            // Looks up drawings with the link's sheet number in the current project and takes the
            // first one in the same drawing area.
            var linkedDrawings = await DrawingService.GetDrawingItemBySheetNumberAsync(link, new ProjectIdentifier(CurrentDrawingItem), Cts.Token);
            var linkedDrawing = linkedDrawings.FirstOrDefault(x => x.DrawingAreaId == CurrentDrawingItem.DrawingAreaId);

            bool success = false;

            // Remote metadata is tried first and local metadata is the fallback.
            if (linkedDrawing != null)
            {
                (bool remoteSuccess, DrawingContainer? remoteContainer) = await DrawingDataService.GetRemoteDrawingMetaDataAsync(new ProjectItemIdentifier(linkedDrawing), 10u, Cts.Token);
                if (remoteSuccess)
                {
                    CurrentDrawingItem = remoteContainer.Drawing;
                    CurrentDrawingVersion = remoteContainer.Version;
                    CurrentDrawingRevision = remoteContainer.Revision;
					success = remoteSuccess;
                }
                else
                {
                    (bool localSuccess, DrawingContainer? localContainer) = await DrawingDataService.GetLocalDrawingMetaDataAsync(linkedDrawing.Id, Cts.Token);
                    if (localSuccess)
                    {
                        CurrentDrawingItem = localContainer.Drawing;
                        CurrentDrawingVersion = localContainer.Version;
                        CurrentDrawingRevision = localContainer.Revision;
                        success = localSuccess;
                    }
                }
            }

            if (success)
            {
                SetDrawingTitle(CurrentDrawingItem.SheetNumber + " " + CurrentDrawingItem.SheetName);
                // Loads the linked sheet's revisions with the latest selected, which in turn
                // displays it. After the ConfigureAwait(false) below, the remaining steps may run
                // off the main thread.
                await GetAssociatedMetaDataAsync(useLatest: true);
                await MarkRecentRecord(CurrentDrawingItem).ConfigureAwait(false);
                CurrentDrawingItem.AddTelemetryEvent("ItemDetail", "OpenedLinkedDocumentAlreadyDownloadedLocally");
            }
            else
            {
                if(linkedDrawing != null )
                {
                    //has to be online, since we keep uri's stored locally.

                    ProjectItemIdentifier itemIdentifier = new ProjectItemIdentifier(linkedDrawing);
                    await GetDrawingDataAsync(itemIdentifier, Cts.Token);
                    CurrentDrawingItem.AddTelemetryEvent("ItemDetail", "OpeningLinkedDocumentDownloadingFromNetwork");
                }
                else
                {
                    // No drawing with that sheet number in this area: the sheet is shown as
                    // unauthorized with its own title.
                    IsUnauthorized= true;
                    SetDrawingTitle("Unable To Locate Drawing");
                    RevisionsAvailable = false;
                    IsLoading = false;
                    CurrentDrawingItem.AddTelemetryEvent("ItemDetail", "UnableToOpenLinkedDocument");
                }
            }
			
			EventAggregator.GetEvent<RefreshCarouselIsSwipingEnabledEvent>().Publish();
        }
        
        /// <summary>
        /// Base cleanup runs first, then this model's own cleanup.
        /// </summary>
        public override void Destroy()
        {
			base.Destroy();
            CleanupVM();
        }
        /// <summary>
        /// Resolves the file for the current revision, or for the item alone when no revision is
        /// held. With a revision, it also loads that revision's latest version and, when its id is
        /// non-zero, resets AnnotationManager with the version's custom annotations. A version id
        /// of 0 leaves the manager as it was.
        /// </summary>
        private async Task DisplayDrawing()
        {
            if (!IsLoading) IsLoading = true;

            PathResult filePathResult;
            if (CurrentDrawingRevision == null)
            {
                filePathResult = await DrawingManagementCacheService.GetFilePathResultAsync(CurrentDrawingItem, Cts.Token);
            }
            else
            {
                filePathResult = await DrawingManagementCacheService.GetFilePathResultAsync(CurrentDrawingItem, CurrentDrawingRevision, Cts.Token);

                CurrentDrawingVersion = await VersionRepository.GetLatestDrawingVersionForRevision(
                    drawingId: CurrentDrawingItem.Id, revisionId: CurrentDrawingRevision.Id, token: Cts.Token);

                long drawingVersionId = CurrentDrawingVersion?.Id ?? 0;

                if (drawingVersionId != 0)
                {
                    var annotations = await DrawingDataService.GetLocalVersionCustomAnnotationsAsync(_currentItem, drawingVersionId, Cts.Token);
                    AnnotationManager.ResetAndInitialise(annotations);
                }
            }

            // The path and loading flag are applied on the main thread because the view binds to
            // them.
            Device.BeginInvokeOnMainThread(() =>
            {
                SetFilePath(filePathResult);
                IsLoading = false;
            });
        }

        /// <summary>
        /// Looks up an existing entry by client id and id. An entry with the same id is updated and
        /// the method returns; one with a different id is removed and a new entry is marked; with
        /// no entry, a new one is marked.
        /// </summary>
        private async Task MarkRecentRecord(DrawingItem drawing)
        {
            if (drawing == null) return;
			
			var previousRecent = await ProjectService.GetRecentRecord(drawing.ClientId, drawing.Id).ConfigureAwait(false);
			var recentRecord = drawing.CreateRecentRecord();

            if (previousRecent != null)
            {
	            if (previousRecent.Id != drawing.Id)
	            {
					await ProjectService.RemoveRecentRecord(previousRecent);
	            }
	            else
	            {
					await ProjectService.UpdateRecent(recentRecord).ConfigureAwait(false);
		            return;
				}
            }

			await ProjectService.MarkRecentRecord(recentRecord).ConfigureAwait(false);
        }

        private async Task RemoveRecentRecord(ProjectItemIdentifier pii)
        {
	        var recordToRemove = await ProjectService.GetRecentRecord(pii.ItemClientId, pii.ItemId, Cts.Token);
	        if (recordToRemove != null)
	        {
		        await ProjectService.RemoveRecentRecord(recordToRemove);
	        }
        }

		/// <summary>
		/// Restores the previous sheet by copying the popped snapshot into the current objects.
		/// GetAssociatedMetaDataAsync uses its default useLatest of true, so the restored sheet's
		/// highest revision is selected and displayed, replacing CurrentDrawingRevision.
		/// </summary>
		private async Task HandleLinkDrawingGoBack()
		{
            DrawingContainer? historyItem = _drawingNavigationHistory.Pop();
			CurrentDrawingItem.Copy(historyItem.Drawing);
			CurrentDrawingRevision.Copy(historyItem.Revision);
			CurrentDrawingVersion.Copy(historyItem.Version);

			await GetAssociatedMetaDataAsync(Cts.Token);
			SetDrawingTitle(CurrentDrawingItem.SheetNumber + " " + CurrentDrawingItem.SheetName);

			if (!IsViewingLinkedDrawing)  // Show back button when the user navigates back to the initial drawing. Do this before the display drawing call to get proper visibility.
			{
                PrimaryButtonType = NavigationLeftButtonType.Back;
				CurrentViewerState = PdfViewerState.Readonly;
				// Back on the first sheet, the zoomed-out state is reset and published so the
				// carousel can allow swiping again.
				SetZoomedOutState(true);
				EventAggregator.GetEvent<RefreshCarouselIsSwipingEnabledEvent>().Publish();
			}
		}

		/// <summary>
		/// Ignored while a save is fetching. With linked sheets on the stack it unwinds one level;
		/// otherwise it leaves the carousel and pops the page on the main thread. Exceptions are
		/// logged.
		/// </summary>
		protected override async void GoBack()
		{
			if (IsFetching) return;

			try
			{
				// For loading the history drawing
				IsLoading = true;
				IsUnauthorized = false;

				if (IsViewingLinkedDrawing)
				{
					await HandleLinkDrawingGoBack();
				}
				else
				{
					// The sheet is closing, so it is no longer viewed; CanDeepLinkNavigateAsync
					// reads View here as the close having gone through.
					CurrentViewerState = PdfViewerState.Readonly;
					EventAggregator.GetEvent<ExitCarouselEvent>().Publish();
					Device.BeginInvokeOnMainThread(async () =>
					{
						await TeamNavigationService.Pop();
                    });
				}
				IsLoading = false;
			}
			catch (Exception ex)
			{
				Logger.Log(ex.Message);
			}
		}
        /// <summary>
        /// Detaches handlers, drops the picker command and the file path, and cancels and disposes
        /// Cts so pending work that uses its token can stop.
        /// </summary>
        public void CleanupVM()
        {
			UnsubscribeFromEvents();

            SelectedRevisionChangedCommand = null;

            FilePath = string.Empty;

			if (_cts != null)
			{
				_cts?.Cancel();
				_cts?.Dispose();
				_cts = null;
			}
		}

		/// <summary>
		/// Detaching a handler that is not attached has no effect for .NET events, so this is
		/// harmless after UnsubscribeToEvents.
		/// </summary>
		public override void UnsubscribeFromEvents()
        {
            base.UnsubscribeFromEvents();
            ConnectionService.OnConnectivityChanged -= OnConnectivityChanged;

            if (RevisionsList != null) RevisionsList.CollectionChanged -= OnRevisionListChanged;
        }
		
		public void OnAppearing()
        {
        }

        public void OnDisappearing()
        {
        }

		/// <summary>
		/// Requires a drawing and the bit with value 8 in ActionAuthorization. Example: 12 &amp; 8
		/// = 8 gives true, and 7 &amp; 8 = 0 gives false.
		/// </summary>
		private bool HasAccess()
		{
			return CurrentDrawingItem != null && (CurrentDrawingItem.ActionAuthorization & 8) == 8;
		}

        /// <summary>
        /// Does nothing without a drawing or while a save is fetching. Measure or Exit Measure is
        /// offered only when markup is allowed on the latest revision and the platform is not
        /// Android. Open With, Share and Compare are always listed, and phones add the revision
        /// list because the picker is hidden there.
        /// </summary>
        private async Task ShowOptionsMenuAsync()
        {
            if (CurrentDrawingItem == null || IsFetching)
            {
                return;
            }

            CurrentDrawingItem.AddTelemetryEvent("ItemDetail", "OpeningOptionsMenu");

            ShowAnnotMessage = false;

            string menuTitle = CurrentDrawingItem.SheetNumber + " " + CurrentDrawingItem.SheetName;
            List<string> rightButtonOptions = new List<string>();
			if (MarkUpEnabled && HasAccess() && !IsOlderRevision)
            {
                if (RuntimePlatformService.GetCurrentPlatform() != Common.Services.Interfaces.Runtime.Android)
                    rightButtonOptions.Add(CurrentViewerState == PdfViewerState.MeasureMode ? FieldLocalization.ExitMeasure : FieldLocalization.Measure);
            }
            
            rightButtonOptions.Add(FieldLocalization.OpenWith);
            rightButtonOptions.Add(FieldLocalization.Share);
            rightButtonOptions.Add(FieldLocalization.Compare);

            if (Device.Idiom == TargetIdiom.Phone)
            {
                rightButtonOptions.Add(DrawingLocalization.ViewRevisionsText);
            }

            string action = await PageDialogService.DisplayActionSheetAsync(menuTitle, FieldLocalization.Cancel,
                null, rightButtonOptions.ToArray());

            await ProcessMenuSelection(action);

            EventAggregator.GetEvent<RefreshCarouselIsSwipingEnabledEvent>().Publish();
        }

        /// <summary>
        /// Also called by UpdateActiveRevision with ExitMeasure. Unknown or null actions match no
        /// branch and do nothing.
        /// </summary>
        public async Task ProcessMenuSelection(string action)
        {
               if (action == FieldLocalization.Compare)
                {
					PdfCompareWrapperService.DeleteConvertedFiles();
					// The compare page gets the page's item and the shown revision number, or 0
					// when no revision is held.
					await TeamNavigationService.PushDrawingComparePage(_currentItem, CurrentDrawingRevision?.RevisionNumber ?? 0);
				}
                else if (action == FieldLocalization.Measure)
                {
                    CurrentDrawingItem.AddTelemetryEvent("ItemDetail", "MeasuringDrawing");

					// Measure mode hides the add button and resets the tool to pan.
					CurrentViewerState = PdfViewerState.MeasureMode;
                    InMeasureMode = true;
					ShowAddButton = false;

					ResetPdfToolBar();
				}
				else if (action == FieldLocalization.ExitEditMode || action == FieldLocalization.ExitMeasure)
                {
                    // Leaving is refused with a snackbar while a cloud, sticky note or cloud
                    // rectangle is still being created.
                    if (IsCreatingUndoRedoableMarkup)
                    {
	                    
	                    Device.BeginInvokeOnMainThread(() =>
	                    {
		                    DialogService.DisplaySnackbar(FieldLocalization.CancelOrConfirmMarkUp, 2750);
						});
	                    return;
                    }
			
					// shouldContinue here means "stop": with unsaved markups, Cancel stops the
					// exit, while Save or Discard let it go on.
					bool shouldContinue = CanSaveAnnotation;

                    if (shouldContinue)
                    {
                    	shouldContinue = !await CheckIfUserWantsToSaveOrDiscardChanges();
                    }

                    if (shouldContinue)
                    {
                        return;
                    }

                    InMeasureMode = false;
                    ShowAddButton = MarkUpEnabled && HasAccess() && !IsOlderRevision;
                    // Leaving measure or edit mode returns to Edit only where the add button shows
                    // (markup enabled, HasAccess, latest revision); otherwise to View.
                    CurrentViewerState = ShowAddButton ? PdfViewerState.EditMode : PdfViewerState.Readonly;

                    ResetPdfToolBar();
                }
                else if (action == FieldLocalization.OpenWith) 
                {
                    // Open With and Share are skipped once Cts has been cancelled.
                    if (!Cts.IsCancellationRequested)
                    {
                        await OpenWithAsync(Cts.Token);
                    }
                }
                else if (action == FieldLocalization.Share)
                {
                    if (!Cts.IsCancellationRequested)
                    {
                        await ShareWithAsync(Cts.Token);
                    }
                }
                else if (action == DrawingLocalization.ViewRevisionsText)
                {
                    // With a backing selection, the current revision is labelled " - Currently
                    // Selected", which HandleRevisionSelection then ignores.
                    var revisions = BackingStore_SelectedRevisionItem != null
                                        ? RevisionsList?.Select(x => x.Equals(SelectedRevisionItem) ? x.DisplayString + " - Currently Selected" : x.DisplayString)
                                        : RevisionsList?.Select(x => x.DisplayString);

                    string revisionAction = await PageDialogService.DisplayActionSheetAsync("Select Revision",
                        FieldLocalization.Cancel, null, revisions?.ToArray());
                    
                    await HandleRevisionSelection(revisionAction);
                }
                else if (action == FieldLocalization.Cancel)
                {
                    return;
                }
        }

	    /// <summary>
	    /// Android opens the cached file directly. On iOS a copy named
	    /// "&lt;SheetNumber&gt;_View&lt;ext&gt;" is written beside it, overwriting any earlier
	    /// copy, and opened, for example "A-101_View.pdf". Other platforms do nothing.
	    /// </summary>
	    private async Task OpenWithAsync(CancellationToken token = default)
		{
			PathResult blobPathResult = await DrawingManagementCacheService.GetFilePathResultAsync(CurrentDrawingItem, token);

	        if (Device.RuntimePlatform == Device.Android)
	        {
		        await Launcher.OpenAsync(new OpenFileRequest
		        {
			        File = new ReadOnlyFile(blobPathResult.FilePath)
		        });
	        }
	        else if (Device.RuntimePlatform == Device.iOS)
	        {
		        //We need to make a copy of the file with a new title and have the temporary file availble.
		        //This is because when we sync, we are renaming the old file. Syncfusion openwith does not like this.
		        string newFilename = CurrentDrawingItem.SheetNumber + "_View" + System.IO.Path.GetExtension(blobPathResult.FilePath);
		        string newFilepath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(blobPathResult.FilePath), newFilename);
		        System.IO.File.Copy(blobPathResult.FilePath, newFilepath, true);

		        await DependencyService.Get<IOpenWith>().OpenWith(newFilepath);
	        }
		}

		/// <summary>
		/// Shares the cached file for the current drawing, not a revision-specific path.
		/// </summary>
		private async Task ShareWithAsync(CancellationToken token = default)
        {
            PathResult blobPathResult = await DrawingManagementCacheService.GetFilePathResultAsync(CurrentDrawingItem, token);
            await ShareFilesService.ShowShareUi(FieldLocalization.Share, blobPathResult.FilePath);
        }

        /// <summary>
        /// Blank answers and the entry already marked current are ignored. Unsaved markups are
        /// settled first. The match is by DisplayString, so the first entry with that text wins.
        /// </summary>
        private async Task HandleRevisionSelection(string revisionSelected)
        {
            if (string.IsNullOrWhiteSpace(revisionSelected) || revisionSelected.Contains("Currently Selected")) return;

            if (CanSaveAnnotation)
            {
                bool continueAfterUserSelection = await CheckIfUserWantsToSaveOrDiscardChanges();
                if (!continueAfterUserSelection)
                {
                    return;
                }
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                DrawingRevisionListItem revisionItem = RevisionsList?.FirstOrDefault(x => x.DisplayString == revisionSelected);
                BackingStore_SelectedRevisionItem = revisionItem;
                SelectedRevisionItem = revisionItem;

                UpdateActiveRevision();
            });
        }
        /// <summary>
        /// Online, the file fetch leaves IsFetching for OnFileSynced to clear; offline it is
        /// cleared at once.
        /// </summary>
        private async Task GetDrawingFile()
        {
            if (ConnectionService.IsOnline())
            {
                await DrawingManagementCacheService.GetFilePathResultAsync(CurrentDrawingItem, Cts.Token);
            }
            else
            {
                IsFetching = false;
            }
        }
		
		/// <summary>
		/// Clears the error, shows loading and runs the refresh on a thread-pool task without
		/// awaiting it.
		/// </summary>
		public void RefreshDetails()
		{
			HasError = false;
			IsLoading = true;
            Task.Run(async () => { await RefreshDetailsAsync(); });
		}

        /// <summary>
        /// Online, it refreshes from the remote service; offline, from local storage by the current
        /// drawing id. Only CurrentDrawingItem is replaced, and revisions reload with useLatest
        /// false, so the selected revision is kept when still listed.
        /// </summary>
        private async Task RefreshDetailsAsync()
		{
			if (_currentItem.Equals(ProjectItemIdentifier.Empty))
			{
				Logger?.Log("[ERROR] - RefreshDetailsAsync - Item identifier is missing");
				return;
			}

			(bool refreshSuccess, DrawingContainer? refreshResult) = 
                ConnectionService.IsOnline() ? 
                     await DrawingDataService.GetRemoteDrawingMetaDataAsync(_currentItem, 10u, Cts.Token) :
                     await DrawingDataService.GetLocalDrawingMetaDataAsync(CurrentDrawingItem.Id, Cts.Token);
            if (refreshSuccess)
            {
                CurrentDrawingItem = refreshResult.Drawing;
                await GetAssociatedMetaDataAsync(Cts.Token, false);
                await SetAuthorName();
                await InitializeView();
            }
            else
			{
				IsLoading = false;
				HasError = true;
				SetDrawingTitle("Not Available");
				RevisionsAvailable = false;
			}
		}

		/// <summary>
		/// A failed lookup sets HasError only when a revision is held; without one, the flags stay
		/// as they were. Success copies the version's annotation string, sets the path and clears
		/// the error and unauthorized states.
		/// </summary>
		private void SetFilePath(PathResult filePathResult)
		{
			if (filePathResult.HasError)
			{
				if (CurrentDrawingRevision != null)
				{
					HasError = true;
				}
			}
			else
			{
				FileAnnotations = CurrentDrawingVersion?.Annotations;
				FilePath = filePathResult.FilePath;
				HasError = false;
				IsUnauthorized = false;
				ErrorMessage = String.Empty;
			}
		}
        private async void HideVersionAnnotation()
        {
	        await Task.Delay(800);
            ShowAnnotMessage = false;
            Text_AnnotMessage = string.Empty;
            OutputColour = Color.Transparent;
            CurrentViewerState = PdfViewerState.Readonly;
        }

        /// <summary>
        /// async void wrapper so BackCommand can run the asynchronous close.
        /// </summary>
        public async void CloseCommand()
        {
            await CloseCommandAsync();
        }

	    /// <summary>
	    /// Goes straight back when markup is not allowed or nothing is unsaved. Otherwise it asks
	    /// once, guarded by _isDisplayingDialog. Save starts SaveAnnotation and stays on the sheet,
	    /// Discard goes back, and Cancel or a dismissal does nothing.
	    /// </summary>
	    private async Task CloseCommandAsync()
		{
			if (_isDisplayingDialog)
			{
				return;
			}

			if (!(MarkUpEnabled && HasAccess()) || !CanSaveAnnotation)
			{
				GoBack();
				return;
			}

			string menuTitle = FieldLocalization.Unsaved_Markup;
			List<string> ButtonOptions = new List<string>()
				{
					FieldLocalization.Save,
					FieldLocalization.DiscardChanges,
					FieldLocalization.Cancel
				};

			_isDisplayingDialog = true;
			string action = await PageDialogService.DisplayActionSheetAsync(menuTitle, null, null,
				ButtonOptions.ToArray());
			_isDisplayingDialog = false;

			if (action == FieldLocalization.Save)
			{
				SaveAnnotation();
			}
			else if (action == FieldLocalization.DiscardChanges)
			{
				GoBack();
			}
			else if (action == FieldLocalization.Cancel)
			{
			}
		}

        private async Task SetErrorMessageAsync(string error)
        {
            ErrorMessage = error;
        }

        #endregion

        #region RelatedObject
        /// <summary>
        /// Uses the first relationship of the annotation; the slide-up is filled and shown only for
        /// entity types that have one. A null annotation hides the panel on the main thread
        /// instead.
        /// </summary>
        public async Task ShowRelatedSlideupPanel(CustomAnnotation relatedCustomAnnotation)
        {
            if (relatedCustomAnnotation != null)
            {
	            var relationships = await RelationshipService.GetRelationShipsForEntity(EntityType.Drawing, relatedCustomAnnotation.Id, relatedCustomAnnotation.ClientId, _cts.Token).ConfigureAwait(false);
	            var relationship = relationships?.FirstOrDefault();

                if (relationship != null && SlideUpVM.EntityTypeHasSlideUp(relationship.RelatedEntityType))
                {
                     await SlideUpVM.SetRelatedItem(relationship, _currentItem.ProjectIdentifier).ConfigureAwait(false);
                     ShowPanel();
                     RaisePropertyChanged(nameof(SlideUpVM));
                }
            }
            else
            {
                 await Device.InvokeOnMainThreadAsync(() =>
                 {
                     HidePanel();
                     RaisePropertyChanged(nameof(SlideUpVM));
                 });
            }
        }

        /// <summary>
        /// Ignored for null input or before DisplayDrawing has initialised AnnotationManager. It
        /// adds the annotation when its AnnotationId is unknown and updates it otherwise, logging
        /// the result name on failure; AnnotationId must have a value.
        /// </summary>
        public void AddToCustomAnnotations(CustomAnnotation relatedCustomAnnotation)
        {
            if (relatedCustomAnnotation == null || !AnnotationManager.IsInitialised)
            {
                return;
            }

            if (!AnnotationManager.HasAnnotation(relatedCustomAnnotation.AnnotationId.Value))
            {
                var result = AnnotationManager.Add(relatedCustomAnnotation, true);
                if (result != AnnotationManagerResult.AddedRecord)
                {
                    Logger?.Log("[ERROR] - [DrawingPdfViewerViewModel.AddToCustomAnnotations] - Failed to add custom annotation to  AnnotationManager: " + Enum.GetName(typeof(AnnotationManagerResult), result));
                }
            }
            else
            {
                var result = AnnotationManager.Update(relatedCustomAnnotation);
                if (result != AnnotationManagerResult.UpdatedRecord)
                {
                    Logger?.Log("[ERROR] - [DrawingPdfViewerViewModel.AddToCustomAnnotations] - Failed to update custom annotation record in AnnotationManager: " + Enum.GetName(typeof(AnnotationManagerResult), result));
                }
            }
            
        }

        #endregion

        #region RelatedRecord
        /// <summary>
        /// Creates the related record between the two items, then the relationship that ties the
        /// record to the markup's annotation id.
        /// </summary>
        protected async Task AddRelatedRecordsFromIdentifiers(ProjectItemIdentifier fromIdentifier,
            ProjectItemIdentifier toIdentifier, Guid annotationId)
        {
            await RelatedRecordService.CreateRelatedRecordFromIdentifiers(fromIdentifier, toIdentifier, Cts.Token).ConfigureAwait(false);
            await RelatedRecordService.CreateRelationshipForAnnotation(fromIdentifier, annotationId, Cts.Token).ConfigureAwait(false);
        }

        /// <summary>
        /// Relates the record to the drawing through RelateEntityToDrawings with a one-item list,
        /// then ties it to the annotation id.
        /// </summary>
        protected async Task AddRelatedRecordsFromIdentifiers(ProjectItemIdentifier fromIdentifier,
            DrawingItem toIdentifier, Guid annotationId)
        {
            var drawings = new List<DrawingItem>() { toIdentifier };

            await RelatedRecordService.RelateEntityToDrawings(fromIdentifier.ItemId.ToString(),
                fromIdentifier.ItemEntityType, drawings, Cts.Token).ConfigureAwait(false);
            await RelatedRecordService.CreateRelationshipForAnnotation(fromIdentifier, annotationId, Cts.Token).ConfigureAwait(false);
        }

        #endregion

        #region Logging
        public void WriteToLog(string logEntry)
        {
            // Blank entries are not logged.
            if (string.IsNullOrWhiteSpace(logEntry)) return;
            
            Logger?.Log(logEntry);
        }
        #endregion

        #region ZoomQueing
        public bool WasPreviouslyZoomedOut
		{
			get => _wasPreviouslyZoomedOut;
			set
			{
				if (_wasPreviouslyZoomedOut == value) return;
				_wasPreviouslyZoomedOut = value;
				RaisePropertyChanged(nameof(WasPreviouslyZoomedOut));
			}
		}
		/// <summary>
		/// Starts true, so the first zoom at or above the baseline publishes a change.
		/// </summary>
		private bool _wasPreviouslyZoomedOut = true;

		/// <summary>
		/// Publishes only on a crossing. Example: with baseline 1.0 and the zoomed-out state held,
		/// zoom 1.0 or 1.5 switches it to false; later, 0.8 switches it back to true. A value equal
		/// to the baseline counts as zoomed in.
		/// </summary>
		public void ZoomChanged(double zoomValue)
        {
            if (!WasPreviouslyZoomedOut && BaselineZoom > zoomValue)
            {
                SetZoomedOutState(true);
            }
            else if (WasPreviouslyZoomedOut && BaselineZoom <= zoomValue)
            {
                SetZoomedOutState(false);
            }
        }

        /// <summary>
        /// Publishes on every call, even when the state is unchanged, so HandleLinkDrawingGoBack
        /// can force a refresh.
        /// </summary>
        public void SetZoomedOutState(bool state)
        {
            WasPreviouslyZoomedOut = state;
            EventAggregator.GetEvent<IsPdfZoomedOutEvent>().Publish(state);
        }
        #endregion
    }
    
}
