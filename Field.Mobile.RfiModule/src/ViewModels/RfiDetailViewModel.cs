/*
 * Shows one RFI read from the device's store, with its responses, additional responders,
 * attachments, related records and the user's permissions, and loads it again whenever it may have
 * changed. Initialize takes the identifier from the navigation parameters, builds the attachment
 * list, loads, announces the navigation and then asks for a background pull. LoadRfi gathers
 * everything through awaited service calls and then sets the bound properties in one main-thread
 * block. It runs again on return navigation, on any RFI sync and on post or workflow events that
 * name this RFI. Every load uses one shared cancellation source, which Destroy cancels and
 * replaces.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Events;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.RfiModule.Extensions;
using Field.Mobile.RfiModule.Services.Interfaces;
using Field.Models;
using Field.Strings;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;
using AttachmentEntityType = Field.DTOs.AttachmentEntityType;
using WorkItemEntityType = Field.DTOs.Enums.WorkItemEntityType;

namespace Field.Mobile.RfiModule.ViewModels
{
    /// <summary>
    /// One RFI with its responses, additional responders and attachments, and the actions the
    /// user's authorization allows on it: edit, respond, forward and mark answered.
    /// </summary>
    public class RfiDetailViewModel : DetailPageBaseViewModel<IRfiNavigationService>
    {
        /// <summary>
        /// Unity sets this property after the constructor has run, so only code that runs later,
        /// such as the loads and MarkAnswered, reads it.
        /// </summary>
        private IRfiService _rfiService;
        [Dependency]
        public IRfiService RfiService
        {
            get => _rfiService;
            set
            {
                if (Equals(_rfiService, value)) return;
                _rfiService = value;
                RaisePropertyChanged(nameof(RfiService));
            }
        }

        /// <summary>
        /// Each permission flag, the related-record flags and the attachment permissions come from
        /// a separate awaited check on this service during every load.
        /// </summary>
        private IRfiRoleService _roleService;
        [Dependency]
        public IRfiRoleService RoleService
        {
            get => _roleService;
            set
            {
                if (Equals(_roleService, value)) return;
                _roleService = value;
                RaisePropertyChanged(nameof(RoleService));
            }
        }

        /// <summary>
        /// Read only once, in Initialize, where it is handed to the attachment list; a service set
        /// later does not reach that list.
        /// </summary>
        private IAttachmentService _attachmentService;
        [Dependency]
        public IAttachmentService AttachmentService
        {
            get => _attachmentService;
            set
            {
                if (Equals(_attachmentService, value)) return;
                _attachmentService = value;
                RaisePropertyChanged(nameof(AttachmentService));
            }
        }

        /// <summary>
        /// Stays null until a load finds the RFI, and EditRfi and MarkAnswered do nothing while it
        /// is null.
        /// </summary>
        private Rfi _rfi;
        public Rfi Rfi
        {
            get => _rfi;
            private set
            {
                // An Rfi equals any other copy with its Id, so only the same instance is skipped.
                if (ReferenceEquals(_rfi, value)) return;
                _rfi = value;
                RaisePropertyChanged(nameof(Rfi));
            }
        }

        /// <summary>
        /// Each load replaces the whole contents with ReplaceRange; nothing is merged with the
        /// previous load.
        /// </summary>
        public ObservableRangeCollection<Response> Responses { get; } = new ObservableRangeCollection<Response>();

        /// <summary>
        /// Holds only the responders that carry an AssignmentId, converted to assignments in
        /// LoadRfi.
        /// </summary>
        public ObservableRangeCollection<AdditionalAssignment> AdditionalResponders { get; } = new ObservableRangeCollection<AdditionalAssignment>();

        /// <summary>
        /// Built in Initialize before the first load, because LoadRfi calls InitializeForView on it
        /// every time.
        /// </summary>
        private AttachmentListViewModel _attachmentListViewModel;
        public AttachmentListViewModel AttachmentListViewModel
        {
            get => _attachmentListViewModel;
            private set
            {
                if (Equals(_attachmentListViewModel, value)) return;
                _attachmentListViewModel = value;
                RaisePropertyChanged(nameof(AttachmentListViewModel));
            }
        }

        /// <summary>
        /// Starts as Back; Initialize turns it into Close when the page opens as a full modal.
        /// </summary>
        private TeamNavigationBar.LeftButtonType _leftButtonType = TeamNavigationBar.LeftButtonType.Back;
        public TeamNavigationBar.LeftButtonType LeftButtonType
        {
            get => _leftButtonType;
            set
            {
                if (_leftButtonType == value) return;
                _leftButtonType = value;
                RaisePropertyChanged(nameof(LeftButtonType));
            }
        }

        /// <summary>
        /// LoadRfi sets IsEntityActionEnabled to the same value, and EditRfi checks it again before
        /// opening the form.
        /// </summary>
        private bool _canEdit;
        public bool CanEdit
        {
            get => _canEdit;
            private set
            {
                if (_canEdit == value) return;
                _canEdit = value;
                RaisePropertyChanged(nameof(CanEdit));
            }
        }

        /// <summary>
        /// Also raises IsActionBarVisible, which is computed from this flag and cannot notify by
        /// itself.
        /// </summary>
        private bool _canRespond;
        public bool CanRespond
        {
            get => _canRespond;
            private set
            {
                if (_canRespond == value) return;
                _canRespond = value;
                RaisePropertyChanged(nameof(CanRespond));
                RaisePropertyChanged(nameof(IsActionBarVisible));
            }
        }

        /// <summary>
        /// Raises IsActionBarVisible for the same reason as CanRespond.
        /// </summary>
        private bool _canForward;
        public bool CanForward
        {
            get => _canForward;
            private set
            {
                if (_canForward == value) return;
                _canForward = value;
                RaisePropertyChanged(nameof(CanForward));
                RaisePropertyChanged(nameof(IsActionBarVisible));
            }
        }

        /// <summary>
        /// Raises IsActionBarVisible for the same reason as CanRespond.
        /// </summary>
        private bool _canMarkAnswered;
        public bool CanMarkAnswered
        {
            get => _canMarkAnswered;
            private set
            {
                if (_canMarkAnswered == value) return;
                _canMarkAnswered = value;
                RaisePropertyChanged(nameof(CanMarkAnswered));
                RaisePropertyChanged(nameof(IsActionBarVisible));
            }
        }

        /// <summary>
        /// True when at least one action is allowed; for example, CanForward true with the other
        /// two false still shows the bar, and all three false hides it.
        /// </summary>
        public bool IsActionBarVisible => CanRespond || CanForward || CanMarkAnswered;

        /// <summary>
        /// Set by LoadRfi: true for an RFI with Id 0 or one the service reports as pending sync.
        /// </summary>
        private bool _isPendingSync;
        public bool IsPendingSync
        {
            get => _isPendingSync;
            private set
            {
                if (_isPendingSync == value) return;
                _isPendingSync = value;
                RaisePropertyChanged(nameof(IsPendingSync));
            }
        }

        /// <summary>
        /// Computed from the collection, which does not raise this name on its own, so LoadRfi
        /// raises it after replacing the responders.
        /// </summary>
        public bool AnyAdditionalResponders => AdditionalResponders.Any();

        /// <summary>
        /// Shares BackCommand, so the view's close action and back take the same path.
        /// </summary>
        public ICommand CloseCommand => BackCommand;

        /// <summary>
        /// Created on first use and then cached; the lambda reads _currentItem when the command
        /// runs, so the pushed page gets the identifier as the latest load left it.
        /// </summary>
        private ICommand _respondCommand;
        public ICommand RespondCommand => _respondCommand ?? (_respondCommand = new Command(async () => await TeamNavigationService.PushAddResponsePage(_currentItem)));

        /// <summary>
        /// Cached the same way and also reads _currentItem at run time.
        /// </summary>
        private ICommand _forwardCommand;
        public ICommand ForwardCommand => _forwardCommand ?? (_forwardCommand = new Command(async () => await TeamNavigationService.PushForwardRfiPage(_currentItem)));

        /// <summary>
        /// MarkAnswered asks for confirmation before calling the service.
        /// </summary>
        private ICommand _markAnsweredCommand;
        public ICommand MarkAnsweredCommand => _markAnsweredCommand ?? (_markAnsweredCommand = new Command(async () => await MarkAnswered()));

        /// <summary>
        /// Opens the unsent items list, which needs no identifier.
        /// </summary>
        private ICommand _openUnsentItemsCommand;
        public ICommand OpenUnsentItemsCommand => _openUnsentItemsCommand ?? (_openUnsentItemsCommand = new Command(async () => await TeamNavigationService.PushUnsentItemsList()));

        /// <summary>
        /// Every service call of a load takes this token; Destroy swaps in a fresh source.
        /// </summary>
        private CancellationTokenSource _cts = new CancellationTokenSource();

        public RfiDetailViewModel(INavigationService navigationService,
            IRfiNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger, WorkItemEntityType.Rfi)
        {
            // Editing goes through EditRfi, which checks CanEdit and that an RFI has loaded.
            RightButtonCommand = new Command(async () => await EditRfi());
            // A refresh from the user passes true to PullRfi, whereas Initialize passes false.
            RefreshDetailsCommand = new Command(() => PullRfi(true));
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            // The base runs first; only then are the modal state and the identifier read here.
            base.Initialize(parameters);

            // A deep link or a tablet opens the detail as a modal page that closes instead of
            // going back.
            if (parameters.ContainsKey(NavParams.IsFullModal))
            {
                // EditRfi reads IsModalPage both to keep a modal open in place and to open the
                // form as a full modal.
                IsModalPage = true;
                LeftButtonType = TeamNavigationBar.LeftButtonType.Close;
            }

            // Once the identifier is known, the project, the enterprise's module names and this
            // page's module name are derived from it; ModuleName stays null if no module names
            // were set.
            _currentItem = parameters.GetProjectItemIdentifierFromParams(WorkItemEntityType.Rfi);
            ProjectIdentifier = _currentItem.ProjectIdentifier;
            SetEnterpriseModuleNames(_currentItem.EnterpriseId);
            ModuleName = ModuleNames?.RFI;

            // Built from the injected attachment service and the base's services before LoadRfi
            // needs it.
            AttachmentListViewModel = new AttachmentListViewModel(AttachmentService,
                                                                  StateRestoreService,
                                                                  SyncManager,
                                                                  PageDialogService,
                                                                  RuntimePlatformService,
                                                                  TeamNavigationService,
                                                                  EventAggregator);

            // The stored copy is shown first, then the navigation is announced, and only then the
            // pull starts; a finished pull reloads through the RfiSyncSuccessfulEvent
            // subscription.
            await LoadRfi();
            EventAggregator.GetEvent<ProjectItemDetailNavigatedToEvent>().Publish(_currentItem);
            PullRfi(false);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Back from the edit, response or forward pages the stored RFI may have changed.
            if (!IsNewNavigation(parameters) && !_currentItem.IsEmpty())
            {
                // Reloads only on a return to an existing page that already has an identifier; a
                // new navigation was already loaded by Initialize.
                await LoadRfi();
            }
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);

            // Any successful RFI sync reloads, whatever its key, without checking which RFI was
            // synced.
            subscriber.Subscribe<RfiSyncSuccessfulEvent, RfiSyncKey>(async x => await LoadRfi());
            // These events reload only when their identifier names this RFI, as ReloadIfCurrent
            // checks.
            subscriber.Subscribe<PostProjectItemEvent, ProjectItemPostStateChanged>(async x => await ReloadIfCurrent(x.ProjectItemIdentifier));
            subscriber.Subscribe<PostResponseEvent, ProjectItemIdentifier>(async x => await ReloadIfCurrent(x));
            subscriber.Subscribe<StartResponseEvent, ProjectItemIdentifier>(async x => await ReloadIfCurrent(x));
            subscriber.Subscribe<StartForwardEvent, ProjectItemIdentifier>(async x => await ReloadIfCurrent(x));
            subscriber.Subscribe<StartMarkAnsweredEvent, ProjectItemIdentifier>(async x => await ReloadIfCurrent(x));
            subscriber.Subscribe<StartSendEvent, ProjectItemIdentifier>(async x => await ReloadIfCurrent(x));
        }

        public override void Destroy()
        {
            base.Destroy();

            // Cancelling stops loads that are still running; the old source is disposed and
            // replaced so the field never holds a disposed source.
            _cts.Cancel();
            _cts.Dispose();
            _cts = new CancellationTokenSource();
        }

        /// <summary>
        /// An ItemId of 0 or an empty client id never matches. For example, an event with (42,
        /// empty) matches a current item with ItemId 42, and (0, G) matches a current item with the
        /// same client id G.
        /// </summary>
        private async Task ReloadIfCurrent(ProjectItemIdentifier identifier)
        {
            // A push reports the server id, a local change the client id; either names this RFI.
            if ((identifier.ItemId != 0 && identifier.ItemId == _currentItem.ItemId) ||
                (identifier.ItemClientId != Guid.Empty && identifier.ItemClientId == _currentItem.ItemClientId))
            {
                await LoadRfi();
            }
        }

        /// <summary>
        /// Reads the RFI and what hangs on it from the local database; sync fills the database.
        /// </summary>
        private async Task LoadRfi()
        {
            // The token is read from the field at each call, so a Destroy part way through only
            // affects the calls made before the source was replaced.
            var rfi = await RfiService.GetExpandedRfiAsync(_currentItem, _cts.Token).ConfigureAwait(false);
            if (rfi == null)
            {
                // No stored RFI: the unavailable view is shown on the main thread and nothing else
                // is loaded or changed.
                Device.BeginInvokeOnMainThread(ShowUnavailableView);
                return;
            }

            // A new RFI gets its server id once pushed, so the identifier follows the stored one.
            _currentItem = new ProjectItemIdentifier(rfi.Id, rfi.ClientId, WorkItemEntityType.Rfi, _currentItem.ProjectIdentifier);

            // Responses and additional responders are looked up by the server Id of the stored
            // RFI.
            var responses = await RfiService.GetRfiResponses(rfi.Id, _cts.Token).ConfigureAwait(false);
            var additionalResponders = await RfiService.GetRfiAdditionalResponders(rfi.Id, _cts.Token).ConfigureAwait(false);
            var canEdit = await RoleService.CheckIfUserCanEdit(_currentItem, _cts.Token).ConfigureAwait(false);
            var canRespond = await RoleService.CheckIfUserHasCanRespondAsync(_currentItem, _cts.Token).ConfigureAwait(false);
            var canForward = await RoleService.CheckIfUserHasForwardRfiRoleAsync(_currentItem, _cts.Token).ConfigureAwait(false);
            var canMarkAnswered = await RoleService.CheckIfUserHasAnswerRfiRoleAsync(_currentItem, _cts.Token).ConfigureAwait(false);
            // The || skips the service call for an RFI with Id 0, which counts as pending without
            // asking.
            var isPendingSync = rfi.Id == 0 || await RfiService.RfiPendingSync(rfi.Id, _cts.Token).ConfigureAwait(false);

            // These two flags are set directly here, while the other permission flags wait for the
            // main-thread block below.
            CanAddRelatedRecord = await RoleService.CheckIfUserCanAddRelatedRecord(_currentItem, _cts.Token).ConfigureAwait(false);
            CanRemoveRelatedRecord = await RoleService.CheckIfUserCanDeleteRelatedRecord(_currentItem, _cts.Token).ConfigureAwait(false);
            // Both attachment permissions are checked at this point and passed in with the updated
            // identifier.
            await AttachmentListViewModel.InitializeForView(new AttachmentListArgs
            {
                EntityIdentifier = _currentItem,
                EntityType = AttachmentEntityType.Rfi,
                HasAddPermission = await RoleService.CheckIfUserCanAddImagesAsync(_currentItem, _cts.Token).ConfigureAwait(false),
                HasDeletePermission = await RoleService.CheckIfUserCanDeleteImagesAsync(_currentItem, _cts.Token).ConfigureAwait(false)
            }, _cts.Token).ConfigureAwait(false);
            // Related records and the recent-records entry are brought up to date before the bound
            // properties change.
            await UpdateRelatedRecordsAsync().ConfigureAwait(false);
            await MarkRecentRecord(rfi.CreateRecentRecord()).ConfigureAwait(false);

            // ConfigureAwait(false) may have left the method off the main thread, so every bound
            // property is set here in one queued block.
            Device.BeginInvokeOnMainThread(() =>
            {
                Rfi = rfi;
                Title = rfi.Subject;
                Responses.ReplaceRange(responses);
                // Responders without an AssignmentId are dropped before the conversion.
                AdditionalResponders.ReplaceRange(additionalResponders.Where(x => x.AssignmentId.HasValue).Select(x => x.AdditionalResponderToAssignment()));
                RaisePropertyChanged(nameof(AnyAdditionalResponders));
                CanEdit = canEdit;
                IsEntityActionEnabled = canEdit;
                CanRespond = canRespond;
                CanForward = canForward;
                CanMarkAnswered = canMarkAnswered;
                IsPendingSync = isPendingSync;
                // The entity view is shown first, and then completion is announced.
                ShowEntity();
                EventAggregator.GetEvent<ViewModelInitializationCompletedEvent>().Publish();
            });
        }

        /// <summary>
        /// An RFI that never reached the server has nothing to pull yet.
        /// </summary>
        private void PullRfi(bool userRequested)
        {
            // The pull uses the identifier as LoadRfi left it, so after a reload it carries the
            // server Id once the RFI has one.
            if (_currentItem.ItemId != 0)
            {
                SyncManager.StartBackgroundPull<Rfi, ProjectItemIdentifier>(_currentItem, userRequested);
            }
        }

        private async Task EditRfi()
        {
            // Nothing opens before the first load or without edit rights.
            if (!CanEdit || Rfi == null)
                return;

            // A draft opens the form that can still send it; a phone replaces this page with the
            // form, which brings the RFI back when it is saved.
            var mode = Rfi.WorkflowState == WorkflowState.Draft ? CreateEditMode.EditDraft : CreateEditMode.Edit;
            // True only on a non-modal page when the platform does not use the master-detail
            // layout; a modal page or a master-detail layout keeps this page under the form.
            var replaceDetail = !IsModalPage && !RuntimePlatformService.ShouldUseMasterDetailPage();
            await TeamNavigationService.PushCreateEditFormModal(_currentItem, mode, replaceDetail, isFullModal: IsModalPage);
        }

        private async Task MarkAnswered()
        {
            if (Rfi == null)
                return;

            // The text puts the enterprise's name for RFIs into the format; Cancel returns false
            // and nothing is changed.
            var confirmed = await PageDialogService.DisplayAlertAsync(RfiLocalization.MarkAsAnsweredTitle,
                string.Format(RfiLocalization.MarkAsAnsweredText_Format, ModuleNames?.RFI),
                RfiLocalization.MarkAnswered,
                FieldLocalization.Cancel);
            if (confirmed)
            {
                // The telemetry event is recorded only after the service call returns.
                await RfiService.MarkRfiAsAnswered(Rfi);
                Rfi.AddTelemetryEvent("ItemDetail", "MarkedAnswered");
            }
        }
    }
}
