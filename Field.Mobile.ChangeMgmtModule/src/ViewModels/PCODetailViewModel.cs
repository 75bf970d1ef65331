/*
 * Backs the detail page of one PCO: it loads the record through PCOService, builds child view
 * models for attachments, comments and history, and keeps them current as sync and post events
 * arrive. Initialize must run first, because it reads _identifier and ProjectIdentifier from the
 * navigation parameters, and every load method and event filter depends on them. Several flags
 * (IsManagedByTeam, CreateEnabled, CanEdit, CanDelete, IsStandalone) combine into derived
 * properties that control what the user may change. Event handlers ignore events for other PCOs,
 * reload the changed piece from PCOService, apply it on the main thread and then refresh history.
 */
using Common.Events;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using Field.Mobile.ChangeMgmtModule.ViewModels.Controls;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Style;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Models;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Prism.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Xamarin.Forms;
using XF.Material.Forms.UI.Dialogs;
using Field.Strings;

namespace Field.Mobile.ChangeMgmtModule.ViewModels
{
    public class PCODetailViewModel : DetailPageBaseViewModel<IChangeMgmtNavigationService>
    {
        /// <summary>
        /// Backing field for the injected service. The setter skips the PropertyChanged
        /// notification when the same instance is assigned again, and the other injected properties
        /// below follow the same pattern.
        /// </summary>
        private IPCOService _pcoService;
        [Dependency]
        public IPCOService PCOService
        {
            get => _pcoService;
            set
            {
                if (Equals(_pcoService, value)) return;
                _pcoService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IPCOViewRepository PCOViewRepository;

        private IFeatureService _featureService;
        [Dependency]
        public IFeatureService FeatureService
        {
            get => _featureService;
            set
            {
                if (Equals(_featureService, value)) return;
                _featureService = value;
                RaisePropertyChanged();
            }
        }

        private Field.Mobile.Common.Services.Interfaces.IAttachmentService _attachmentService;
        [Dependency]
        public Field.Mobile.Common.Services.Interfaces.IAttachmentService AttachmentService
        {
            get => _attachmentService;
            set
            {
                if (Equals(_attachmentService, value)) return;
                _attachmentService = value;
                RaisePropertyChanged();
            }
        }

        private IConnectionService _teamConnectionService;
        [Dependency]
        public IConnectionService TeamConnectionService
        {
            get => _teamConnectionService;
            set
            {
                if (Equals(_teamConnectionService, value)) return;
                _teamConnectionService = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Read only by TransferToERP, which uses it to check the PCO before sending it.
        /// </summary>
        [Dependency]
        public IPCOErpValidationService PCOErpValidationService;

        /// <summary>
        /// Holds the loaded PCO and is replaced as a whole by UpdateCoreDataAsync. It stays null
        /// until the first load finishes, so most handlers check it before use.
        /// </summary>
        private PCOViewModel _PCOViewModel;
        public PCOViewModel PCOViewModel
        {
            get => _PCOViewModel;
            set
            {
                if (Equals(_PCOViewModel, value)) return;
                _PCOViewModel = value;
                RaisePropertyChanged();
            }
        }

        private bool _isManagedByTeam = false;
        public bool IsManagedByTeam
        {
            get => _isManagedByTeam;
            set
            {
                if (_isManagedByTeam == value) return;

                _isManagedByTeam = value;
                // CanTransferToErp, CanModify and RightButtonTintColor have no setters and are
                // computed from this flag. Without these notifications their bindings would keep
                // stale values.
                RaisePropertyChanged(nameof(CanTransferToErp));
                RaisePropertyChanged(nameof(CanModify));
                RaisePropertyChanged(nameof(RightButtonTintColor));
                RaisePropertyChanged(nameof(IsManagedByTeam));
            }
        }
        /// <summary>
        /// Both conditions must hold. For example, a team-managed PCO on a standalone project gives
        /// false.
        /// </summary>
        public bool CanTransferToErp => IsManagedByTeam && !IsStandalone;
        private bool _canEdit = false;
        public bool CanEdit
        {
            get => _canEdit;
            set
            {
                if (_canEdit == value) return;

                _canEdit = value;
                RaisePropertyChanged();
            }
        }

        private bool _standalone = false;
        public bool IsStandalone
        {
            get => _standalone;
            set
            {
                if (_standalone == value) return;

                _standalone = value;
                // CanTransferToErp also depends on this flag, so it is notified along with the
                // property itself.
                RaisePropertyChanged(nameof(CanTransferToErp));
                RaisePropertyChanged();
            }
        }

        private bool _canDelete = false;
        public bool CanDelete
        {
            get => _canDelete;
            set
            {
                if (_canDelete == value) return;

                _canDelete = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Requires team management and the enterprise feature flag "PCOCreateEnabled", which
        /// Initialize reads into CreateEnabled.
        /// </summary>
        public bool CanModify => IsManagedByTeam && CreateEnabled;

        /// <summary>
        /// The right-hand toolbar button is drawn white for a team-managed PCO and inactive gray
        /// otherwise.
        /// </summary>
        public Xamarin.Forms.Color RightButtonTintColor => (IsManagedByTeam ? Colors.BritetecWhite : Colors.BritetecGrayInactive);

        private string transferToERPText;
        /// <summary>
        /// Formatted once in Initialize with the enterprise ERP name inserted into the localized
        /// template.
        /// </summary>
        public string TransferToERPText
        {
            get => transferToERPText;
            set
            {
                if (string.Equals(transferToERPText, value, StringComparison.Ordinal)) return;
                transferToERPText = value;
                RaisePropertyChanged();
            }
        }

        private AttachmentListViewModel _AttachmentListViewModel;
        /// <summary>
        /// ShouldDisplayAttachments is derived from this list view model, so replacing the list
        /// also raises a notification for it.
        /// </summary>
        public AttachmentListViewModel AttachmentListViewModel { get => _AttachmentListViewModel; set { if (Equals(_AttachmentListViewModel, value)) return; _AttachmentListViewModel = value; RaisePropertyChanged(nameof(ShouldDisplayAttachments)); RaisePropertyChanged(); } }


        /// <summary>
        /// Returns false until Initialize creates the attachment list.
        /// </summary>
        public bool ShouldDisplayAttachments => AttachmentListViewModel != null && AttachmentListViewModel.ShouldDisplayAttachments;

        private PCOCommentsViewModel _PCOCommentsViewModel;
        public PCOCommentsViewModel PCOCommentsViewModel { get => _PCOCommentsViewModel; set { SetProperty(ref _PCOCommentsViewModel, value); } }

        private PCOHistoryViewModel _PCOHistoryViewModel;
        public PCOHistoryViewModel PCOHistoryViewModel { get => _PCOHistoryViewModel; set { SetProperty(ref _PCOHistoryViewModel, value); } }

        private bool _CreateEnabled;
        /// <summary>
        /// Holds the value of the "PCOCreateEnabled" feature flag. It is private but still raises
        /// notifications, because CanModify is computed from it.
        /// </summary>
        private bool CreateEnabled { get => _CreateEnabled; set { if (_CreateEnabled == value) return; _CreateEnabled = value; RaisePropertyChanged(nameof(CanModify)); RaisePropertyChanged(); } }
        /// <summary>
        /// Set in Initialize from the navigation parameters. Its ItemClientId is compared against
        /// every incoming event and passed to each service call.
        /// </summary>
        private ProjectItemIdentifier _identifier;
        private CancellationTokenSource _cts;
        /// <summary>
        /// Created lazily on first access, so one token source is shared by the service calls in
        /// this class that pass Cts.Token.
        /// </summary>
        private CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());

        private ICommand _addLineItemCommand;
        public ICommand AddLineItemCommand { get => _addLineItemCommand; set { if (Equals(_addLineItemCommand, value)) return; _addLineItemCommand = value; RaisePropertyChanged(); } }
        private ICommand _editCommand;
        public ICommand EditCommand { get => _editCommand; set { if (Equals(_editCommand, value)) return; _editCommand = value; RaisePropertyChanged(); } }
        private ICommand _deleteCommand;
        public ICommand DeleteCommand { get => _deleteCommand; set { if (Equals(_deleteCommand, value)) return; _deleteCommand = value; RaisePropertyChanged(); } }
        private ICommand _transferToERPCommand;
        public ICommand TransferToERPCommand { get => _transferToERPCommand; set { if (Equals(_transferToERPCommand, value)) return; _transferToERPCommand = value; RaisePropertyChanged(); } }

        public PCODetailViewModel(
            INavigationService navigationService,
            IChangeMgmtNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger, WorkItemEntityType.PCO)
        {
            // Each command runs one of the private async actions below. AddLineItemCommand is also
            // attached to the PCO view model in UpdateCoreDataAsync.
            AddLineItemCommand = new DelegateCommand(async () => await AddLineItem());
            EditCommand = new DelegateCommand(async () => await EditPCO());
            DeleteCommand = new DelegateCommand(async () => await DeletePCO());
            TransferToERPCommand = new DelegateCommand(async () => await TransferToERP());
        }

        /// <summary>
        /// Loads the page in a fixed order: identifiers, permission flags, core data, related
        /// records, attachments, comments, history, and finally a background pull.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // Both identifiers must be read before any load, because every update method and event
            // filter depends on them.
            _identifier = parameters.GetProjectItemIdentifierFromParams(WorkItemEntityType.PCO);
            ProjectIdentifier = parameters.GetProjectIdentifierFromParams();

            // The attachment list is created before the loads, so that UpdateAttachmentsAsync
            // always has a target once PCOViewModel exists.
            AttachmentListViewModel = new AttachmentListViewModel(AttachmentService, StateRestoreService, SyncManager, PageDialogService, RuntimePlatformService, TeamNavigationService, EventAggregator);
            TransferToERPText = string.Format(ChangeMgmtLocalization.TransferToERP, AppSettingService.EnterpriseERPName);

            // ConfigureAwait(false) lets the continuation run off the UI thread, which is why the
            // flag assignments that follow are marshalled to the main thread.
            bool standalone = await PCOService.IsStandalone(ProjectIdentifier.ProjectId).ConfigureAwait(false);
            bool createEnabled = await FeatureService.IsFeatureEnabled(_identifier.EnterpriseId, "PCOCreateEnabled");
            // Sets the bound flags on the main thread. CanEdit and CanDelete simply follow the
            // feature flag at this point.
            await Device.InvokeOnMainThreadAsync(() =>
            {
                IsStandalone = standalone;
                CreateEnabled = createEnabled;
                CanEdit = CreateEnabled;
                CanDelete = CreateEnabled;
                RaisePropertyChanged(nameof(CanTransferToErp));
            });
            CanEdit = CreateEnabled;
            CanDelete = CreateEnabled;


            // Core data must load first. UpdateAttachmentsAsync does nothing while PCOViewModel is
            // null, and the attachment and comment permissions read IsManagedByTeam, which
            // UpdateCoreDataAsync sets.
            await UpdateCoreDataAsync().ConfigureAwait(false);
            await UpdateRelatedRecordsAsync().ConfigureAwait(false);
            await UpdateAttachmentsAsync().ConfigureAwait(false);

            // The comments view model is created only now, so the UpdateCommentsAsync call inside
            // UpdateCoreDataAsync did nothing on first load; it is therefore called explicitly
            // here.
            PCOCommentsViewModel = new PCOCommentsViewModel(PCOService, AppSettingService, ProjectService, TeamNavigationService, PageDialogService, ProjectIdentifier, _identifier.ItemClientId);
            await UpdateCommentsAsync();

            // History works the same way: UpdateHistoryAsync is a no-op until this view model
            // exists.
            PCOHistoryViewModel = new PCOHistoryViewModel(PCOService, _identifier.ItemClientId);
            await UpdateHistoryAsync();

            // The pull runs in the background, so the page shows local data at once. Pulled changes
            // arrive later through the sync events subscribed below.
            SyncManager.StartBackgroundPull<PCOView, ProjectItemIdentifier>(_identifier, userRequestedRefresh: false);
        }

        /// <summary>
        /// Runs when the user returns from the comment editor, which passes the rich text back. A
        /// non-blank "EditObjectId" means an existing comment was edited; without one, a new
        /// comment is added.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.TryGetParameter("CommentRichTextString", out RichText commentRichText))
            {
                if (parameters.TryGetParameter("EditObjectId", out string commentId) && !string.IsNullOrWhiteSpace(commentId))
                {
                    await PCOCommentsViewModel?.EditComment(commentId, commentRichText);
                }
                else
                {
                    await PCOCommentsViewModel?.AddComment(commentRichText);
                }
            }
        }

        /// <summary>
        /// Builds a fresh PCO view model from the service off the UI thread and swaps it in on the
        /// main thread. It then recomputes the permission flags and refreshes attachments and
        /// comments, whose permissions depend on IsManagedByTeam.
        /// </summary>
        public async Task UpdateCoreDataAsync()
        {
            UpdateCurrentItemIdentifier(_identifier);
            var vm = await PCOService
                                    .BuildPCOViewModel(_identifier, TeamNavigationService, Cts.Token)
                                    .ConfigureAwait(false);
            await Device.InvokeOnMainThreadAsync(() =>
            {
                PCOViewModel = vm;
                // A null result still replaces the page's PCO with null. In that case the
                // permission flags keep their previous values.
                if (vm != null)
                {
                    // Routes the PCO view's add-item action to this page's command, which opens
                    // the line-item editor.
                    vm.AddItemCommand = AddLineItemCommand;
                    IsManagedByTeam = PCOService.IsManagedByTeam(vm.Source);
                    // Removing related records depends only on the feature flag, not on team
                    // management.
                    CanRemoveRelatedRecord = CreateEnabled;
                    RaisePropertyChanged(nameof(CanTransferToErp));
                }
            });

            await UpdateAttachmentsAsync();
            await UpdateCommentsAsync();
        }

        /// <summary>
        /// Creates related records only when the loaded PCO allows creation. The related list is
        /// reloaded before FinishAddRelatedRecordEvent is published. When creation is not allowed,
        /// nothing is created or published.
        /// </summary>
        protected override async Task AddRelatedRecords(List<RelatedRecord> records)
        {
            if (PCOViewModel != null && PCOViewModel.CanCreate)
            {
                await RelatedRecordService
                    .CreateRelatedRecords(_identifier, records, Cts.Token).ConfigureAwait(false);
                await UpdateRelatedRecordsAsync();
                EventAggregator.GetEvent<FinishAddRelatedRecordEvent>().Publish();
            }
        }

        /// <summary>
        /// Called for both added and deleted related records; history is refreshed because those
        /// changes appear there.
        /// </summary>
        public async Task OnRelatedRecordAddDeleteEvent()
        {
            await UpdateRelatedRecordsAsync();
            await RefreshHistoryAsync();
        }

        /// <summary>
        /// Called for both posted and deleted attachments; attachment and history lists are
        /// reloaded in that order.
        /// </summary>
        public async Task OnAttachmentAddDeleteEvent()
        {
            await UpdateAttachmentsAsync();
            await RefreshHistoryAsync();
        }

        /// <summary>
        /// Add and delete rights both require team management and CanEdit. For example, a
        /// team-managed PCO with CanEdit false shows a read-only list. This call uses
        /// CancellationToken.None rather than Cts.
        /// </summary>
        public async Task UpdateAttachmentsAsync()
        {
            if (PCOViewModel != null)
            {
                var attachmentArgs = new AttachmentListArgs()
                {
                    EntityIdentifier = _identifier,
                    EntityType = AttachmentEntityType.PCO,
                    HasAddPermission = IsManagedByTeam && CanEdit,
                    HasDeletePermission = IsManagedByTeam && CanEdit
                };
                await AttachmentListViewModel.InitializeForView(attachmentArgs, CancellationToken.None);
            }
        }

        /// <summary>
        /// Each comment permission is ANDed with IsManagedByTeam. For example, with CreateEnabled
        /// true on an ERP-managed PCO, all three values passed are false.
        /// </summary>
        public async Task UpdateCommentsAsync()
        {
            if (PCOCommentsViewModel != null)
            {
                bool createEnabled = CreateEnabled && IsManagedByTeam;
                bool canEdit = CanEdit && IsManagedByTeam;
                bool canDelete = CanDelete && IsManagedByTeam;
                await PCOCommentsViewModel.Initialize(createEnabled, canEdit, canDelete, Cts.Token);
            }
        }

        /// <summary>
        /// Pulls history from the server into local storage before reloading the view. Reloading
        /// alone would show the stale local history. Offline (and in demo mode) there is no server
        /// to ask, so only the local history is reloaded.
        /// </summary>
        private async Task RefreshHistoryAsync()
        {
            if (TeamConnectionService.CheckConnection(CancellationToken.None))
            {
                await PCOService
                .PullHistory(ProjectIdentifier, _identifier.ItemClientId, Cts.Token).ConfigureAwait(false);
            }
            await UpdateHistoryAsync();
        }

        /// <summary>
        /// Does nothing until Initialize has created the history view model.
        /// </summary>
        private async Task UpdateHistoryAsync()
        {
            if (PCOHistoryViewModel != null)
            {
                await PCOHistoryViewModel.Initialize(Cts.Token);
            }
        }

        /// <summary>
        /// Wires sync, post, update, delete, related-record and attachment events to the handlers
        /// below, after the base class adds its own subscriptions.
        /// </summary>
        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);

            subscriber.Subscribe<ChangeSyncSuccessfulEvent, ChangeSyncKey>(async (ChangeSyncKey syncKey) => await OnPCOUpdatedEvent(syncKey));
            subscriber.Subscribe<PostProjectItemEvent, ProjectItemPostStateChanged>(async (ProjectItemPostStateChanged p) => await OnItemPostStateChanged(p));
            subscriber.Subscribe<PCOItemSyncSuccessfulEvent, ProjectItemIdentifier>(async p => await OnItemSyncEvent(p));
            subscriber.Subscribe<PCODeleteEvent, ChangePostStateChanged>(async (ChangePostStateChanged x) => await OnDeletedEvent(x));
            subscriber.Subscribe<PCOPostEvent, ChangePostStateChanged>(async (ChangePostStateChanged x) => await OnPostEvent(x));
            subscriber.Subscribe<PCOUpdateEvent, ChangePostStateChanged>(async (ChangePostStateChanged x) => await OnUpdateEvent(x));
            subscriber.Subscribe<PostAddRelatedRecordEvent>(async () => await OnRelatedRecordAddDeleteEvent());
            subscriber.Subscribe<DeleteRelatedRecordEvent>(async () => await OnRelatedRecordAddDeleteEvent());
            subscriber.Subscribe<PostAttachmentEvent>(async () => await OnAttachmentAddDeleteEvent());
            subscriber.Subscribe<DeleteAttachmentEvent>(async () => await OnAttachmentAddDeleteEvent());
        }

        /// <summary>
        /// Handles edits to the PCO or its children, but only for this PCO and once it is loaded.
        /// Each branch reloads the changed record from PCOService and updates the matching view
        /// model in place. Totals are then refreshed, since any child change can alter them.
        /// </summary>
        private async Task OnUpdateEvent(ChangePostStateChanged stateChanged)
        {
            if (stateChanged.PCOId == _identifier.ItemClientId && PCOViewModel != null)
            {
                // The item is null when the event carries no ItemId or when no line item on the
                // page has that client id. The child branches then skip their work.
                var item = stateChanged.ItemId.HasValue ? PCOViewModel.Items.FirstOrDefault(x => x.ClientId == stateChanged.ItemId) : null;

                switch (stateChanged.EventType)
                {
                    case ChangeEventType.PCO:
                        var pco = await PCOService.GetPCOById(stateChanged.PCOId)
                            .ConfigureAwait(false);
                        if (pco != null)
                        {
                            // A change to the PCO itself updates the existing view model rather
                            // than rebuilding the page.
                            await PCOViewModel.Update(pco).ConfigureAwait(false);
                        }
                        break;
                    case ChangeEventType.Item:
                        if (stateChanged.ItemId.HasValue && item != null)
                        {
                            var itemUpdate = await PCOService
                                .GetPCOItem(stateChanged.ItemId.Value).ConfigureAwait(false);
                            await item.Update(itemUpdate).ConfigureAwait(false);
                            // A line-item change affects only the PCO totals, because the item
                            // itself has just been updated.
                            await UpdatePCOTotals(stateChanged)
                                .ConfigureAwait(false);
                        }
                        break;
                    case ChangeEventType.Cost:
                        if (stateChanged.Id.HasValue && stateChanged.ItemId.HasValue &&
                            item != null)
                        {
                            var costUpdate = await PCOService
                                .GetCostById(stateChanged.Id.Value).ConfigureAwait(false);
                            await item.UpdateCost(costUpdate).ConfigureAwait(false);
                            // A cost change alters both the parent item's figures and the PCO
                            // totals, so both are reloaded. The add-on and markup branches do the
                            // same.
                            await UpdatePCOTotalAndPCOItem(stateChanged)
                                .ConfigureAwait(false);
                        }
                        break;
                    case ChangeEventType.AddOn:
                        if (stateChanged.Id.HasValue && stateChanged.ItemId.HasValue &&
                            item != null)
                        {
                            var addOnUpdate = await PCOService
                                .GetAddOnById(stateChanged.Id.Value).ConfigureAwait(false);
                            await item.UpdateAddOn(addOnUpdate).ConfigureAwait(false);
                            await UpdatePCOTotalAndPCOItem(stateChanged)
                                .ConfigureAwait(false);
                        }
                        break;
                    case ChangeEventType.Markup:
                        if (stateChanged.Id.HasValue && stateChanged.ItemId.HasValue &&
                            item != null)
                        {
                            var markupUpdate = await PCOService
                                .GetMarkupById(stateChanged.Id.Value).ConfigureAwait(false);
                            await item.UpdateMarkup(markupUpdate).ConfigureAwait(false);
                            await UpdatePCOTotalAndPCOItem(stateChanged)
                                .ConfigureAwait(false);
                        }
                        break;
                    // Unknown event types return here, so no history pull is made for them.
                    default:
                        return;
                }
                // Every handled change is followed by a history pull, so the new entry appears.
                await RefreshHistoryAsync();
            }
        }

        /// <summary>
        /// Handles newly posted records for this PCO, and every case needs ItemId. A line item is
        /// added when missing or has its data replaced. A cost, add-on or markup is added only when
        /// its parent has no child with a matching Id or ClientId. A comment post reloads the
        /// comment list.
        /// </summary>
        private async Task OnPostEvent(ChangePostStateChanged stateChanged)
        {
            if (stateChanged.PCOId == _identifier.ItemClientId && stateChanged.ItemId.HasValue &&
                PCOViewModel != null)
            {
                switch (stateChanged.EventType)
                {
                    case ChangeEventType.Item:
                        var item = await PCOService
                            .GetPCOItem(stateChanged.ItemId.Value)
                            .ConfigureAwait(false);
                        // When the service returns no item, the page is left unchanged, but
                        // history is still refreshed at the end.
                        if (item != null)
                        {
                            await Device.InvokeOnMainThreadAsync(() =>
                            {
                                var existingItem = PCOViewModel.Items.FirstOrDefault(x =>
                                    x.ClientId == stateChanged.ItemId.Value);
                                // Looking up the item first means a repeated post event replaces
                                // the item's data instead of adding a duplicate row.
                                if (existingItem == null)
                                {
                                    // The new row takes the current CanCreate and IsStandalone
                                    // values at the moment it is created.
                                    var newItem = new PCOItemViewModel(item, PCOViewModel.CanCreate, IsStandalone, TeamNavigationService, PCOService, PageDialogService);
                                    newItem.ProjectIdentifier = _identifier.ProjectIdentifier;
                                    PCOViewModel.Items.Add(newItem);
                                }
                                else
                                {
                                    existingItem.PCOItem = item;
                                }
                            });
                            await UpdatePCOTotals(stateChanged)
                                .ConfigureAwait(false);
                        }

                        break;
                    case ChangeEventType.Cost:
                        // When the parent line item is not on the page, the cost is ignored.
                        var costParent = PCOViewModel.Items
                            .FirstOrDefault(x => x.ClientId == stateChanged.ItemId.Value);

                        // Id is compared with both the server Id and the ClientId, because a cost
                        // created on this device may still carry only its client id. Add-ons below
                        // are checked the same way.
                        if (costParent != null && costParent.CostItems.Any(x =>
                                x.Id == stateChanged.Id ||
                                x.ClientId == stateChanged.Id) == false)
                        {
                            var cost = await PCOService
                                .GetCostById(stateChanged.Id.Value).ConfigureAwait(false);
                            if (cost != null)
                            {
                                var newCost = new PCOCostViewModel(cost, PCOViewModel.CanCreate, _identifier.ProjectIdentifier, TeamNavigationService, PCOService, PageDialogService);
                                await Device.InvokeOnMainThreadAsync(() =>
                                {
                                    costParent.CostItems.Add(newCost);
                                    // After the new cost is added, the parent's
                                    // ForceUpdateCostSizeCommand is run if it has one. The add-on
                                    // and markup branches call their own size commands the same
                                    // way.
                                    costParent.ForceUpdateCostSizeCommand?.Execute(null);
                                });
                                await UpdatePCOTotalAndPCOItem(stateChanged)
                                    .ConfigureAwait(false);
                            }
                        }


                        break;
                    case ChangeEventType.AddOn:
                        var addOnParent = PCOViewModel.Items
                            .FirstOrDefault(x => x.ClientId == stateChanged.ItemId.Value);

                        if (addOnParent != null && addOnParent.AddOnItems.Any(x =>
                                x.Id == stateChanged.Id ||
                                x.ClientId == stateChanged.Id) == false)
                        {
                            var addOn = await PCOService
                                .GetAddOnById(stateChanged.Id.Value).ConfigureAwait(false);
                            if (addOn != null)
                            {
                                var newAddOn = new PCOAddOnViewModel(addOn, PCOViewModel.CanCreate, _identifier.ProjectIdentifier, TeamNavigationService, PCOService, PageDialogService);
                                await Device.InvokeOnMainThreadAsync(() =>
                                {
                                    addOnParent.AddOnItems.Add(newAddOn);
                                    addOnParent.ForceUpdateAddOnSizeCommand?.Execute(null);
                                });
                                await UpdatePCOTotalAndPCOItem(stateChanged)
                                    .ConfigureAwait(false);
                            }
                        }
                        else if (addOnParent != null)
                        {
                            // A sent add-on already on the page still changes the totals.
                            await UpdatePCOTotalAndPCOItem(stateChanged).ConfigureAwait(false);
                        }

                        break;
                    case ChangeEventType.Markup:
                        // Markups are matched the same way as costs, by server Id or ClientId.
                        var markupParent = PCOViewModel.Items
                            .FirstOrDefault(x => x.ClientId == stateChanged.ItemId.Value);
                        if (markupParent != null && markupParent.MarkupItems.Any(x =>
                                x.Id == stateChanged.Id ||
                                x.ClientId == stateChanged.Id) == false)
                        {
                            var markup = await PCOService
                                .GetMarkupById(stateChanged.Id.Value).ConfigureAwait(false);
                            if (markup != null)
                            {
                                var newMarkup = new PCOMarkupViewModel(markup, PCOViewModel.CanCreate, _identifier.ProjectIdentifier, TeamNavigationService);
                                await Device.InvokeOnMainThreadAsync(() =>
                                {
                                    markupParent.MarkupItems.Add(newMarkup);
                                    markupParent.ForceUpdateMarkupSizeCommand?.Execute(null);
                                });
                                await UpdatePCOTotalAndPCOItem(stateChanged)
                                    .ConfigureAwait(false);
                            }
                        }

                        break;

                    // A comment post still needs ItemId because of the guard above. It simply
                    // reloads the whole comment list.
                    case ChangeEventType.Comment:
                        await UpdateCommentsAsync();
                        break;
                    default:
                        return;
                }
                await RefreshHistoryAsync();
            }
        }

        /// <summary>
        /// Handles deletions for this PCO. A removed line item changes only the totals; a removed
        /// add-on or cost also reloads its parent item. A deleted comment is removed from the
        /// comment list. Any other event type returns without a history refresh.
        /// </summary>
        private async Task OnDeletedEvent(ChangePostStateChanged stateChanged)
        {
            if (stateChanged.PCOId == _identifier.ItemClientId && PCOViewModel != null)
            {
                switch (stateChanged.EventType)
                {
                    case ChangeEventType.Item:
                        await PCOItemRemoved(stateChanged).ConfigureAwait(false);
                        await UpdatePCOTotals(stateChanged).ConfigureAwait(false);
                        break;
                    case ChangeEventType.AddOn:
                        await PCOAddOnRemoved(stateChanged).ConfigureAwait(false);
                        await UpdatePCOTotalAndPCOItem(stateChanged).ConfigureAwait(false);
                        break;
                    case ChangeEventType.Cost:
                        await PCOCostRemoved(stateChanged).ConfigureAwait(false);
                        await UpdatePCOTotalAndPCOItem(stateChanged).ConfigureAwait(false);
                        break;
                    case ChangeEventType.Comment:
                        // For comment deletions, the comment's id arrives in ItemId.
                        await PCOCommentsViewModel?.DeleteComment(stateChanged.ItemId.Value);
                        break;
                    default:
                        return;
                }
                await RefreshHistoryAsync();
            }
        }

        /// <summary>
        /// Reloads the PCO totals by PCO id and applies them in place. It is skipped while there is
        /// no PCO or no totals object.
        /// </summary>
        private async Task UpdatePCOTotals(ChangePostStateChanged stateChanged)
        {
            if (PCOViewModel?.Totals != null)
            {
                var dbTotal = await PCOService.GetTotalByPCOId(stateChanged.PCOId).ConfigureAwait(false);
                await PCOViewModel.Totals.Update(dbTotal).ConfigureAwait(false);
            }
        }
        /// <summary>
        /// Reloads the totals first and then the parent line item. It expects ItemId to have a
        /// value. If the item is no longer on the page, only the totals change.
        /// </summary>
        private async Task UpdatePCOTotalAndPCOItem(ChangePostStateChanged stateChanged)
        {
            await UpdatePCOTotals(stateChanged).ConfigureAwait(false);
            var dbItem = await PCOService.GetPCOItem(stateChanged.ItemId.Value).ConfigureAwait(false);
            var itemToUpdate =
                PCOViewModel.Items.FirstOrDefault(x =>
                    x.ClientId == stateChanged.ItemId);
            if (itemToUpdate != null)
            {
                await itemToUpdate.Update(dbItem).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// A cost is removed only when both the parent item id and the cost id are present and the
        /// parent is on the page. The parent item performs the removal by id.
        /// </summary>
        private async Task PCOCostRemoved(ChangePostStateChanged stateChanged)
        {
            if (PCOViewModel?.Items != null && stateChanged.ItemId.HasValue &&
                stateChanged.Id.HasValue)
            {
                var item = PCOViewModel.Items.FirstOrDefault(x =>
                    x.ClientId == stateChanged.ItemId);
                if (item != null)
                {
                    await item.CostRemoved(stateChanged.Id.Value).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Add-ons follow the same rules as costs, with the parent item removing the add-on by id.
        /// </summary>
        private async Task PCOAddOnRemoved(ChangePostStateChanged stateChanged)
        {
            if (PCOViewModel?.Items != null && stateChanged.ItemId.HasValue &&
                stateChanged.Id.HasValue)
            {
                var item = PCOViewModel.Items.FirstOrDefault(x =>
                    x.ClientId == stateChanged.ItemId);
                if (item != null)
                {
                    await item.AddOnRemoved(stateChanged.Id.Value).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Removes the line item on the main thread, like the other additions to Items in this
        /// class. An id that matches no item changes nothing.
        /// </summary>
        private async Task PCOItemRemoved(ChangePostStateChanged stateChanged)
        {
            if (PCOViewModel?.Items != null)
            {
                await Device.InvokeOnMainThreadAsync(() =>
                {
                    var item = PCOViewModel.Items.FirstOrDefault(x =>
                        x.ClientId == stateChanged.ItemId);
                    if (item != null)
                    {
                        PCOViewModel.Items.Remove(item);
                    }
                });
            }
        }

        /// <summary>
        /// A post-state change of this PCO itself, matched by entity type and client id, reloads
        /// all core data.
        /// </summary>
        private async Task OnItemPostStateChanged(ProjectItemPostStateChanged arg)
        {
            if (arg.ProjectItemIdentifier.ItemEntityType == WorkItemEntityType.PCO && arg.ProjectItemIdentifier.ItemClientId == _identifier.ItemClientId)
            {
                await UpdateCoreDataAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Responds to a sync of any PCO record whose client id matches one of this PCO's line
        /// items. It returns at once while nothing is loaded.
        /// </summary>
        private async Task OnItemSyncEvent(ProjectItemIdentifier projectItemIdentifier)
        {
            if (PCOViewModel == null)
            {
                return;
            }

            if (projectItemIdentifier.ItemEntityType == WorkItemEntityType.PCO && PCOViewModel.Items.Any(item => projectItemIdentifier.ItemClientId == item.ClientId))
            {
                await UpdateCoreDataAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Opens the related-record picker with the ids that are already related, so the picker can
        /// filter them out. A null entity type opens nothing.
        /// </summary>
        protected override async Task OpenRelatedRecordSelection(WorkItemEntityType? entityType)
        {
            if (!entityType.HasValue)
            {
                return;
            }

            if (entityType == WorkItemEntityType.Drawing)
            {
                // Drawings are filtered only by the drawings already related to this PCO.
                var currentRelatedDrawings = RelatedRecords
                    .Where(x => x.RelatedRecord.OtherEntityTypeId == (int)WorkItemEntityType.Drawing)
                    .ToList();

                await TeamNavigationService.PushRelatedRecordSelection(
                    ProjectIdentifier,
                    entityType.Value,
                    isSingleSelect: false,
                    filteredAlreadyRelatedItemIds: currentRelatedDrawings?.Select(x => x.RelatedRecord.OtherEntityId).ToList() ?? new List<string>());
            }
            else
            {
                var currentRelated = RelatedRecords
                .Where(x => x.RelatedRecord.OtherEntityTypeId == (int)entityType.Value)
                .Select(x => x.RelatedRecord.OtherEntityId)
                .ToList();

                // For other types, when the chosen type matches the current item's own type, the
                // current item's id is added too, so a record cannot be related to itself.
                if (entityType == _currentItem.ItemEntityType)
                {
                    currentRelated.Add(_currentItem.ItemId.ToString());
                }

                await TeamNavigationService.PushRelatedRecordSelection(ProjectIdentifier, entityType.Value, isSingleSelect: false, filteredAlreadyRelatedItemIds: currentRelated);
            }


        }


        /// <summary>
        /// Opens the line-item editor for this PCO; the new item later arrives through OnPostEvent.
        /// </summary>
        private async Task AddLineItem()
        {
            await TeamNavigationService.PushPCOLineItemCreateEdit(_identifier);
        }

        /// <summary>
        /// An ERP-managed PCO cannot be edited here: an alert naming the ERP is shown instead of
        /// the editor.
        /// </summary>
        private async Task EditPCO()
        {
            if (!IsManagedByTeam)
            {
                await PageDialogService.DisplayAlertAsync(ChangeMgmtLocalization.UnableToEdit, string.Format(ChangeMgmtLocalization.ManagedByERP, AppSettingService.EnterpriseERPName), FieldLocalization.OK);
                return;
            }

            await TeamNavigationService.PushPCOEdit(_identifier);
        }

        /// <summary>
        /// After the ERP-management check and a confirmation, the PCO record is fetched by client
        /// id and removed if found. The page is then popped with "PCODeleted" set to the client id,
        /// even when no record was found.
        /// </summary>
        private async Task DeletePCO()
        {
            if (!IsManagedByTeam)
            {
                await PageDialogService.DisplayAlertAsync(ChangeMgmtLocalization.UnableToDelete, string.Format(ChangeMgmtLocalization.ManagedByERP, AppSettingService.EnterpriseERPName), FieldLocalization.OK);
                return;
            }

            var shouldDelete = await PageDialogService.DisplayAlertAsync(string.Empty, string.Format(FieldLocalization.DeleteConfirmation_Format, ChangeMgmtLocalization.PCO), FieldLocalization.Delete, FieldLocalization.Cancel);
            if (shouldDelete)
            {
                var pcoView = await PCOService.GetPCOViewByClientId(PCOViewModel.ClientId).ConfigureAwait(false);
                if (pcoView != null)
                {
                    await PCOService.RemovePCO(pcoView, Cts.Token);
                }

                // Popping is queued on the main thread, because the awaits above use
                // ConfigureAwait(false) and may resume elsewhere.
                Device.BeginInvokeOnMainThread(async () => await TeamNavigationService.Pop(new NavigationParameters { { "PCODeleted", PCOViewModel.ClientId } }));
            }
        }


        /// <summary>
        /// Checks run in order: a loaded PCO, a live connection (otherwise an offline snackbar),
        /// user confirmation, then validation. A non-empty validation message blocks the transfer
        /// and is shown to the user. A false result from the service shows an error naming the ERP;
        /// success shows no message here.
        /// </summary>
        private async Task TransferToERP()
        {
            if (PCOViewModel == null)
            {
                return;
            }

            var isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);
            if (!isOnline)
            {
                await DialogService.DisplaySnackbar(FieldLocalization.Offline_Message);
                return;
            }

            var shouldTransfer = await PageDialogService.DisplayAlertAsync(string.Empty, string.Format(ChangeMgmtLocalization.TransferToERPConfirmation, AppSettingService.EnterpriseERPName), FieldLocalization.OK, FieldLocalization.Cancel);
            if (shouldTransfer)
            {
                var validationMessage = PCOErpValidationService.ValidateERPTransfer(PCOViewModel);
                if (!string.IsNullOrEmpty(validationMessage))
                {
                    await PageDialogService.DisplayAlertAsync(string.Empty, validationMessage, FieldLocalization.OK);
                    return;
                }

                var isSuccessful = await PCOService.TransferToERP(ProjectIdentifier, PCOViewModel.ClientId, Cts.Token);
                if (!isSuccessful)
                {
                    await PageDialogService.DisplayAlertAsync(string.Empty, string.Format(ChangeMgmtLocalization.TransferToERPErrorMessage, AppSettingService.EnterpriseERPName), FieldLocalization.OK);
                }
            }
        }

        /// <summary>
        /// Reacts to change-sync completion. Core data also triggers a history pull, related
        /// records only reload their list, and other keys are ignored.
        /// </summary>
        private async Task OnPCOUpdatedEvent(ChangeSyncKey syncKey)
        {
            switch (syncKey)
            {
                case ChangeSyncKey.PCOCoreData:
                    await UpdateCoreDataAsync();
                    await RefreshHistoryAsync();
                    break;
                case ChangeSyncKey.RelatedRecords:
                    await UpdateRelatedRecordsAsync();
                    break;
            }
        }
    }
}
