/*
 * Drives a page where the user carries out one submittal workflow action and sends it. Initialize
 * takes an action-bar action from the navigation parameters, loads the expanded submittal, builds
 * a SubmittalWorkflowAction from it, and copies field titles, visibility and required flags from
 * the action before loading the current assignees and the CC, approver and reviewer lists. Picker
 * and editor modals return their results through named navigation parameters, which OnNavigatedTo
 * applies before rebuilding the workflow action and recomputing CanSave. SendAsync rebuilds and
 * validates the action, adds status code, comment and notify flag, hands it to the workflow
 * service, records telemetry and pops the page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Field.Mobile.SubmittalModule.ViewModels.Controls.SubmittalActionBar;
using Field.Models;
using Field.Strings;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;
using Field.Mobile.SubmittalModule.Extensions;

namespace Field.Mobile.SubmittalModule.ViewModels
{
    public class SubmittalActionPageViewModel : BaseNavigationAwareViewModel<ISubmittalNavigationService>
    {
        /// <summary>
        /// Set once in Initialize from the "ActionBarAction" parameter. Nearly every other member
        /// reads it without a null check, so the page needs that parameter on its first navigation.
        /// </summary>
        ISubmittalActionBarAction _submittalBarAction;

        ISubmittalWorkflowActionService _submittalWorkflowService;
        /// <summary>
        /// Unity fills [Dependency] properties by property injection after construction. Initialize
        /// uses these services, so injection must finish before Prism calls it.
        /// </summary>
        [Dependency]
        public ISubmittalWorkflowActionService SubmittalWorkflowActionService
        {
            get => _submittalWorkflowService;
            // Returning early on an equal value stops a PropertyChanged event from being raised
            // when nothing changed. The same guard is used in every setter below.
            set
            {
                if (Equals(_submittalWorkflowService, value))
                {
                    return;
                }

                _submittalWorkflowService = value;
                RaisePropertyChanged(nameof(SubmittalWorkflowActionService));
            }
        }

        IAssignmentService _assignmentService;
        [Dependency]
        public IAssignmentService AssignmentService
        {
            get => _assignmentService;
            set
            {
                if (Equals(_assignmentService, value))
                {
                    return;
                }

                _assignmentService = value;
                RaisePropertyChanged(nameof(AssignmentService));
            }
        }

        ISubmittalService _submittalService;
        [Dependency]
        public ISubmittalService SubmittalService
        {
            get => _submittalService;
            set
            {
                if (Equals(_submittalService, value))
                {
                    return;
                }

                _submittalService = value;
                RaisePropertyChanged(nameof(SubmittalService));
            }
        }

        IProjectService _projectService;
        [Dependency]
        public IProjectService ProjectService
        {
            get => _projectService;
            set
            {
                if (Equals(_projectService, value))
                {
                    return;
                }

                _projectService = value;
                RaisePropertyChanged(nameof(ProjectService));
            }
        }

        /// <summary>
        /// Replaced rather than mutated on each rebuild, in Initialize, OnNavigatedTo and
        /// SendAsync. SendAsync then fills the status, comment and notify fields on the instance it
        /// just built.
        /// </summary>
        SubmittalWorkflowAction _submittalWorkflowAction;
        public SubmittalWorkflowAction SubmittalWorkflowAction
        {
            get => _submittalWorkflowAction;
            set
            {
                if (Equals(_submittalWorkflowAction, value))
                {
                    return;
                }

                _submittalWorkflowAction = value;
                RaisePropertyChanged(nameof(SubmittalWorkflowAction));
            }
        }

        Submittal _submittal;
        public Submittal Submittal
        {
            get => _submittal;
            set
            {
                if (Equals(_submittal, value))
                {
                    return;
                }

                _submittal = value;
                RaisePropertyChanged(nameof(Submittal));
            }
        }

        string _title;
        public string Title
        {
            get => _title;
            set
            {
                // An ordinal comparison, so a value that differs only in case or culture still
                // raises a change.
                if (string.Equals(_title, value, StringComparison.Ordinal))
                {
                    return;
                }

                _title = value;
                RaisePropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// Starts true, while the other visibility and requirement flags start false until
        /// SetVMInitialProperties sets them.
        /// </summary>
        bool _canChangeItemOwnerField = true;
        public bool CanChangeItemOwnerField
        {
            get => _canChangeItemOwnerField;
            set
            {
                if (_canChangeItemOwnerField == value)
                {
                    return;
                }

                _canChangeItemOwnerField = value;
                RaisePropertyChanged(nameof(CanChangeItemOwnerField));
            }
        }

        bool _canChangeAdditionalAssignmentField = true;
        public bool CanChangeAdditionalAssignmentField
        {
            get => _canChangeAdditionalAssignmentField;
            set
            {
                if (_canChangeAdditionalAssignmentField == value)
                {
                    return;
                }

                _canChangeAdditionalAssignmentField = value;
                RaisePropertyChanged(nameof(CanChangeAdditionalAssignmentField));
            }
        }

        bool _canSave;
        public bool CanSave
        {
            get => _canSave;
            set
            {
                if (_canSave == value)
                {
                    return;
                }

                _canSave = value;
                RaisePropertyChanged(nameof(CanSave));
            }
        }

        bool _areCCsVisible;
        public bool AreCCsVisible
        {
            get => _areCCsVisible;
            set
            {
                if (_areCCsVisible == value)
                {
                    return;
                }

                _areCCsVisible = value;
                RaisePropertyChanged(nameof(AreCCsVisible));
            }
        }
        /// <summary>
        /// Getter-only, so bindings always keep the same instance. Its contents change in place
        /// through ReplaceRange in SetVMInitialProperties and through Clear and Add in
        /// OnNavigatedTo.
        /// </summary>
        public ObservableRangeCollection<Assignment> CCList { get; } = new ObservableRangeCollection<Assignment>();

        bool _areAdditionalApproversVisible;
        public bool AreAdditionalApproversVisible
        {
            get => _areAdditionalApproversVisible;
            set
            {
                if (_areAdditionalApproversVisible == value)
                {
                    return;
                }

                _areAdditionalApproversVisible = value;
                RaisePropertyChanged(nameof(AreAdditionalApproversVisible));
            }
        }
        public ObservableRangeCollection<Assignment> AdditionalApproverList { get; } = new ObservableRangeCollection<Assignment>();


        bool _areAdditionalReviewersVisible;
        public bool AreAdditionalReviewersVisible
        {
            get => _areAdditionalReviewersVisible;
            set
            {
                if (_areAdditionalReviewersVisible == value)
                {
                    return;
                }

                _areAdditionalReviewersVisible = value;
                RaisePropertyChanged(nameof(AreAdditionalReviewersVisible));
            }
        }
        public ObservableRangeCollection<Assignment> AdditionalReviewerList { get; } = new ObservableRangeCollection<Assignment>();

        bool _isStatusCodeVisible;
        public bool IsStatusCodeVisible
        {
            get => _isStatusCodeVisible;
            set
            {
                if (_isStatusCodeVisible == value)
                {
                    return;
                }

                _isStatusCodeVisible = value;
                RaisePropertyChanged(nameof(IsStatusCodeVisible));
            }
        }

        string _additionalAssignmentTitle;
        public string AdditionalAssignmentTitle
        {
            get => _additionalAssignmentTitle;
            set
            {
                if (string.Equals(_additionalAssignmentTitle, value, StringComparison.Ordinal))
                {
                    return;
                }

                _additionalAssignmentTitle = value;
                RaisePropertyChanged(nameof(AdditionalAssignmentTitle));
            }
        }

        bool _isAdditionalAssignmentRequired;
        public bool IsAdditionalAssignmentRequired
        {
            get => _isAdditionalAssignmentRequired;
            set
            {
                if (_isAdditionalAssignmentRequired == value)
                {
                    return;
                }

                _isAdditionalAssignmentRequired = value;
                RaisePropertyChanged(nameof(IsAdditionalAssignmentRequired));
            }
        }

        bool _isAdditionalAssignmentVisible;
        public bool IsAdditionalAssignmentVisible
        {
            get => _isAdditionalAssignmentVisible;
            set
            {
                if (_isAdditionalAssignmentVisible == value)
                {
                    return;
                }

                _isAdditionalAssignmentVisible = value;
                RaisePropertyChanged(nameof(IsAdditionalAssignmentVisible));
            }
        }

        string _toAssignmentTitle;
        public string ToAssignmentTitle
        {
            get => _toAssignmentTitle;
            set
            {
                if (string.Equals(_toAssignmentTitle, value, StringComparison.Ordinal))
                {
                    return;
                }

                _toAssignmentTitle = value;
                RaisePropertyChanged(nameof(ToAssignmentTitle));
            }
        }

        bool _isToAssignmentRequired;
        public bool IsToAssignmentRequired
        {
            get => _isToAssignmentRequired;
            set
            {
                if (_isToAssignmentRequired == value)
                {
                    return;
                }

                _isToAssignmentRequired = value;
                RaisePropertyChanged(nameof(IsToAssignmentRequired));
            }
        }

        bool _isToAssignmentVisible;
        public bool IsToAssignmentVisible
        {
            get => _isToAssignmentVisible;
            set
            {
                if (_isToAssignmentVisible == value)
                {
                    return;
                }

                _isToAssignmentVisible = value;
                RaisePropertyChanged(nameof(IsToAssignmentVisible));
            }
        }

        bool _datePickerIsVisible;
        public bool DatePickerIsVisible
        {
            get => _datePickerIsVisible;
            set
            {
                if (_datePickerIsVisible == value)
                {
                    return;
                }

                _datePickerIsVisible = value;
                RaisePropertyChanged(nameof(DatePickerIsVisible));
            }
        }

        string _dueDateTitle;
        public string DueDateTitle
        {
            get => _dueDateTitle;
            set
            {
                if (string.Equals(_dueDateTitle, value, StringComparison.Ordinal))
                {
                    return;
                }

                _dueDateTitle = value;
                RaisePropertyChanged(nameof(DueDateTitle));
            }
        }

        bool _isDueDateFieldVisible;
        public bool IsDueDateFieldVisible
        {
            get => _isDueDateFieldVisible;
            set
            {
                if (_isDueDateFieldVisible == value)
                {
                    return;
                }

                _isDueDateFieldVisible = value;
                RaisePropertyChanged(nameof(IsDueDateFieldVisible));
            }
        }

        RichText _commentRichText;
        public RichText CommentRichText
        {
            get => _commentRichText;
            set
            {
                if (Equals(_commentRichText, value))
                {
                    return;
                }

                _commentRichText = value;
                RaisePropertyChanged(nameof(CommentRichText));
            }
        }

        Assignment _toAssignment;
        public Assignment ToAssignment
        {
            get => _toAssignment;
            set
            {
                if (Equals(_toAssignment, value))
                {
                    return;
                }

                _toAssignment = value;
                RaisePropertyChanged(nameof(ToAssignment));
            }
        }

        Assignment _additionalAssignment;
        public Assignment AdditionalAssignment
        {
            get => _additionalAssignment;
            set
            {
                if (Equals(_additionalAssignment, value))
                {
                    return;
                }

                _additionalAssignment = value;
                RaisePropertyChanged(nameof(AdditionalAssignment));
            }
        }

        bool _notifyRecipients;
        public bool NotifyRecipients
        {
            get => _notifyRecipients;
            set
            {
                if (_notifyRecipients == value)
                {
                    return;
                }

                _notifyRecipients = value;
                // Also raises a change for the toggle command property, so bindings to that
                // command are evaluated again each time the flag flips.
                RaisePropertyChanged(nameof(ToggleNotifyRecipientsCommand));
                RaisePropertyChanged(nameof(NotifyRecipients));
            }
        }

        StatusCode _statusCode;
        public StatusCode SelectedStatusCode
        {
            get => _statusCode;
            set
            {
                if (Equals(_statusCode, value))
                {
                    return;
                }

                _statusCode = value;
                RaisePropertyChanged(nameof(SelectedStatusCode));
            }
        }

        DateTime? _selectedDateTime;
        public DateTime? SelectedDateTime
        {
            get => _selectedDateTime;
            set
            {
                if (Equals(_selectedDateTime, value))
                {
                    return;
                }

                _selectedDateTime = value;
                RaisePropertyChanged(nameof(SelectedDateTime));
            }
        }

        Command _openToListCommand;
        /// <summary>
        /// Each command is created lazily on first access and then cached in its field. The
        /// "SelectedToAssignment" back key is the name OnNavigatedTo reads when the picker returns.
        /// </summary>
        public Command OpenToListCommand => _openToListCommand ?? (_openToListCommand = new Command(async () =>
        {
            await OpenList(SelectionListType.ToAssignment, ToAssignment, null, "SelectedToAssignment");
        }));

        Command _openAdditionalAssignmentListCommand;
        /// <summary>
        /// Uses the same ToAssignment list type as the To field. The separate back key,
        /// "SelectedAdditionalAssignment", is what sends the pick to AdditionalAssignment rather
        /// than ToAssignment.
        /// </summary>
        public Command OpenAdditionalAssignmentListCommand => _openAdditionalAssignmentListCommand ?? (_openAdditionalAssignmentListCommand = new Command(async () =>
        {
            await OpenList(SelectionListType.ToAssignment, AdditionalAssignment, null, "SelectedAdditionalAssignment");
        }));

        ICommand _toggleNotifyRecipientsCommand;
        /// <summary>
        /// Flips NotifyRecipients. SendAsync copies the flag onto the workflow action.
        /// </summary>
        public ICommand ToggleNotifyRecipientsCommand => _toggleNotifyRecipientsCommand ?? (_toggleNotifyRecipientsCommand = new Command(() => NotifyRecipients = !NotifyRecipients));

        Command _openCCSelectionCommand;
        /// <summary>
        /// ToList gives a List&lt;Assignment&gt; snapshot, which the cast in OpenRecipientSelection
        /// needs. Modal edits return through "SelectedParticipants" and do not touch CCList
        /// directly.
        /// </summary>
        public Command OpenCCSelectionCommand => _openCCSelectionCommand ?? (_openCCSelectionCommand = new Command(() => OpenRecipientSelection(SelectionListType.Participant, "SelectedParticipants", CCList.ToList(), FieldLocalization.CC)));

        Command _openAdditionalApproverSelectionCommand;
        public Command OpenAdditionalApproverSelectionCommand => _openAdditionalApproverSelectionCommand ?? (_openAdditionalApproverSelectionCommand = new Command(() => OpenRecipientSelection(SelectionListType.AdditionalApprovers, "SelectedAdditionalApprovers", AdditionalApproverList.ToList(), FieldLocalization.AdditionalApprovers)));

        Command _openAdditionalReviewerSelectionCommand;
        public Command OpenAdditionalReviewerSelectionCommand => _openAdditionalReviewerSelectionCommand ?? (_openAdditionalReviewerSelectionCommand = new Command(() => OpenRecipientSelection(SelectionListType.AdditionalReviewers, "SelectedAdditionalReviewers", AdditionalReviewerList.ToList(), FieldLocalization.AdditionalReviewers)));

        DelegateCommand _openCommentRichEditorCommand;
        public ICommand OpenCommentRichEditorCommand => _openCommentRichEditorCommand ?? (_openCommentRichEditorCommand = new DelegateCommand(async () => await OpenRichTextEditor()));

        Command _clearDatePickerCommand;
        public ICommand ClearDateSelectedCommand => _clearDatePickerCommand ?? (_clearDatePickerCommand = new Command(ClearDatePickerValue));

        Command _openDatePickerCommand;
        public ICommand OpenDatePickerCommand => _openDatePickerCommand ?? (_openDatePickerCommand = new Command(OpenDatePicker));

        Command _openStatusList;
        /// <summary>
        /// Passes "SBMTL" as the list parameter and gives no back key, unlike the assignment
        /// pickers.
        /// </summary>
        public ICommand OpenStatusCodeListCommand => _openStatusList ?? (_openStatusList = new Command(async () => await OpenList(SelectionListType.StatusCode, SelectedStatusCode, "SBMTL", null)));

        Command _saveCommand;
        /// <summary>
        /// Saving goes through SendAsync, which validates the action again and does not rely on the
        /// CanSave property.
        /// </summary>
        public ICommand SaveCommand => _saveCommand ?? (_saveCommand = new Command(async () => await SendAsync()));

        /// <summary>
        /// Holds no state of its own. The services arrive later through the [Dependency]
        /// properties.
        /// </summary>
        public SubmittalActionPageViewModel(
            INavigationService navigationService,
            ISubmittalNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger)
        : base(
            navigationService,
            teamNavigationService,
            eventAggregator,
            navigationMenuViewModel,
            logger)
        {
        }

        /// <summary>
        /// async void, as the Prism override requires, so the page can show before the loads
        /// finish, and callers cannot await it or catch its exceptions. Nothing runs when
        /// "ActionBarAction" is missing.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            if (parameters.ContainsKey("ActionBarAction"))
            {
                parameters.TryGetValue("ActionBarAction", out _submittalBarAction);
                // ConfigureAwait(true) keeps the rest of Initialize, including the property
                // setters and collection updates below, on the UI thread.
                Submittal = await SubmittalService.GetExpandedSubmittalAsync(_submittalBarAction.ProjectItemIdentifier).ConfigureAwait(true);
                // Left null when the submittal was not found. SetVMInitialProperties and CanSave
                // then receive null.
                SubmittalWorkflowAction = Submittal != null ? new SubmittalWorkflowAction(Submittal) : null;
                // Must run after SubmittalWorkflowAction is set, because the due date and the
                // current assignees are read from it.
                await SetVMInitialProperties();
                Title = _submittalBarAction?.ActionText;
                // CanSave is computed last, after the assignees and lists have loaded, so it
                // reflects the initial state of the form.
                CanSave = _submittalBarAction.CanSave(SubmittalWorkflowAction, true);
            }
        }

        /// <summary>
        /// Handles returns from the modals this page pushes. Each result arrives under the back key
        /// that was given when the modal opened.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // A first arrival is set up by Initialize, so only returning navigation goes on to
            // apply selections.
            if (IsNewNavigation(parameters))
            {
                return;
            }

            if (parameters.ContainsKey("SelectedToAssignment"))
            {
                ToAssignment = parameters.GetValue<Assignment>("SelectedToAssignment");
            }

            if (parameters.ContainsKey("SelectedAdditionalAssignment"))
            {
                AdditionalAssignment = parameters.GetValue<Assignment>("SelectedAdditionalAssignment");
            }

            // The key is built from the property name, so renaming SelectedStatusCode changes the
            // parameter this page looks for.
            if (parameters.ContainsKey(nameof(SelectedStatusCode)))
            {
                SelectedStatusCode = parameters.GetValue<StatusCode>(nameof(SelectedStatusCode));
            }

            if (parameters.ContainsKey("SelectedParticipants"))
            {
                // The list is cleared whenever the key is present. If the value is not an IList,
                // CCList is left empty. Items that are not Assignment objects are added as null
                // through the as-cast. The two blocks below follow the same rules.
                CCList.Clear();
                if (parameters["SelectedParticipants"] is IList participants)
                {
                    foreach (var participant in participants)
                    {
                        CCList.Add(participant as Assignment);
                    }
                }
            }

            if (parameters.ContainsKey("SelectedAdditionalApprovers"))
            {
                AdditionalApproverList.Clear();
                if (parameters["SelectedAdditionalApprovers"] is IList participants)
                {
                    foreach (var participant in participants)
                    {
                        AdditionalApproverList.Add(participant as Assignment);
                    }
                }
            }

            if (parameters.ContainsKey("SelectedAdditionalReviewers"))
            {
                AdditionalReviewerList.Clear();
                if (parameters["SelectedAdditionalReviewers"] is IList participants)
                {
                    foreach (var participant in participants)
                    {
                        AdditionalReviewerList.Add(participant as Assignment);
                    }
                }
            }

            if (parameters.TryGetValue("CommentRichTextString", out RichText richText))
            {
                // An editor result with no HTML clears the comment, so SendAsync then sends a null
                // Comment and CommentHTML.
                CommentRichText = richText.HtmlText != null ? richText : null;
            }

            // Rebuilt on every return so that CanSave tracks the latest To, additional and date
            // values. Status code and comment are applied only in SendAsync.
            SubmittalWorkflowAction = _submittalBarAction.BuildWorkflowActionUpdate(
                ToAssignment, AdditionalAssignment, SelectedDateTime);
            CanSave = _submittalBarAction.CanSave(SubmittalWorkflowAction, false);
        }

        /// <summary>
        /// Copies the display configuration from the action, then awaits five loads one after
        /// another. Only the fields whose values differ raise changes.
        /// </summary>
        async Task SetVMInitialProperties()
        {
            SelectedDateTime = _submittalBarAction.GetDueDateTimeFromAction(SubmittalWorkflowAction);
            // The picker starts shown only when the action gives a due date. For example, a null
            // date hides the picker until OpenDatePicker runs.
            DatePickerIsVisible = SelectedDateTime.HasValue;

            DueDateTitle = _submittalBarAction.DueDateTitle;
            IsDueDateFieldVisible = _submittalBarAction.IsDueDateFieldVisible;
            AreCCsVisible = _submittalBarAction.AreCCsVisible;
            AreAdditionalApproversVisible = _submittalBarAction.AreAdditionalApproversVisible;
            AreAdditionalReviewersVisible = _submittalBarAction.AreAdditionalReviewersVisible;
            IsStatusCodeVisible = _submittalBarAction.IsStatusCodeVisible;
            ToAssignmentTitle = _submittalBarAction.ToAssignmentTitle;
            IsToAssignmentRequired = _submittalBarAction.IsToAssignmentRequired;
            IsToAssignmentVisible = _submittalBarAction.IsToAssignmentVisible;
            IsAdditionalAssignmentVisible = _submittalBarAction.IsAdditionalAssignmentVisible;
            IsAdditionalAssignmentRequired = _submittalBarAction.IsAdditionalAssignmentRequired;
            AdditionalAssignmentTitle = _submittalBarAction.AdditionalAssignmentTitle;

            ToAssignment = await _submittalBarAction.GetToAssignment(SubmittalWorkflowAction, AssignmentService);
            AdditionalAssignment = await _submittalBarAction.GetAdditionalAssignment(SubmittalWorkflowAction, AssignmentService);

            var approverAssignments = await SubmittalService.GetAdditionalApproverAssignments(_submittalBarAction.ProjectItemIdentifier);
            // ReplaceRange swaps the whole contents in one call, replacing anything held before.
            AdditionalApproverList.ReplaceRange(approverAssignments);

            var ccs = await SubmittalService.GetParticipantAssignments(_submittalBarAction.ProjectItemIdentifier);
            CCList.ReplaceRange(ccs);

            var reviewerAssignments = await SubmittalService.GetAdditionalReviewerAssignments(_submittalBarAction.ProjectItemIdentifier);
            AdditionalReviewerList.ReplaceRange(reviewerAssignments);
        }

        /// <summary>
        /// async void, so exceptions here are not seen by the command that calls it. With an empty
        /// list it opens the selection list directly. Otherwise it opens the participant list
        /// showing the current entries under the given title. The cast succeeds because the
        /// commands pass the List&lt;Assignment&gt; from ToList, and any other IList type would
        /// throw InvalidCastException.
        /// </summary>
        async void OpenRecipientSelection(SelectionListType listType, string backNavParamName, IList listToUse, string title)
        {
            if (listToUse.Count == 0)
            {
                await TeamNavigationService.PushSelectionListModal(
                    _submittalBarAction.ProjectItemIdentifier.ProjectIdentifier, listType, listToUse, null, true);
            }
            else
            {
                await TeamNavigationService.PushParticipantListModal(
                    _submittalBarAction.ProjectItemIdentifier.ProjectIdentifier, (List<Assignment>)listToUse,
                             title, backNavParamName, listType);
            }
        }

        /// <summary>
        /// Wraps the current selection in a one-item list so the picker can mark it. A null
        /// selection gives a list holding one null. The backParam names the key under which
        /// OnNavigatedTo receives the result.
        /// </summary>
        async Task OpenList(SelectionListType listType, object currentSelection, object listParam, string backParam)
        {
            await TeamNavigationService.PushSelectionListModal(
                _submittalBarAction.ProjectItemIdentifier.ProjectIdentifier, listType,
                new List<object> { currentSelection }, null, false, listParam, null, backParam);
        }

        /// <summary>
        /// Builds the action again from the current fields rather than trusting the one from the
        /// last navigation, because the date may have changed without any navigation.
        /// </summary>
        async Task SendAsync()
        {
            SubmittalWorkflowAction = _submittalBarAction.BuildWorkflowActionUpdate(ToAssignment, AdditionalAssignment, SelectedDateTime);
            // This single-argument CanSave check guards the send. A failed check disables the Save
            // state and returns without calling the service or leaving the page.
            if (!_submittalBarAction.CanSave(SubmittalWorkflowAction))
            {
                CanSave = false;
                return;
            }

            // Fields that were never set are sent as null. For example, with no status code
            // chosen, StatusCodeId is null.
            SubmittalWorkflowAction.StatusCodeId = SelectedStatusCode?.Id;
            SubmittalWorkflowAction.Comment = CommentRichText?.Text;
            SubmittalWorkflowAction.CommentHTML = CommentRichText?.HtmlText;
            SubmittalWorkflowAction.NotifyRecipients = NotifyRecipients;

            // The lists are passed as ToList snapshots. If the service throws, the exception
            // leaves SendAsync before the telemetry and the Pop, so the page stays open.
            await SubmittalWorkflowActionService.CreateSubmittalWorkflowAction(
                SubmittalWorkflowAction,
                CCList?.ToList(),
                AdditionalApproverList?.ToList(),
                AdditionalReviewerList?.ToList());

            // Telemetry is recorded only when a submittal was loaded, and only after the create
            // call has finished.
            Submittal?.AddTelemetryEvent("ItemDetail", _submittalBarAction.GetTelemetryAction());
            await TeamNavigationService.Pop(null);
        }

        /// <summary>
        /// Shows the picker already set to the current time from TimeProvider.Current, so it opens
        /// with a value and SelectedDateTime is never null while it is visible.
        /// </summary>
        void OpenDatePicker()
        {
            DatePickerIsVisible = true;
            SelectedDateTime = TimeProvider.Current.Now;
        }

        /// <summary>
        /// Undoes OpenDatePicker. The cleared date reaches the workflow action at the next rebuild
        /// in OnNavigatedTo or SendAsync.
        /// </summary>
        void ClearDatePickerValue()
        {
            SelectedDateTime = null;
            DatePickerIsVisible = false;
        }

        async Task OpenRichTextEditor()
        {
            // Sends the current HTML, or null when there is no comment. The edited text comes back
            // under "CommentRichTextString", which OnNavigatedTo reads.
            await TeamNavigationService.PushRichTextEditor(CommentRichText?.HtmlText, "CommentRichTextString", false);
        }

        /// <summary>
        /// Pops the page with no parameters and without sending, so any edits that were not sent
        /// are dropped.
        /// </summary>
        protected override async void GoBack()
        {
            await TeamNavigationService.Pop(null);
        }
    }
}
