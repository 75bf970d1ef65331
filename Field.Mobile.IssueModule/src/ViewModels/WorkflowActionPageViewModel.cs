/*
 * Backs the page that applies one workflow step to an issue. Initialize reads the issue identifier
 * and the step from the navigation parameters, loads the issue and its participants through
 * IIssueService, and for a response or completion preselects the issue's responsible party. The
 * pickers and the rich-text editor open as modal pages, and each result comes back through
 * OnNavigatedTo, which writes it into the matching property. _listIsOpen stops a second picker
 * from opening before the first one returns. Send passes the collected values to the service call
 * for the step and pops the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.IssueModule.Enums;
using Field.Mobile.IssueModule.Extensions;
using Field.Mobile.IssueModule.Services.Interfaces;
using Field.Models;
using Field.Strings;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.IssueModule.ViewModels
{
    /// <summary>
    /// One state change of an issue (the "WorkflowAction" parameter): forward, assign, respond,
    /// complete, complete and close, or close, with the people to copy and an optional comment.
    /// </summary>
    public class WorkflowActionPageViewModel : BaseNavigationAwareViewModel<IIssueNavigationService>
    {
        /// <summary>
        /// Token for the loads in Initialize; Destroy cancels it and swaps in a fresh source.
        /// </summary>
        private CancellationTokenSource _cts = new CancellationTokenSource();
        /// <summary>
        /// Set in Initialize; OpenList and OpenCCSelection read its ProjectIdentifier, so both
        /// depend on Initialize having run.
        /// </summary>
        private ProjectItemIdentifier _issueIdentifier;
        /// <summary>
        /// Set before a picker is pushed and cleared on any return to the page, so a double tap on
        /// a picker command pushes only one modal.
        /// </summary>
        private bool _listIsOpen;
        private IIssueService _issueService;
        private Issue _issue;
        private IssueStateChangeAction _action;
        private Assignment _toAssignment;
        private StatusCode _selectedStatusCode;
        private RichText _commentRichText;
        private DateTime? _selectedDueBy;
        /// <summary>
        /// Notification starts on, and every service call in Send receives this value.
        /// </summary>
        private bool _notifyRecipients = true;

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

        public IssueStateChangeAction Action
        {
            get => _action;
            private set
            {
                if (_action == value) return;
                _action = value;
                RaisePropertyChanged(nameof(Action));
                // ActionTitle, the visibility flags and IsRightButtonEnabled are all derived from
                // Action, so their bindings are refreshed here whenever the step changes.
                RaisePropertyChanged(nameof(ActionTitle));
                RaisePropertyChanged(nameof(IsToVisible));
                RaisePropertyChanged(nameof(IsDueDateVisible));
                RaisePropertyChanged(nameof(IsStatusVisible));
                RaisePropertyChanged(nameof(IsRightButtonEnabled));
            }
        }

        public string ActionTitle
        {
            get
            {
                // Maps the step to its localized caption; a value outside the six steps gives an
                // empty title.
                switch (Action)
                {
                    case IssueStateChangeAction.Forward: return IssueLocalization.Forward;
                    case IssueStateChangeAction.Assign: return IssueLocalization.Assign;
                    case IssueStateChangeAction.Respond: return IssueLocalization.Respond;
                    case IssueStateChangeAction.Complete: return IssueLocalization.MarkComplete;
                    case IssueStateChangeAction.CompleteAndClose: return IssueLocalization.MarkComplete_And_Close;
                    case IssueStateChangeAction.Close: return IssueLocalization.Close;
                    default: return string.Empty;
                }
            }
        }

        /// <summary>
        /// Closing steps go to nobody; the others need someone to hand the issue to.
        /// </summary>
        public bool IsToVisible => Action != IssueStateChangeAction.CompleteAndClose && Action != IssueStateChangeAction.Close;

        /// <summary>
        /// Only assigning takes a due date.
        /// </summary>
        public bool IsDueDateVisible => Action == IssueStateChangeAction.Assign;

        /// <summary>
        /// Only the closing steps take a status code.
        /// </summary>
        public bool IsStatusVisible => !IsToVisible;

        public Assignment ToAssignment
        {
            get => _toAssignment;
            set
            {
                if (Equals(_toAssignment, value)) return;
                _toAssignment = value;
                RaisePropertyChanged(nameof(ToAssignment));
                // The button state depends on ToAssignment, so it is re-evaluated on every change.
                RaisePropertyChanged(nameof(IsRightButtonEnabled));
            }
        }

        public StatusCode SelectedStatusCode
        {
            get => _selectedStatusCode;
            set
            {
                // No button state depends on this, so a closing step can be sent with no status
                // code, and Send then passes a null id.
                if (Equals(_selectedStatusCode, value)) return;
                _selectedStatusCode = value;
                RaisePropertyChanged(nameof(SelectedStatusCode));
            }
        }

        public DateTime? SelectedDueBy
        {
            get => _selectedDueBy;
            set
            {
                // Send converts this with the DateTimeOffset(DateTime) constructor, whose offset
                // follows the value's Kind.
                if (Equals(_selectedDueBy, value)) return;
                _selectedDueBy = value;
                RaisePropertyChanged(nameof(SelectedDueBy));
            }
        }

        public bool NotifyRecipients
        {
            get => _notifyRecipients;
            set
            {
                if (_notifyRecipients == value) return;
                _notifyRecipients = value;
                RaisePropertyChanged(nameof(NotifyRecipients));
            }
        }

        /// <summary>
        /// Send is offered once the step has what it needs: someone to hand the issue to, unless
        /// it closes.
        /// </summary>
        public new bool IsRightButtonEnabled => Issue != null && (!IsToVisible || ToAssignment != null);

        /// <summary>
        /// The CC list: filled with the issue's participants in Initialize and replaced as a whole
        /// by the participant picker's result.
        /// </summary>
        public ObservableRangeCollection<Assignment> ParticipantAssignmentList { get; } = new ObservableRangeCollection<Assignment>();

        public RichText CommentRichText
        {
            get => _commentRichText;
            set
            {
                if (Equals(_commentRichText, value)) return;
                _commentRichText = value;
                RaisePropertyChanged(nameof(CommentRichText));
                // Comment is derived from the rich text's HTML, so it is raised together with it.
                RaisePropertyChanged(nameof(Comment));
            }
        }

        public string Comment => CommentRichText?.HtmlText;

        private ICommand _closeCommand;
        /// <summary>
        /// Leaves without sending; the view model stores nothing on this path.
        /// </summary>
        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new Command(async () => await TeamNavigationService.Pop()));

        private ICommand _completeCommand;
        /// <summary>
        /// A plain Command with no CanExecute, so Send checks IsRightButtonEnabled itself.
        /// </summary>
        public ICommand CompleteCommand => _completeCommand ?? (_completeCommand = new Command(async () => await Send()));

        private ICommand _openToListCommand;
        /// <summary>
        /// The current To selection is passed as the preselected item; the chosen value comes back
        /// to OnNavigatedTo.
        /// </summary>
        public ICommand OpenToListCommand => _openToListCommand ?? (_openToListCommand = new DelegateCommand(async () => await OpenList(SelectionListType.ToAssignment, ToAssignment, null)));

        private ICommand _openStatusCodeListCommand;
        public ICommand OpenStatusCodeListCommand => _openStatusCodeListCommand ?? (_openStatusCodeListCommand = new DelegateCommand(async () => await OpenList(SelectionListType.StatusCode, SelectedStatusCode, "ISSUE")));

        private ICommand _openCCSelectionCommand;
        public ICommand OpenCCSelectionCommand => _openCCSelectionCommand ?? (_openCCSelectionCommand = new DelegateCommand(async () => await OpenCCSelection()));

        private ICommand _openCommentRichEditorCommand;
        /// <summary>
        /// Passes the current HTML, or null, with the key CommentRichTextString that OnNavigatedTo
        /// reads back; unlike the pickers, this command does not set _listIsOpen.
        /// </summary>
        public ICommand OpenCommentRichEditorCommand => _openCommentRichEditorCommand ?? (_openCommentRichEditorCommand =
            new DelegateCommand(async () => await TeamNavigationService.PushRichTextEditor(CommentRichText?.HtmlText, "CommentRichTextString")));

        private ICommand _openDatePickerCommand;
        /// <summary>
        /// Seeds today when no date is set, so the picker opens on a date.
        /// </summary>
        public ICommand OpenDatePickerCommand => _openDatePickerCommand ?? (_openDatePickerCommand = new Command(() => SelectedDueBy = SelectedDueBy ?? TimeProvider.Current.Now.Date));

        private ICommand _clearDateSelectedCommand;
        public ICommand ClearDateSelectedCommand => _clearDateSelectedCommand ?? (_clearDateSelectedCommand = new Command(() => SelectedDueBy = null));

        /// <summary>
        /// IssueService is not a constructor parameter; Unity supplies it through the [Dependency]
        /// property.
        /// </summary>
        public WorkflowActionPageViewModel(INavigationService navigationService,
            IIssueNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        { }

        /// <summary>
        /// async void, so the page can show before the loads finish; until Issue is set,
        /// IsRightButtonEnabled is false and Send returns at once.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            _issueIdentifier = parameters.GetProjectItemIdentifierFromParams(Field.DTOs.Enums.WorkItemEntityType.Issue);
            SetEnterpriseModuleNames(_issueIdentifier.EnterpriseId);
            Action = parameters.TryGetParameterWithDefault<IssueStateChangeAction>("WorkflowAction");

            var issue = await IssueService.GetExpandedIssueAsync(_issueIdentifier, _cts.Token);
            // Participants are fetched only when the issue exists; a missing issue or a null
            // result leaves the CC list empty.
            var participants = issue == null ? null : await IssueService.GetIssueParticipantAssignments(_issueIdentifier, _cts.Token);
            ParticipantAssignmentList.ReplaceRange(participants ?? new List<Assignment>());

            // A response or a completion goes back to the responsible party, so it is offered
            // first.
            if (issue != null && (Action == IssueStateChangeAction.Respond || Action == IssueStateChangeAction.Complete)
                && issue.ResponsibleAssignmentId.HasValue)
            {
                // Built from the issue's responsible fields rather than looked up, so it carries
                // only id, type and name.
                ToAssignment = new Assignment
                {
                    AssignmentId = issue.ResponsibleAssignmentId.Value,
                    AssignmentType = issue.ResponsibleAssignmentType,
                    Name = issue.ResponsibleContactName
                };
            }

            Issue = issue;
            // The Issue setter does not raise IsRightButtonEnabled, so it is raised here once
            // Issue and ToAssignment both hold their final values.
            RaisePropertyChanged(nameof(IsRightButtonEnabled));
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Initialize handles the first arrival; the rest of this method handles returns to the
            // page.
            if (IsNewNavigation(parameters))
                return;

            // Any return re-enables the pickers, including one that carries none of the keys
            // below.
            _listIsOpen = false;

            // Each picker and the editor hand their result back under their own key.
            if (parameters.TryGetValue("SelectedToAssignment", out Assignment toAssignment))
            {
                ToAssignment = toAssignment;
            }
            else if (parameters.TryGetValue("SelectedStatusCode", out StatusCode statusCode))
            {
                SelectedStatusCode = statusCode;
            }
            else if (parameters.TryGetValue("SelectedParticipants", out List<Assignment> participantAssignments))
            {
                // A null list from the picker empties the CC list instead of keeping the old one.
                ParticipantAssignmentList.ReplaceRange(participantAssignments ?? new List<Assignment>());
            }
            else if (parameters.TryGetValue("CommentRichTextString", out RichText result))
            {
                // A result without HTML is stored as null, so Comment becomes null and the editor
                // next opens empty.
                CommentRichText = result?.HtmlText != null ? result : null;
            }
        }

        public override void Destroy()
        {
            base.Destroy();

            // Cancels any load still running from Initialize before disposing, and creates a new
            // source so that later reads of _cts.Token do not hit a disposed one.
            _cts.Cancel();
            _cts.Dispose();
            _cts = new CancellationTokenSource();
        }

        private async Task OpenList(SelectionListType listType, object currentSelection, object listParam)
        {
            if (_listIsOpen)
                return;

            _listIsOpen = true;
            // The current selection is wrapped in a one-item list even when it is null.
            await TeamNavigationService.PushSelectionListModal(_issueIdentifier.ProjectIdentifier, listType, new List<object> { currentSelection }, null, false, listParam);
        }

        private async Task OpenCCSelection()
        {
            if (_listIsOpen)
                return;

            _listIsOpen = true;
            // Hands over a copy of the CC list and the key SelectedParticipants under which
            // OnNavigatedTo expects the answer.
            await TeamNavigationService.PushParticipantListModal(_issueIdentifier.ProjectIdentifier, ParticipantAssignmentList.ToList(), FieldLocalization.CC, "SelectedParticipants");
        }

        /// <summary>
        /// Stores the step through the issue service, which queues it for the next push, then
        /// returns to the issue.
        /// </summary>
        private async Task Send()
        {
            // Guards against the commands, which have no CanExecute: with no issue, or with no To
            // for a non-closing step, nothing is sent.
            if (!IsRightButtonEnabled)
                return;

            var participants = ParticipantAssignmentList.ToList();
            // Null when no status code was picked; only the two closing calls use it.
            long? statusCode = SelectedStatusCode?.Id;
            switch (Action)
            {
                case IssueStateChangeAction.Forward:
                    await IssueService.ForwardIssue(Issue, ToAssignment, participants, CommentRichText, NotifyRecipients);
                    break;
                case IssueStateChangeAction.Assign:
                    // Only Assign sends a due date, so SelectedDueBy is ignored by every other
                    // step.
                    await IssueService.AssignIssue(Issue, ToAssignment, participants, CommentRichText, SelectedDueBy.HasValue ? new DateTimeOffset(SelectedDueBy.Value) : (DateTimeOffset?)null, NotifyRecipients);
                    break;
                case IssueStateChangeAction.Respond:
                    await IssueService.RespondToIssue(Issue, ToAssignment, participants, CommentRichText, NotifyRecipients);
                    break;
                case IssueStateChangeAction.Complete:
                    await IssueService.CompleteIssue(Issue, ToAssignment, participants, CommentRichText, NotifyRecipients);
                    break;
                case IssueStateChangeAction.CompleteAndClose:
                    // The closing steps take no ToAssignment; they take the status id instead.
                    await IssueService.CompleteAndCloseIssue(Issue, participants, CommentRichText, statusCode, NotifyRecipients);
                    break;
                case IssueStateChangeAction.Close:
                    await IssueService.CloseIssue(Issue, participants, CommentRichText, statusCode, NotifyRecipients);
                    break;
                default:
                    // An unknown step sends nothing, records no telemetry and stays on the page.
                    return;
            }

            // Reached only after the service call returns, so an exception from it skips both the
            // telemetry and the navigation back.
            Issue.AddTelemetryEvent("ItemDetail", ActionTitle);
            await TeamNavigationService.Pop();
        }
    }
}
