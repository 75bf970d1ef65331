/*
 * Shows one issue read from the local database and offers the state changes its roles permit.
 * Initialize builds the identifier from the navigation parameters, creates the attachment list,
 * loads the issue, announces the detail and starts a background pull. Later reloads follow a
 * return to the page, any issue sync success, and post or workflow events that name this issue.
 * LoadIssue gathers the issue, participants, comments, permissions and attachments off the UI
 * thread, then applies them in one main-thread step that also fills the action bar. A shared
 * cancellation source stops pending loads when the page is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Events;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.IssueModule.Enums;
using Field.Mobile.IssueModule.Extensions;
using Field.Mobile.IssueModule.Services.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Field.Strings;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;
using AttachmentEntityType = Field.DTOs.AttachmentEntityType;
using WorkItemEntityType = Field.DTOs.Enums.WorkItemEntityType;

namespace Field.Mobile.IssueModule.ViewModels
{
    /// <summary>
    /// One issue with its participants, comments and attachments, and the action bar
    /// (ActionToolBar) of the state changes the issue's authorization allows: assign, forward,
    /// respond, and one closing step (complete, complete and close, or close).
    /// </summary>
    public class IssueDetailViewModel : DetailPageBaseViewModel<IIssueNavigationService>
    {
        private IIssueService _issueService;
        /// <summary>
        /// Filled by Unity property injection after the constructor runs, so the constructor cannot
        /// use it.
        /// </summary>
        [Dependency]
        public IIssueService IssueService
        {
            get => _issueService;
            set
            {
                if (Equals(_issueService, value)) return;
                _issueService = value;
                RaisePropertyChanged(nameof(IssueService));
            }
        }

        /// <summary>
        /// Source of every permission LoadIssue checks: edit, the state changes, related records
        /// and images.
        /// </summary>
        private IIssueRoleService _roleService;
        [Dependency]
        public IIssueRoleService RoleService
        {
            get => _roleService;
            set
            {
                if (Equals(_roleService, value)) return;
                _roleService = value;
                RaisePropertyChanged(nameof(RoleService));
            }
        }

        private IAttachmentService _attachmentService;
        /// <summary>
        /// Handed to the attachment list built in Initialize.
        /// </summary>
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
        /// Set only on the main thread at the end of LoadIssue, and null until the first load;
        /// EditIssue checks for that.
        /// </summary>
        private Issue _issue;
        public Issue Issue
        {
            get => _issue;
            private set
            {
                if (Equals(_issue, value)) return;
                _issue = value;
                RaisePropertyChanged(nameof(Issue));
            }
        }

        /// <summary>
        /// Both collections are replaced as a whole on each load, not merged.
        /// </summary>
        public ObservableRangeCollection<Assignment> Participants { get; } = new ObservableRangeCollection<Assignment>();

        public ObservableRangeCollection<Comment> Comments { get; } = new ObservableRangeCollection<Comment>();

        /// <summary>
        /// Computed, so it raises no change of its own; LoadIssue raises both flags after replacing
        /// the collections.
        /// </summary>
        public bool AnyParticipants => Participants.Any();

        public bool AnyComments => Comments.Any();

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
        /// Back by default; Initialize switches it to Close for a modal page.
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
        /// Gates EditIssue and also sets IsEntityActionEnabled on each load.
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
        /// True for an issue with no server id yet, or one the service reports as waiting to sync.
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

        #region Action bar (ActionToolBar binds these names)

        private bool _isFiveButtonActionBarVisible;
        /// <summary>
        /// Two state changes besides the closing one: buttons one and two, the closing step on
        /// button three.
        /// </summary>
        public bool IsFiveButtonActionBarVisible
        {
            get => _isFiveButtonActionBarVisible;
            private set
            {
                if (_isFiveButtonActionBarVisible == value) return;
                _isFiveButtonActionBarVisible = value;
                RaisePropertyChanged(nameof(IsFiveButtonActionBarVisible));
            }
        }

        private bool _isFourButtonActionBarVisible;
        /// <summary>
        /// At most one state change besides the closing one: button one, the closing step on
        /// button two.
        /// </summary>
        public bool IsFourButtonActionBarVisible
        {
            get => _isFourButtonActionBarVisible;
            private set
            {
                if (_isFourButtonActionBarVisible == value) return;
                _isFourButtonActionBarVisible = value;
                RaisePropertyChanged(nameof(IsFourButtonActionBarVisible));
            }
        }

        /// <summary>
        /// These have no change notification of their own; SetActionBar sets them and then raises
        /// all properties at once.
        /// </summary>
        public string ActionButtonOneText { get; private set; }
        public string ActionButtonTwoText { get; private set; }
        public string ActionButtonThreeText { get; private set; }
        public string ActionButtonOneImage { get; private set; }
        public string ActionButtonTwoImage { get; private set; }
        public bool IsActionButtonOneEnabled { get; private set; }
        public bool IsActionButtonTwoEnabled { get; private set; }
        public bool IsActionButtonThreeEnabled { get; private set; }
        public ICommand ActionButtonOneCommand { get; private set; }
        public ICommand ActionButtonTwoCommand { get; private set; }
        public ICommand ActionButtonThreeCommand { get; private set; }

        #endregion

        public ICommand CloseCommand => BackCommand;

        private ICommand _generatePdfCommand;
        /// <summary>
        /// Created on first use and kept; the lambda reads the current identifier at the moment it
        /// runs.
        /// </summary>
        public ICommand GeneratePdfCommand => _generatePdfCommand ?? (_generatePdfCommand = new Command(async () => await TeamNavigationService.PushPdfGenerationOptionsPage(_currentItem)));

        private ICommand _openUnsentItemsCommand;
        public ICommand OpenUnsentItemsCommand => _openUnsentItemsCommand ?? (_openUnsentItemsCommand = new Command(async () => await TeamNavigationService.PushCurrentlySyncingList()));

        /// <summary>
        /// Shared by every load and permission query; Destroy cancels it.
        /// </summary>
        private CancellationTokenSource _cts = new CancellationTokenSource();

        public IssueDetailViewModel(INavigationService navigationService,
            IIssueNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger, WorkItemEntityType.Issue)
        {
            // The right header button starts editing, and EditIssue itself checks CanEdit.
            RightButtonCommand = new Command(async () => await EditIssue());
            // A refresh is flagged as user requested; the pull started by Initialize is not.
            RefreshDetailsCommand = new Command(() => PullIssue(true));
        }

        /// <summary>
        /// async void, so order matters: the attachment list must exist before LoadIssue fills it,
        /// and the pull starts only after the first local load.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // A deep link or a tablet opens the detail as a modal page that closes instead of
            // going back.
            if (parameters.ContainsKey(NavParams.IsFullModal))
            {
                // EditIssue reads this to open the form as a full modal instead of replacing the
                // detail.
                IsModalPage = true;
                LeftButtonType = TeamNavigationBar.LeftButtonType.Close;
            }

            // This identifier is the key for every later load, pull and navigation.
            _currentItem = parameters.GetProjectItemIdentifierFromParams(WorkItemEntityType.Issue);
            ProjectIdentifier = _currentItem.ProjectIdentifier;
            SetEnterpriseModuleNames(_currentItem.EnterpriseId);
            // Stays null when no module names are available.
            ModuleName = ModuleNames?.Issues;

            AttachmentListViewModel = new AttachmentListViewModel(AttachmentService,
                                                                  StateRestoreService,
                                                                  SyncManager,
                                                                  PageDialogService,
                                                                  RuntimePlatformService,
                                                                  TeamNavigationService,
                                                                  EventAggregator);

            await LoadIssue();
            // Published only after the first load has finished.
            EventAggregator.GetEvent<ProjectItemDetailNavigatedToEvent>().Publish(_currentItem);
            PullIssue(false);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Back from the edit or workflow action pages the stored issue may have changed.
            if (!IsNewNavigation(parameters) && !_currentItem.IsEmpty())
            {
                // Skipped on the first navigation, which Initialize already loads, and when no
                // identifier is set.
                await LoadIssue();
            }
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);

            // Any successful issue sync reloads, whatever its key; post and workflow events reload
            // only when they name this issue.
            subscriber.Subscribe<IssueSyncSuccessfulEvent, IssueSyncKey>(async x => await LoadIssue());
            subscriber.Subscribe<PostProjectItemEvent, ProjectItemPostStateChanged>(async x => await ReloadIfCurrent(x.ProjectItemIdentifier));
            subscriber.Subscribe<StartWorkflowActionEvent, ProjectItemIdentifier>(async x => await ReloadIfCurrent(x));
        }

        public override void Destroy()
        {
            base.Destroy();

            // Cancel stops loads still running. A fresh source replaces the disposed one, so a
            // later load does not get a disposed token.
            _cts.Cancel();
            _cts.Dispose();
            _cts = new CancellationTokenSource();
        }

        private async Task ReloadIfCurrent(ProjectItemIdentifier identifier)
        {
            // A push reports the server id, a local change the client id; either names this issue.
            if ((identifier.ItemId != 0 && identifier.ItemId == _currentItem.ItemId) ||
                (identifier.ItemClientId != Guid.Empty && identifier.ItemClientId == _currentItem.ItemClientId))
            {
                // For example, an issue created offline has ItemId 0, so only its client id can
                // match; a zero id or an empty client id cannot match on its own.
                await LoadIssue();
            }
        }

        /// <summary>
        /// Reads the issue and what hangs on it from the local database; sync fills the database.
        /// </summary>
        private async Task LoadIssue()
        {
            if (_currentItem.IsEmpty())
                return;

            // ConfigureAwait(false) lets the rest run off the UI thread, which is why bound
            // properties are set later inside BeginInvokeOnMainThread.
            var issue = await IssueService.GetExpandedIssueAsync(_currentItem, _cts.Token).ConfigureAwait(false);
            if (issue == null)
            {
                // A null result shows the unavailable view and leaves the previously shown data in
                // place.
                Device.BeginInvokeOnMainThread(ShowUnavailableView);
                return;
            }

            // A new issue gets its server id once pushed, so the identifier follows the stored one.
            _currentItem = new ProjectItemIdentifier(issue.Id, issue.ClientId, WorkItemEntityType.Issue, _currentItem.ProjectIdentifier);

            // Queried with the refreshed identifier, so a just-pushed issue is found by its server
            // id.
            var participants = await IssueService.GetIssueParticipantAssignments(_currentItem, _cts.Token).ConfigureAwait(false);
            // Id 0 means the issue was never sent, so there are no server comments to read, and it
            // counts as pending sync on the next line.
            var comments = issue.Id == 0 ? new List<Comment>() : await IssueService.GetIssueComments(issue.Id, _cts.Token).ConfigureAwait(false);
            var canEdit = await RoleService.CheckIfUserCanEdit(_currentItem, _cts.Token).ConfigureAwait(false);
            var isPendingSync = issue.Id == 0 || await IssueService.IsIssuePendingSync(issue.Id, _cts.Token).ConfigureAwait(false);

            // The state changes the user may take now; a pending change waits for the server first.
            var actions = new List<IssueStateChangeAction>();
            // While a change is waiting to be sent, no state change or closing step is offered, so
            // both bar flags end up false and the bar is hidden.
            if (!issue.IsPendingSend)
            {
                if (await RoleService.CheckIfUserCanAssign(_currentItem, _cts.Token).ConfigureAwait(false)) actions.Add(IssueStateChangeAction.Assign);
                if (await RoleService.CheckIfUserCanForward(_currentItem, _cts.Token).ConfigureAwait(false)) actions.Add(IssueStateChangeAction.Forward);
                if (await RoleService.CheckIfUserCanRespond(_currentItem, _cts.Token).ConfigureAwait(false)) actions.Add(IssueStateChangeAction.Respond);
            }
            var closingAction = IssueStateChangeAction.None;
            if (!issue.IsPendingSend)
            {
                // Only the first allowed closing step is kept, checked in this order: complete,
                // complete and close, close.
                if (await RoleService.CheckIfUserCanMarkComplete(_currentItem, _cts.Token).ConfigureAwait(false)) closingAction = IssueStateChangeAction.Complete;
                else if (await RoleService.CheckIfUserCanMarkCompleteAndClose(_currentItem, _cts.Token).ConfigureAwait(false)) closingAction = IssueStateChangeAction.CompleteAndClose;
                else if (await RoleService.CheckIfUserCanClose(_currentItem, _cts.Token).ConfigureAwait(false)) closingAction = IssueStateChangeAction.Close;
            }

            // Both related-record rights are set before the related records refresh further down.
            CanAddRelatedRecord = await RoleService.CheckIfUserCanAddRelatedRecord(_currentItem, _cts.Token).ConfigureAwait(false);
            CanRemoveRelatedRecord = await RoleService.CheckIfUserCanDeleteRelatedRecord(_currentItem, _cts.Token).ConfigureAwait(false);
            await AttachmentListViewModel.InitializeForView(new AttachmentListArgs
            {
                EntityIdentifier = _currentItem,
                EntityType = AttachmentEntityType.Issue,
                HasAddPermission = await RoleService.CheckIfUserCanAddImagesAsync(_currentItem, _cts.Token).ConfigureAwait(false),
                HasDeletePermission = await RoleService.CheckIfUserCanDeleteImagesAsync(_currentItem, _cts.Token).ConfigureAwait(false)
            }, _cts.Token).ConfigureAwait(false);
            await UpdateRelatedRecordsAsync().ConfigureAwait(false);
            await MarkRecentRecord(issue.CreateRecentRecord()).ConfigureAwait(false);

            // All bound state changes together on the main thread after every query is done, so
            // the page does not mix an old issue with new permissions.
            Device.BeginInvokeOnMainThread(() =>
            {
                Issue = issue;
                Title = issue.Title;
                // A null result clears the list instead of throwing.
                Participants.ReplaceRange(participants ?? new List<Assignment>());
                Comments.ReplaceRange(comments ?? new List<Comment>());
                RaisePropertyChanged(nameof(AnyParticipants));
                RaisePropertyChanged(nameof(AnyComments));
                CanEdit = canEdit;
                IsEntityActionEnabled = canEdit;
                IsPendingSync = isPendingSync;
                // Runs here on the main thread because it raises change notifications for every
                // property.
                SetActionBar(actions, closingAction);
                ShowEntity();
                EventAggregator.GetEvent<ViewModelInitializationCompletedEvent>().Publish();
            });
        }

        /// <summary>
        /// Fills ActionToolBar: the first two state changes on buttons one and two, the closing
        /// step on the green check button. Nothing to do hides the bar.
        /// </summary>
        private void SetActionBar(List<IssueStateChangeAction> actions, IssueStateChangeAction closingAction)
        {
            // With fewer than two actions, FirstOrDefault gives the enum's default value for each
            // missing slot.
            var first = actions.FirstOrDefault();
            var second = actions.Skip(1).FirstOrDefault();
            // Example: Assign and Respond with closing step Complete give five buttons, with
            // Assign, Respond, then Mark Complete on button three. Forward alone with no closing
            // step gives four buttons: Forward on button one, and button two blank and disabled.
            IsFiveButtonActionBarVisible = second != IssueStateChangeAction.None;
            // Neither bar is visible when there is no first action and no closing step.
            IsFourButtonActionBarVisible = !IsFiveButtonActionBarVisible && (first != IssueStateChangeAction.None || closingAction != IssueStateChangeAction.None);

            // Button one is filled in both layouts; with no first action it is blank and disabled.
            ActionButtonOneText = ActionText(first);
            ActionButtonOneImage = ActionImage(first);
            IsActionButtonOneEnabled = first != IssueStateChangeAction.None;
            ActionButtonOneCommand = ActionCommand(first);

            if (IsFiveButtonActionBarVisible)
            {
                ActionButtonTwoText = ActionText(second);
                ActionButtonTwoImage = ActionImage(second);
                // Enabled outright, since the five-button bar is chosen only when a second action
                // exists.
                IsActionButtonTwoEnabled = true;
                ActionButtonTwoCommand = ActionCommand(second);
                ActionButtonThreeText = ActionText(closingAction);
                // Button three stays disabled when only the two state changes are allowed.
                IsActionButtonThreeEnabled = closingAction != IssueStateChangeAction.None;
                ActionButtonThreeCommand = ActionCommand(closingAction);
            }
            else
            {
                ActionButtonTwoText = ActionText(closingAction);
                // The closing step has no image, matching ActionImage, which gives none for it.
                ActionButtonTwoImage = null;
                IsActionButtonTwoEnabled = closingAction != IssueStateChangeAction.None;
                ActionButtonTwoCommand = ActionCommand(closingAction);
            }

            // An empty property name tells bindings that every property changed, which covers the
            // button properties that have no notification of their own.
            RaisePropertyChanged(string.Empty);
        }

        private static string ActionText(IssueStateChangeAction action)
        {
            switch (action)
            {
                case IssueStateChangeAction.Forward: return IssueLocalization.Forward;
                case IssueStateChangeAction.Assign: return IssueLocalization.Assign;
                case IssueStateChangeAction.Respond: return IssueLocalization.Respond;
                case IssueStateChangeAction.Complete: return IssueLocalization.MarkComplete;
                case IssueStateChangeAction.CompleteAndClose: return IssueLocalization.MarkComplete_And_Close;
                case IssueStateChangeAction.Close: return IssueLocalization.Close;
                // None gives empty text, so an unused button shows no label.
                default: return string.Empty;
            }
        }

        private static string ActionImage(IssueStateChangeAction action)
        {
            switch (action)
            {
                case IssueStateChangeAction.Forward: return SVGResourcePaths.Transfer;
                // Forward and assign share the transfer icon.
                case IssueStateChangeAction.Assign: return SVGResourcePaths.Transfer;
                case IssueStateChangeAction.Respond: return SVGResourcePaths.Reply;
                default: return null;
            }
        }

        private ICommand ActionCommand(IssueStateChangeAction action)
        {
            // No command for None; otherwise the workflow action page opens for the identifier
            // current when the button is tapped.
            return action == IssueStateChangeAction.None ? null
                : new Command(async () => await TeamNavigationService.PushWorkflowActionPage(_currentItem, action));
        }

        /// <summary>
        /// An issue that never reached the server has nothing to pull yet.
        /// </summary>
        private void PullIssue(bool userRequested)
        {
            if (_currentItem.ItemId != 0)
            {
                SyncManager.StartBackgroundPull<Issue, ProjectItemIdentifier>(_currentItem, userRequested);
            }
        }

        private async Task EditIssue()
        {
            // Nothing happens without edit rights, or before the first load has set Issue.
            if (!CanEdit || Issue == null)
                return;

            // A draft opens the form that can still send it; a phone replaces this page with the
            // form, which brings the issue back when it is saved.
            var mode = Issue.State == IssueState.Draft ? CreateEditMode.EditDraft : CreateEditMode.Edit;
            // The detail is replaced only for a non-modal page on a platform that does not use the
            // master-detail layout.
            var replaceDetail = !IsModalPage && !RuntimePlatformService.ShouldUseMasterDetailPage();
            // A modal detail opens the form as a full modal as well.
            await TeamNavigationService.PushCreateEdit(_currentItem, mode, replaceDetail, isFullModal: IsModalPage);
        }
    }
}
