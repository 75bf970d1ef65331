/*
 * Backs a slide-up panel over a drawing that shows one related work item (an RFI, submittal or
 * issue), along with flags for the selected markup shape and a set of bindable commands. Either
 * SetRelatedItem overload maps the related entity's type to a slide-up type, stores a
 * ProjectItemIdentifier, and loads the item through the custom annotation service. Only the
 * Relationship overload also starts a background sync pull. Each load result is wrapped in a
 * RelatedRfiVM, RelatedSubmittalVM or RelatedIssueVM and assigned on the main thread. Afterwards,
 * UpdateEntity(WorkItemEntityType) reloads the item and DisplayErrorIfCantLoad sets CantLoad and
 * Offline; OpenItemDetail navigates to the stored item, so one SetRelatedItem overload must run
 * before any of these.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Events;
using Field.DTOs.Enums;
using Field.Mobile.Common.Interfaces;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.DrawingModule.Services;
using Field.Mobile.DrawingModule.Services.Interfaces;
using Field.Mobile.DrawingModule.ViewModels.RelatedItemVms;
using Field.Models;
using Field.Models.RelationshipManagement;
using Field.Strings;
using Prism.Navigation;
using DralaRix.Storage;
using Xamarin.Forms;

namespace Field.Mobile.DrawingModule.ViewModels
{
    public class RelatedSlideUpViewModel : INotifyPropertyChanged
    {
        private ICustomAnnotationService _customAnnotationService;
        private IHostedModuleService _hostedModuleService;
        private INavigationService _prismService;
        /// <summary>
        /// Identifies the item currently shown. Only the SetRelatedItem overloads write it;
        /// UpdateEntity and OpenItemDetail read it. It keeps its default value until one of those
        /// overloads runs.
        /// </summary>
        private ProjectItemIdentifier _projectItemIdentifier;
        private ISyncManager _syncManager;
        private IConnectionService _connectionService;

        private ICommand _openRelatedItemCommand;
        private ICommand _onOpenDetail;
        private Enums.SlideupType _itemType;
        private bool _cantLoad;
        private bool _offline;
        private RelatedRfiVM _relatedRfi;
        private RelatedSubmittalVM _relatedSubmittal;
        private RelatedIssueVM _relatedIssue;
        private bool _isReadonly;
        private bool _rectangleShapeSelected;
        private bool _cloudShapeSelected;
        private bool _circleShapeSelected;
        /// <summary>
        /// The tool starts as Pan; no method in this class changes it, so only the public setter
        /// does.
        /// </summary>
        private PdfToolType _selectedTool = PdfToolType.Pan;
        private ICommand _circleCommand;
        private ICommand _rectangleCommand;
        private ICommand _textCommand;
        private ICommand _lineCommand;
        private ICommand _arrowCommand;
        private ICommand _freehandCommand;
        private ICommand _cloudCommand;
        private ICommand _relateRfiCommand;
        private ICommand _relateIssueCommand;
        private ICommand _relateSubmittalCommand;
        private ICommand _changeToRectangleCommand;
        private ICommand _changeToCloudCommand;
        private ICommand _changeToCircleCommand;
        private ICommand _linkExistingCommand;
        private ICommand _linkNewCommand;
        private ICommand _confirmCommand;
        private ICommand _cancelCommand;
        private ICommand _undoCommand;
        private ICommand _redoCommand;

        #region Public Properties

        public event PropertyChangedEventHandler PropertyChanged;

        public ICommand OpenRelatedItemCommand { get => _openRelatedItemCommand; set => SetProperty(ref _openRelatedItemCommand, value, nameof(OpenRelatedItemCommand)); }

        public ICommand OnOpenDetail { get => _onOpenDetail; set => SetProperty(ref _onOpenDetail, value, nameof(OnOpenDetail)); }

        public Enums.SlideupType ItemType
        {
            get => _itemType;
            // EnableCloseButton is computed from ItemType, so a change here raises a notification
            // for both properties. Otherwise bindings would keep a stale close-button state.
            set
            {
                if (_itemType == value)
                    return;
                _itemType = value;
                OnPropertyChanged(nameof(ItemType));
                OnPropertyChanged(nameof(EnableCloseButton));
            }
        }
        public bool CantLoad { get => _cantLoad; set => SetProperty(ref _cantLoad, value, nameof(CantLoad)); }
        public bool Offline { get => _offline; set => SetProperty(ref _offline, value, nameof(Offline)); }
        public RelatedRfiVM RelatedRfi { get => _relatedRfi; set => SetProperty(ref _relatedRfi, value, nameof(RelatedRfi)); }
        public RelatedSubmittalVM RelatedSubmittal { get => _relatedSubmittal; set => SetProperty(ref _relatedSubmittal, value, nameof(RelatedSubmittal)); }
        public RelatedIssueVM RelatedIssue { get => _relatedIssue; set => SetProperty(ref _relatedIssue, value, nameof(RelatedIssue)); }

        public bool IsReadonly {
            get => _isReadonly;
            // Like ItemType, IsReadonly feeds EnableCloseButton, so both notifications are raised.
            set {
                if (_isReadonly == value)
                    return;
                _isReadonly = value;
                OnPropertyChanged(nameof(IsReadonly));
                OnPropertyChanged(nameof(EnableCloseButton));
            }
        }

        /// <summary>
        /// True only when all three conditions hold: the panel is read-only, the app runs on UWP,
        /// and the panel shows an RFI, submittal or issue. For example, a read-only CancelConfirm
        /// panel on UWP gives false.
        /// </summary>
        public bool EnableCloseButton => IsReadonly && Device.RuntimePlatform == "UWP" &&
                                         (ItemType == Enums.SlideupType.IssueSlideup ||
                                          ItemType == Enums.SlideupType.RfiSlideup ||
                                          ItemType == Enums.SlideupType.SubmittalSlideup);

        public bool RectangleShapeSelected { get => _rectangleShapeSelected; set => SetProperty(ref _rectangleShapeSelected, value, nameof(RectangleShapeSelected)); }

        public bool CloudShapeSelected { get => _cloudShapeSelected; set => SetProperty(ref _cloudShapeSelected, value, nameof(CloudShapeSelected)); }

        public bool CircleShapeSelected { get => _circleShapeSelected; set => SetProperty(ref _circleShapeSelected, value, nameof(CircleShapeSelected)); }

        public PdfToolType SelectedTool { get => _selectedTool; set => SetProperty(ref _selectedTool, value, nameof(SelectedTool)); }

        #endregion

        #region Public Commands

        public ICommand CircleCommand { get => _circleCommand; set => SetProperty(ref _circleCommand, value, nameof(CircleCommand)); }
        public ICommand RectangleCommand { get => _rectangleCommand; set => SetProperty(ref _rectangleCommand, value, nameof(RectangleCommand)); }
        public ICommand TextCommand { get => _textCommand; set => SetProperty(ref _textCommand, value, nameof(TextCommand)); }
        public ICommand LineCommand { get => _lineCommand; set => SetProperty(ref _lineCommand, value, nameof(LineCommand)); }
        public ICommand ArrowCommand { get => _arrowCommand; set => SetProperty(ref _arrowCommand, value, nameof(ArrowCommand)); }
        public ICommand FreehandCommand { get => _freehandCommand; set => SetProperty(ref _freehandCommand, value, nameof(FreehandCommand)); }
        public ICommand CloudCommand { get => _cloudCommand; set => SetProperty(ref _cloudCommand, value, nameof(CloudCommand)); }

        public ICommand RelateRFICommand { get => _relateRfiCommand; set => SetProperty(ref _relateRfiCommand, value, nameof(RelateRFICommand)); }

        public ICommand RelateIssueCommand { get => _relateIssueCommand; set => SetProperty(ref _relateIssueCommand, value, nameof(RelateIssueCommand)); }

        public ICommand RelateSubmittalCommand { get => _relateSubmittalCommand; set => SetProperty(ref _relateSubmittalCommand, value, nameof(RelateSubmittalCommand)); }

        public ICommand ChangeToRectangleCommand { get => _changeToRectangleCommand; set => SetProperty(ref _changeToRectangleCommand, value, nameof(ChangeToRectangleCommand)); }

        public ICommand ChangeToCloudCommand { get => _changeToCloudCommand; set => SetProperty(ref _changeToCloudCommand, value, nameof(ChangeToCloudCommand)); }

        public ICommand ChangeToCircleCommand { get => _changeToCircleCommand; set => SetProperty(ref _changeToCircleCommand, value, nameof(ChangeToCircleCommand)); }

        public ICommand LinkExistingCommand { get => _linkExistingCommand; set => SetProperty(ref _linkExistingCommand, value, nameof(LinkExistingCommand)); }

        public ICommand LinkNewCommand { get => _linkNewCommand; set => SetProperty(ref _linkNewCommand, value, nameof(LinkNewCommand)); }

        public ICommand ConfirmCommand { get => _confirmCommand; set => SetProperty(ref _confirmCommand, value, nameof(ConfirmCommand)); }

        public ICommand CancelCommand { get => _cancelCommand; set => SetProperty(ref _cancelCommand, value, nameof(CancelCommand)); }

        public ICommand UndoCommand { get => _undoCommand; set => SetProperty(ref _undoCommand, value, nameof(UndoCommand)); }

        public ICommand RedoCommand { get => _redoCommand; set => SetProperty(ref _redoCommand, value, nameof(RedoCommand)); }

        #endregion

        #region Lifecycle

        /// <summary>
        /// Stores the injected services without checking them for null. It also creates the one
        /// command this class builds itself, which runs OpenItemDetail. Every other command
        /// property is only stored and announced through its setter.
        /// </summary>
        public RelatedSlideUpViewModel(
            ICustomAnnotationService customAnnotationService,
            IHostedModuleService hostedModuleService,
            INavigationService prismService,
            ISyncManager syncManager,
            IConnectionService connectionService)
        {
            _customAnnotationService = customAnnotationService;
            _hostedModuleService = hostedModuleService;
            _prismService = prismService;
            _syncManager = syncManager;
            _connectionService = connectionService;
            OpenRelatedItemCommand = new Command(async () => await OpenItemDetail());
        }

        /// <summary>
        /// Leaves exactly one of the three shape flags true for Ellipse, Rectangle or Cloud. The
        /// other two are cleared before the chosen one is set, so a listener never sees two flags
        /// true at once. Any other tool type leaves all three flags unchanged.
        /// </summary>
        public void SetSelectedShape(PdfToolType shape)
        {
            switch (shape)
            {
                case PdfToolType.Ellipse:
                    CloudShapeSelected = false;
                    RectangleShapeSelected = false;
                    CircleShapeSelected = true;
                    break;
                case PdfToolType.Rectangle:
                    CloudShapeSelected = false;
                    CircleShapeSelected = false;
                    RectangleShapeSelected = true;
                    break;
                case PdfToolType.Cloud:
                    RectangleShapeSelected = false;
                    CircleShapeSelected = false;
                    CloudShapeSelected = true;
                    break;
            }
        }

        /// <summary>
        /// The panel may slide in every state except CancelConfirm and NewLinkSlideup; None and the
        /// three item slide-ups all return true.
        /// </summary>
        public bool CanSlidePanel()
        {
            var result = true;
            switch (ItemType)
            {
                case Enums.SlideupType.CancelConfirm:
                    result = false;
                    break;

                case Enums.SlideupType.NewLinkSlideup:
                    result = false;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Reloads the item only when the panel shows that entity type. For example, a Submittal
        /// update while an RFI is shown does nothing. The reload passes triggerSync false, so no
        /// new pull starts and CantLoad is cleared. An unmapped type maps to None, so it matches a
        /// panel whose ItemType is None; the reload then only recreates the open command, because
        /// no branch handles None.
        /// </summary>
        public async Task UpdateEntity(WorkItemEntityType entityType)
        {
            if (ItemType == EntityTypeToSlideupType(entityType))
            {
                await UpdateEntity();
            }
        }

        /// <summary>
        /// Exits silently when there is no navigation service. Otherwise it runs the OnOpenDetail
        /// command (if one is set) before navigating. It then asks the hosted module service for
        /// the module that handles the stored item's entity type and lets that module open the
        /// item's detail page.
        /// </summary>
        public async Task OpenItemDetail()
        {
            if (_prismService == null)
                return;

            OnOpenDetail?.Execute(null);

            var moduleItem = _hostedModuleService.GetModuleItemForType(_projectItemIdentifier.ItemEntityType);
            await moduleItem.NavigateToWorkItemDetail(_projectItemIdentifier, _prismService, false);
        }

        #endregion

        #region Public Helpers methods

        /// <summary>
        /// Returns false for any EntityType that EntityTypeToWorkItemEntityType cannot map. Mapped
        /// types go to the WorkItemEntityType overload.
        /// </summary>
        public bool EntityTypeHasSlideUp(EntityType type)
        {
            var workItemEntityType = EntityTypeToWorkItemEntityType(type);
            if (workItemEntityType == null)
                return false;

            return EntityTypeHasSlideUp(workItemEntityType.Value);
        }

        /// <summary>
        /// Only RFIs, submittals and issues have a slide-up; every other work item type returns
        /// false.
        /// </summary>
        public bool EntityTypeHasSlideUp(WorkItemEntityType type)
        {
            switch (type)
            {
                case WorkItemEntityType.Rfi:
                case WorkItemEntityType.Submittal:
                case WorkItemEntityType.Issue:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// A NotFound or Forbidden sync result always sets CantLoad and leaves Offline untouched.
        /// Any other key sets CantLoad only when the view model for the current item type is null.
        /// Offline is set only when CantLoad is true and the connection service reports no
        /// connection. For example, an RFI panel with RelatedRfi null and no connection gets
        /// CantLoad true and Offline true.
        /// </summary>
        public void DisplayErrorIfCantLoad(SyncIdentifier<ProjectItemIdentifier> syncIdentifier)
        {
            switch (syncIdentifier.Key)
            {
                case FailedSyncKey.NotFound:
                case FailedSyncKey.Forbidden:
                    CantLoad = true;
                    break;

                default:
                    // The check reads whichever item view model is assigned right now. A load
                    // assigns its view model through a queued main-thread action, so a result
                    // still in the queue is not yet visible here. Panels of any other type keep
                    // their flags unchanged.
                    switch (ItemType)
                    {
                        case Enums.SlideupType.RfiSlideup:
                            CantLoad = RelatedRfi == null;
                            Offline = CantLoad && !_connectionService.IsConnected;
                            break;
                        case Enums.SlideupType.SubmittalSlideup:
                            CantLoad = RelatedSubmittal == null;
                            Offline = CantLoad && !_connectionService.IsConnected;
                            break;
                        case Enums.SlideupType.IssueSlideup:
                            CantLoad = RelatedIssue == null;
                            Offline = CantLoad && !_connectionService.IsConnected;
                            break;
                    }

                    break;
            }
        }

        #endregion

        #region Sync setup methods

        /// <summary>
        /// A null record is ignored. Otherwise both error flags are cleared, the panel type and
        /// identifier are set, and the matching item is loaded. Unlike the Relationship overload,
        /// this path starts no sync pull and does not recreate OpenRelatedItemCommand.
        /// </summary>
        public async Task SetRelatedItem(RelatedRecord relatedRecord, ProjectIdentifier projectIdentifier)
        {
            if (relatedRecord == null)
                return;

            CantLoad = false;
            Offline = false;

            // The raw type id is cast straight to WorkItemEntityType. An id outside RFI, submittal
            // and issue gives ItemType None and matches no load branch below.
            var entityType = (WorkItemEntityType) relatedRecord.OtherEntityTypeId;
            ItemType = EntityTypeToSlideupType(entityType);
            _projectItemIdentifier = new ProjectItemIdentifier(relatedRecord.OtherEntityId, relatedRecord.OtherEntityClientId, entityType, projectIdentifier);
            switch (entityType)
            {
                case WorkItemEntityType.Rfi:
                    var relatedRfi = await _customAnnotationService.GetRelatedRfiByClientId(_projectItemIdentifier).ConfigureAwait(false);
                    // The service call used ConfigureAwait(false), so execution may continue off
                    // the UI thread. Property changes feed bindings, so they are posted to the
                    // main thread. A null result clears the view model, and DisplayErrorIfCantLoad
                    // later treats that as a load failure.
                    Device.BeginInvokeOnMainThread(
                        () =>
                        {
                            CantLoad = false;

                            if (relatedRfi != null)
                            {
                                RelatedRfi = new RelatedRfiVM(relatedRfi);
                            }
                            else
                            {
                                RelatedRfi = null;
                            }
                        });
                    break;
                case WorkItemEntityType.Submittal:
                    var relatedSubmittal = await _customAnnotationService.GetRelatedSubmittal(_projectItemIdentifier).ConfigureAwait(false);
                    Device.BeginInvokeOnMainThread(
                        () =>
                        {
                            CantLoad = false;

                            if (relatedSubmittal != null)
                            {
                                RelatedSubmittal = new RelatedSubmittalVM(relatedSubmittal);
                            }
                            else
                            {
                                RelatedSubmittal = null;
                            }
                        });
                    break;
                case WorkItemEntityType.Issue:
                    var relatedIssue = await _customAnnotationService.GetRelatedIssue(_projectItemIdentifier).ConfigureAwait(false);
                    Device.BeginInvokeOnMainThread(
                        () =>
                        {
                            CantLoad = false;

                            if (relatedIssue != null)
                            {
                                RelatedIssue = new RelatedIssueVM(relatedIssue);
                            }
                            else
                            {
                                RelatedIssue = null;
                            }
                        });
                    break;
            }
        }

        /// <summary>
        /// A null relationship is ignored. If the related EntityType has no work item mapping, the
        /// method returns after clearing the error flags. In that case ItemType and the stored
        /// identifier keep their previous values. A mapped type updates both, then loads the item
        /// and starts a background pull.
        /// </summary>
        public async Task SetRelatedItem(Relationship relationship, ProjectIdentifier projectIdentifier)
        {
            if (relationship == null)
                return;

            CantLoad = false;
            Offline = false;

            var workItemType = EntityTypeToWorkItemEntityType(relationship.RelatedEntityType);
            if (workItemType == null)
                return;

            ItemType = EntityTypeToSlideupType(workItemType.Value);

            _projectItemIdentifier = new ProjectItemIdentifier(relationship.RelatedEntityId,
                                                               relationship.RelatedEntityClientId,
                                                               workItemType.Value,
                                                               projectIdentifier);

            // Passing true asks the sync manager for a fresh copy of the item. The locally stored
            // version is still shown at once.
            await UpdateEntity(true);
        }

        /// <summary>
        /// Loads the current ItemType's item from the custom annotation service and posts the
        /// view-model assignment to the main thread. With triggerSync, a background pull is started
        /// and CantLoad is left as the caller set it. If the sync manager is null, the pull is
        /// skipped. Without triggerSync, CantLoad is cleared on the main thread. ItemType None
        /// matches no branch, so nothing is loaded.
        /// </summary>
        private async Task UpdateEntity(bool triggerSync = false)
        {
            // A new Command instance is never equal to the old one, so this assignment always
            // raises PropertyChanged for OpenRelatedItemCommand and rebinds it.
            OpenRelatedItemCommand = new Command(async () => await OpenItemDetail());
            switch (ItemType)
            {
                case Enums.SlideupType.RfiSlideup:
                    var relatedRfi = await _customAnnotationService.GetRelatedRfiByClientId(_projectItemIdentifier).ConfigureAwait(false);
                    // Posted to the main thread for the same reason as in SetRelatedItem. The sync
                    // branch below runs without waiting for this assignment.
                    Device.BeginInvokeOnMainThread(
                        () =>
                        {
                            if (relatedRfi != null)
                            {
                                RelatedRfi = new RelatedRfiVM(relatedRfi);
                            }
                            else
                            {
                                RelatedRfi = null;
                            }
                        });

                    if (triggerSync)
                    {
                        // The pull is typed to Rfi and keyed by the stored identifier. The three
                        // flag arguments are passed unchanged to the sync manager.
                        _syncManager?.StartBackgroundPull<Rfi, ProjectItemIdentifier>(_projectItemIdentifier, true, true, false);
                    }
                    else
                    {
                        // Also posted to the main thread, so it is queued after the RelatedRfi
                        // assignment above.
                        Device.BeginInvokeOnMainThread(() => CantLoad = false);
                    }

                    break;
                case Enums.SlideupType.SubmittalSlideup:
                    var relatedSubmittal = await _customAnnotationService.GetRelatedSubmittal(_projectItemIdentifier).ConfigureAwait(false);
                    Device.BeginInvokeOnMainThread(
                        () =>
                        {
                            if (relatedSubmittal != null)
                            {
                                RelatedSubmittal = new RelatedSubmittalVM(relatedSubmittal);
                            }
                            else
                            {
                                RelatedSubmittal = null;
                            }
                        });

                    if (triggerSync)
                    {
                        // The same as the RFI branch, typed to Submittal.
                        _syncManager?.StartBackgroundPull<Submittal, ProjectItemIdentifier>(_projectItemIdentifier, true, true, false);
                    }
                    else
                    {
                        Device.BeginInvokeOnMainThread(() => CantLoad = false);
                    }

                    break;
                case Enums.SlideupType.IssueSlideup:
                    var relatedIssue = await _customAnnotationService.GetRelatedIssue(_projectItemIdentifier).ConfigureAwait(false);
                    Device.BeginInvokeOnMainThread(
                        () =>
                        {
                            if (relatedIssue != null)
                            {
                                RelatedIssue = new RelatedIssueVM(relatedIssue);
                            }
                            else
                            {
                                RelatedIssue = null;
                            }
                        });

                    if (triggerSync)
                    {
                        // The same as the RFI branch, typed to Issue.
                        _syncManager?.StartBackgroundPull<Issue, ProjectItemIdentifier>(_projectItemIdentifier, true, true, false);
                    }
                    else
                    {
                        Device.BeginInvokeOnMainThread(() => CantLoad = false);
                    }

                    break;
            }
        }

        #endregion

        #region Type Conversions

        /// <summary>
        /// Maps the three supported work item types to their slide-up types. Any other value maps
        /// to None, which SetRelatedItem and UpdateEntity then treat as having nothing to load.
        /// </summary>
        public Enums.SlideupType EntityTypeToSlideupType(WorkItemEntityType entityType)
        {
            switch (entityType)
            {
                case WorkItemEntityType.Rfi:
                    return Enums.SlideupType.RfiSlideup;
                case WorkItemEntityType.Submittal:
                    return Enums.SlideupType.SubmittalSlideup;
                case WorkItemEntityType.Issue:
                    return Enums.SlideupType.IssueSlideup;
                default:
                    return Enums.SlideupType.None;
            }
        }

        /// <summary>
        /// Returns null for any EntityType other than RFI, Submittal or Issue. Callers use that
        /// null to reject unsupported relationships.
        /// </summary>
        public WorkItemEntityType? EntityTypeToWorkItemEntityType(EntityType entityType)
        {
            switch (entityType)
            {
                case EntityType.RFI:
                    return WorkItemEntityType.Rfi;
                case EntityType.Submittal:
                    return WorkItemEntityType.Submittal;
                case EntityType.Issue:
                    return WorkItemEntityType.Issue;
                default:
                    return null;
            }
        }

        #endregion

        /// <summary>
        /// Uses the type's default equality comparer. An equal value leaves the field unchanged and
        /// raises no event, so repeated assignments of the same bool or view model cost nothing.
        /// Reference types such as commands are compared by whatever Equals they define.
        /// </summary>
        private void SetProperty<T>(ref T field, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            field = value;
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// An exception thrown by a handler is caught and written to the console, so a failing
        /// subscriber cannot throw out of a property setter. Handlers after the throwing one in the
        /// invocation list are not called for that change.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            try
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
            catch (Exception ex)
            {
                Console.WriteLine($"[RaisePropertyChanged]: Exception: {ex.Message}");
            }
        }
    }
}
