/*
 * Shows one submittal read from the device's store, with its state label, custom field labels,
 * workflow actions, additional reviewers and approvers, participants, comments, highlight history,
 * attachments, related records and the user's permissions. Initialize loads the stored copy and
 * then starts a background pull, and a finished pull, a finished post, a return navigation or a
 * new revision loads again. ReadSubmittalAsync gathers everything through awaited service calls,
 * sets the bound properties in one awaited main-thread block, and then refreshes attachments and
 * related records. Every load shares one lazily created cancellation source; Destroy cancels it,
 * and LoadSubmittalAsync ends quietly when a load is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Events;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Interfaces;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.SubmittalModule.Extensions;
using Field.Mobile.SubmittalModule.Models;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Field.Mobile.SubmittalModule.ViewModels.Controls.SubmittalActionBar;
using Field.Models;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.SubmittalModule.ViewModels
{
    /// <summary>
    /// Detail of one submittal: its fields, the workflow actions its state offers (through
    /// SubmittalActionBar), the additional reviewers and approvers, attachments, comments and the
    /// highlight history. The page, the split view and the carousel all show it; it loads again
    /// when the submittal is posted, pulled or revised.
    /// </summary>
    public class SubmittalDetailViewModel : DetailPageBaseViewModel<ISubmittalNavigationService>
    {
        /// <summary>
        /// Unity sets these properties after the constructor, so the commands made in the
        /// constructor only reach the services when they run.
        /// </summary>
        [Dependency]
        public ISubmittalService SubmittalService { get; set; }

        [Dependency]
        public ISubmittalRoleService SubmittalRoleService { get; set; }

        [Dependency]
        public ISubmittalWorkflowActionService SubmittalWorkflowActionService { get; set; }

        /// <summary>
        /// Supplies the enterprise's custom state names, field labels and action labels, all keyed
        /// by the submittal's EnterpriseId.
        /// </summary>
        [Dependency]
        public ISubmittalCustomResourceService SubmittalCustomResourceService { get; set; }

        [Dependency]
        public IAttachmentService AttachmentService { get; set; }

        private Submittal _submittal;
        private string _state;
        private SubmittalCustomFieldLabels _fieldLabels;
        /// <summary>
        /// Starts empty so a binding made before the first load shows no actions.
        /// </summary>
        private IList<IActionBarAction> _actionBarActions = new List<IActionBarAction>();
        private ObservableCollection<AdditionalAssignment> _additionalReviewers = new ObservableCollection<AdditionalAssignment>();
        private ObservableCollection<AdditionalAssignment> _additionalApprovers = new ObservableCollection<AdditionalAssignment>();
        private string _participantNames;
        private ObservableCollection<Comment> _comments = new ObservableCollection<Comment>();
        private List<ActivityLog> _highlightActivityLogs = new List<ActivityLog>();
        private AttachmentListViewModel _attachmentListViewModel;
        private bool _canEdit;
        private bool _canComment;
        private bool _isPendingSend;
        private bool _isHistoryTapped;
        /// <summary>
        /// Null until Cts is first read; Destroy only cancels it when it exists.
        /// </summary>
        private CancellationTokenSource _cts;
        private ICommand _onHistoryTappedCommand;
        private ICommand _revisionsCommand;
        private ICommand _postCommentCommand;

        /// <summary>
        /// Created on first use and never replaced, so once Destroy cancels it every later load
        /// gets a token that is already cancelled.
        /// </summary>
        private CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());

        public Submittal Submittal
        {
            get => _submittal;
            // SetProperty raises a change only when the new value differs from the old one.
            set => SetProperty(ref _submittal, value);
        }

        /// <summary>
        /// The state as the enterprise names it (custom state labels first).
        /// </summary>
        public string State
        {
            get => _state;
            // Set from GetStateDisplayString with the enterprise's custom states loaded for the
            // same submittal.
            set => SetProperty(ref _state, value);
        }

        public SubmittalCustomFieldLabels FieldLabels
        {
            get => _fieldLabels;
            set => SetProperty(ref _fieldLabels, value);
        }

        /// <summary>
        /// The workflow actions of the submittal's current state; each opens its action page.
        /// </summary>
        public IList<IActionBarAction> ActionBarActions
        {
            get => _actionBarActions;
            // Each load builds a new SubmittalActionBar and replaces this list with the actions
            // for the submittal's current state.
            set => SetProperty(ref _actionBarActions, value);
        }

        public ObservableCollection<AdditionalAssignment> AdditionalReviewers
        {
            get => _additionalReviewers;
            // Each load assigns a new collection, so the view sees a property change rather than
            // item changes.
            set => SetProperty(ref _additionalReviewers, value);
        }

        public ObservableCollection<AdditionalAssignment> AdditionalApprovers
        {
            get => _additionalApprovers;
            set => SetProperty(ref _additionalApprovers, value);
        }

        /// <summary>
        /// The CC'd participants, as one comma separated line.
        /// </summary>
        public string ParticipantNames
        {
            get => _participantNames;
            // Built with string.Join, so no participants give an empty string.
            set => SetProperty(ref _participantNames, value);
        }

        public ObservableCollection<Comment> Comments
        {
            get => _comments;
            // Replaced on each load; PostCommentAsync inserts at index 0, so the newest comment
            // shows first.
            set => SetProperty(ref _comments, value);
        }

        public List<ActivityLog> HighlightActivityLogs
        {
            get => _highlightActivityLogs;
            // Assigned the list the service returns, replacing the previous list on each load.
            set => SetProperty(ref _highlightActivityLogs, value);
        }

        public AttachmentListViewModel AttachmentListViewModel
        {
            get => _attachmentListViewModel;
            // Created on the first load that reaches the attachments and reused after that.
            set => SetProperty(ref _attachmentListViewModel, value);
        }

        public bool CanEdit
        {
            get => _canEdit;
            // The load also sets IsEntityActionEnabled and the right button's visibility from the
            // same value.
            set => SetProperty(ref _canEdit, value);
        }

        public bool CanComment
        {
            get => _canComment;
            // Set from the service's add-comments check during each load.
            set => SetProperty(ref _canComment, value);
        }

        /// <summary>
        /// True while the submittal or one of its workflow actions waits to be sent.
        /// </summary>
        public bool IsPendingSend
        {
            get => _isPendingSend;
            // The load sets it from the submittal's own IsPendingSend flag first, and asks the
            // workflow action service only when that is false.
            set => SetProperty(ref _isPendingSend, value);
        }

        /// <summary>
        /// Highlights the history entry while it is being touched (set by the view's touch effect).
        /// </summary>
        public bool IsHistoryTapped
        {
            get => _isHistoryTapped;
            // The load never sets it; only the view's touch effect changes it.
            set => SetProperty(ref _isHistoryTapped, value);
        }

        /// <summary>
        /// These commands are created on first use and cached; each reads _currentItem when it
        /// runs, so it follows revision changes.
        /// </summary>
        public ICommand OnHistoryTappedCommand => _onHistoryTappedCommand ?? (_onHistoryTappedCommand = new DelegateCommand(async () => await TeamNavigationService.PushHistoryPage(_currentItem)));

        public ICommand RevisionsCommand => _revisionsCommand ?? (_revisionsCommand = new DelegateCommand(async () => await TeamNavigationService.PushSubmittalRevisionListPage(_currentItem)));

        /// <summary>
        /// PostCommentAsync returns early while no submittal has loaded or the editor holds no rich
        /// text.
        /// </summary>
        public ICommand PostCommentCommand => _postCommentCommand ?? (_postCommentCommand = new DelegateCommand(async () => await PostCommentAsync()));

        public SubmittalDetailViewModel(INavigationService navigationService,
            ISubmittalNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger, WorkItemEntityType.Submittal)
        {
            // On a phone the form replaces this page and brings the submittal back when saved.
            RightButtonCommand = new DelegateCommand(async () => await TeamNavigationService.PushCreateEditFormModal(_currentItem, CreateEditMode.Edit,
                !IsModalPage && !RuntimePlatformService.ShouldUseMasterDetailPage(), isFullModal: IsModalPage));
            // A refresh reads the device store again; unlike Initialize, it starts no pull.
            RefreshDetailsCommand = new DelegateCommand(async () => await LoadSubmittalAsync());
        }

        /// <summary>
        /// The base reads the item identifier from the parameters before its first await, so
        /// _currentItem is set when the load starts.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            // The base sets _currentItem, which the project identifier is then taken from.
            base.Initialize(parameters);
            ProjectIdentifier = _currentItem.ProjectIdentifier;

            // An empty identifier means no load and no pull; the page stays as the base left it.
            if (_currentItem.IsEmpty())
            {
                return;
            }

            // LoadSubmittalAsync catches only cancellation; any other exception from the load
            // reaches this async void method.
            await LoadSubmittalAsync();
            // The stored copy shows first; the pull refreshes it and the sync event loads it again.
            SyncManager.StartBackgroundPull<Submittal, ProjectItemIdentifier>(_currentItem);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Back from the revision list: the detail moves on to the revision picked there.
            if (parameters.TryGetValue("RevisionSelected", out ProjectItemIdentifier revision))
            {
                // Moves the identifier to the picked revision; the reload below runs only when
                // this is not a new navigation.
                UpdateCurrentItemIdentifier(revision);
            }

            // Back from an action page, the form or the revision list: the submittal may have
            // changed.
            if (!IsNewNavigation(parameters) && !_currentItem.IsEmpty())
            {
                await LoadSubmittalAsync();
            }
        }

        public override void Destroy()
        {
            base.Destroy();
            // Cancels without disposing or replacing the source; the Cts comment explains what
            // that means for later loads.
            _cts?.Cancel();
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);

            // Loads only once posting has finished and the identifier names this submittal.
            subscriber.Subscribe<PostProjectItemEvent, ProjectItemPostStateChanged>(async x =>
            {
                if (!x.IsPosting && IsCurrentItem(x.ProjectItemIdentifier))
                {
                    await LoadSubmittalAsync();
                }
            });

            // A pull of this submittal's data (not of the project's list or packages) shows anew.
            subscriber.Subscribe<SubmittalSyncSuccessfulEvent, SubmittalSyncKey>(async x =>
            {
                // A sync of the submittal list or the packages does not reload; any other key
                // does, whichever submittal it was for.
                if (x != SubmittalSyncKey.Submittals && x != SubmittalSyncKey.Packages && !_currentItem.IsEmpty())
                {
                    await LoadSubmittalAsync();
                }
            });

            // A revision replaces this submittal: the detail moves on to the new one.
            subscriber.Subscribe<RevisionCreatedEvent, ProjectItemRevisionCreated>(async x =>
            {
                // Only a revision of the submittal shown here moves the page; the identifier
                // changes before the load, so the load reads the new revision.
                if (IsCurrentItem(x.PreviousProjectItemIdentifier))
                {
                    UpdateCurrentItemIdentifier(x.ProjectItemIdentifier);
                    await LoadSubmittalAsync();
                }
            });
        }

        /// <summary>
        /// Maps each filtered submittal in the project to its identifier for the base class.
        /// </summary>
        protected override async Task<List<ProjectItemIdentifier>> GetEntityList(int projectId)
        {
            var submittals = await SubmittalService.GetFilteredSubmittalsAsync(projectId, Cts.Token).ConfigureAwait(false);
            return submittals.Select(x => new ProjectItemIdentifier(x)).ToList();
        }

        protected override async Task AddRelatedRecords(List<RelatedRecord> records)
        {
            // The new records are created for the current submittal, and then the related-record
            // list is refreshed.
            await RelatedRecordService.CreateRelatedRecords(_currentItem, records, Cts.Token).ConfigureAwait(false);
            await UpdateRelatedRecordsAsync();
        }

        /// <summary>
        /// Another entity type never matches; an ItemId of 0 is never compared, and the client ids
        /// are compared whenever the server ids do not match. For example, (Submittal, 42) matches
        /// a current item with ItemId 42.
        /// </summary>
        private bool IsCurrentItem(ProjectItemIdentifier identifier) =>
            identifier.ItemEntityType == WorkItemEntityType.Submittal
            && ((identifier.ItemId != 0 && identifier.ItemId == _currentItem.ItemId) || identifier.ItemClientId == _currentItem.ItemClientId);

        /// <summary>
        /// Reads the submittal and everything shown with it from the device. A submittal that is
        /// not stored (yet) shows the cannot-load state.
        /// </summary>
        public async Task LoadSubmittalAsync()
        {
            try
            {
                // Only cancellation is caught here; other exceptions go on to the caller.
                await ReadSubmittalAsync().ConfigureAwait(false);
            }
            // A load cut off because the page is gone (Destroy cancelled the token) ends quietly.
            catch (OperationCanceledException)
            {
            }
        }

        private async Task ReadSubmittalAsync()
        {
            // The token is read once, so every step of this load uses the same one even if the
            // source is cancelled part way through.
            IsLoading = true;
            var token = Cts.Token;
            var submittal = await SubmittalService.GetExpandedSubmittalAsync(_currentItem, token).ConfigureAwait(false);

            // No stored submittal: the cannot-load state is queued on the main thread and loading
            // ends without touching the other properties.
            if (submittal == null)
            {
                Device.BeginInvokeOnMainThread(ShowCantLoad);
                IsLoading = false;
                return;
            }

            // The identifier takes the server id once the submittal has one.
            UpdateCurrentItemIdentifier(new ProjectItemIdentifier(submittal));
            var enterpriseId = submittal.EnterpriseId;
            // The custom states are read with the resource type "state" and later turn the numeric
            // state into its display name.
            var states = await SubmittalCustomResourceService.GetCustomResourcesByResourceTypeAsync(enterpriseId, "state", token).ConfigureAwait(false);
            var fieldLabels = await SubmittalCustomResourceService.GetSubmittalCustomFieldLabels(enterpriseId, token).ConfigureAwait(false);
            var actionLabels = await SubmittalCustomResourceService.GetSubmittalCustomActionLabels(enterpriseId, token).ConfigureAwait(false);
            // Built with the action and field labels so that each action's text follows the
            // enterprise's naming.
            var actionBar = new SubmittalActionBar(submittal, TeamNavigationService, SubmittalRoleService, SubmittalWorkflowActionService, actionLabels, fieldLabels);

            var reviewers = await SubmittalService.GetAdditionalReviewers(_currentItem, token).ConfigureAwait(false);
            var approvers = await SubmittalService.GetAdditionalApprovers(_currentItem, token).ConfigureAwait(false);
            var participants = await SubmittalService.GetParticipantDisplayNameStrings(_currentItem, token).ConfigureAwait(false);
            var comments = await SubmittalService.GetSubmittalComments(submittal.Id, token).ConfigureAwait(false);
            var history = await SubmittalService.GetSubmittalHighlightActivityLogs(submittal.Id, token).ConfigureAwait(false);

            var canEdit = await SubmittalRoleService.CheckIfUserCanEdit(submittal.Id, token).ConfigureAwait(false);
            var canComment = await SubmittalRoleService.CheckIfUserCanAddComments(submittal.Id, token).ConfigureAwait(false);
            // One check decides both adding and removing related records.
            var canRelate = await SubmittalRoleService.CheckIfUserCanAddRelatedRecords(submittal.Id, token).ConfigureAwait(false);
            var canAddImages = await SubmittalRoleService.CheckIfUserCanAddImagesAsync(submittal.Id, token).ConfigureAwait(false);
            var canDeleteImages = await SubmittalRoleService.CheckIfUserCanDeleteImagesAsync(submittal.Id, token).ConfigureAwait(false);
            // The || skips the workflow action query when the submittal itself is already waiting
            // to be sent.
            var isPendingSend = submittal.IsPendingSend
                || await SubmittalWorkflowActionService.IsSubmittalPendingSend(submittal.Id, token).ConfigureAwait(false);

            // Awaited, so the bound properties are set before the attachments and related records
            // refresh below.
            await Device.InvokeOnMainThreadAsync(() =>
            {
                Submittal = submittal;
                Title = submittal.Title;
                State = SubmittalCustomResourceService.GetStateDisplayString(submittal.State, states);
                FieldLabels = fieldLabels;
                // The state is cast to int to pick the action bar actions for that state.
                ActionBarActions = actionBar.GetActionBarActions((int)submittal.State);
                AdditionalReviewers = new ObservableCollection<AdditionalAssignment>(reviewers.Select(x => x.AdditionalReviewerToAssignment()));
                AdditionalApprovers = new ObservableCollection<AdditionalAssignment>(approvers.Select(x => x.AdditionalApproverToAssignment()));
                ParticipantNames = string.Join(", ", participants);
                Comments = new ObservableCollection<Comment>(comments);
                HighlightActivityLogs = history;
                CanEdit = canEdit;
                CanComment = canComment;
                CanAddRelatedRecord = canRelate;
                CanRemoveRelatedRecord = canRelate;
                IsPendingSend = isPendingSend;
                IsEntityActionEnabled = canEdit;
                // The right button is hidden without edit rights, so the edit form cannot be
                // reached from here.
                SetRightButtonVisibility(canEdit);
                ShowEntity();
            });

            // Created on the first load that gets this far and reused by every later load.
            AttachmentListViewModel = AttachmentListViewModel ?? new AttachmentListViewModel(AttachmentService, StateRestoreService, SyncManager, PageDialogService, RuntimePlatformService, TeamNavigationService, EventAggregator);
            await AttachmentListViewModel.InitializeForView(new AttachmentListArgs
            {
                EntityIdentifier = _currentItem,
                EntityType = AttachmentEntityType.Submittal,
                HasAddPermission = canAddImages,
                HasDeletePermission = canDeleteImages
            }, token).ConfigureAwait(false);

            // Related records and the recent-records entry follow the attachments.
            await UpdateRelatedRecordsAsync().ConfigureAwait(false);
            await MarkRecentRecord(submittal.CreateRecentRecord()).ConfigureAwait(false);
            // Loading ends and completion is announced only after every step above has finished.
            IsLoading = false;
            EventAggregator.GetEvent<ViewModelInitializationCompletedEvent>().Publish();
        }

        /// <summary>
        /// Adds the comment typed in the rich text editor and clears the editor.
        /// </summary>
        private async Task PostCommentAsync()
        {
            if (Submittal == null || CommentRichText == null)
            {
                return;
            }

            // Sent with the shared cancellation token; the result is applied on the main thread.
            var comment = await SubmittalService.AddComment(Submittal, CommentRichText, Cts.Token).ConfigureAwait(false);
            Device.BeginInvokeOnMainThread(() =>
            {
                // A null result adds nothing, but the editor is cleared either way.
                if (comment != null)
                {
                    Comments.Insert(0, comment);
                }

                CommentRichText = null;
            });
        }
    }
}
