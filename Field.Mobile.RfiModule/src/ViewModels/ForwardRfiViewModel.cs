/*
 * Forwards a loaded RFI to a new assignee, with optional CC participants and an optional rich-text
 * comment. Initialize loads the RFI in the background. The To picker, the CC picker and the
 * comment editor open as modals and return their results through OnNavigatedTo under separate
 * keys. Send forwards the RFI through the RFI service, then pops the page.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.RfiModule.Extensions;
using Field.Mobile.RfiModule.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.RfiModule.ViewModels
{
	/// <summary>
	/// Forwards an RFI to another assignee, with optional people to copy and an optional comment.
	/// </summary>
	public class ForwardRfiViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
	{
		#region Private members

		/// <summary>
		/// Lets Destroy cancel the RFI load that Initialize starts.
		/// </summary>
		private CancellationTokenSource _cts = new CancellationTokenSource();
		private ProjectItemIdentifier _rfiIdentifier;
		/// <summary>
		/// Set when a picker modal is pushed and cleared on any navigation back, so a double tap
		/// cannot push two pickers.
		/// </summary>
		private bool _listIsOpen;

		#endregion

		#region Properties

		/// <summary>
		/// Filled by Unity property injection after construction, before Initialize uses it.
		/// </summary>
		[Dependency]
		public IRfiService RfiService
		{
			get => _rfiService;
			set
			{
				if (Equals(_rfiService, value))
					return;
				_rfiService = value;
				RaisePropertyChanged(nameof(RfiService));
			}
		}

		public ICommand CloseCommand => _closeCommand ??= new Command(OnCancel);

		/// <summary>
		/// A plain command is always enabled, so OnSend checks for itself whether sending is
		/// allowed.
		/// </summary>
		public ICommand CompleteCommand => _completeCommand ??= new Command(OnSend);

		public ICommand OpenToListCommand => _openToListCommand ??= new DelegateCommand(async () => await OpenToList());

		public ICommand OpenCCSelectionCommand => _openCCSelectionCommand ??= new DelegateCommand(async () => await OpenCCSelection());

		public ICommand OpenCommentRichEditorCommand =>
			_openCommentRichEditorCommand ??= new DelegateCommand(async () => await TeamNavigationService.PushRichTextEditor(CommentRichText?.HtmlText, "CommentRichTextString"));

		public Field.Models.Rfi Rfi
		{
			get => _rfi;
			private set
			{
				if (Equals(_rfi, value))
					return;
				_rfi = value;
				RaisePropertyChanged(nameof(Rfi));
			}
		}

		/// <summary>
		/// Send is offered once someone to forward to is chosen.
		/// </summary>
		public Assignment ToAssignment
		{
			get => _toAssignment;
			set
			{
				if (Equals(_toAssignment, value))
					return;
				_toAssignment = value;
				// IsRightButtonEnabled is derived from this value, so its change is raised here
				// too.
				RaisePropertyChanged(nameof(IsRightButtonEnabled));
				RaisePropertyChanged(nameof(ToAssignment));
			}
		}

		/// <summary>
		/// Hides the base property, so bindings to this view model see a Send button enabled only
		/// once a recipient exists.
		/// </summary>
		public new bool IsRightButtonEnabled => ToAssignment != null;

		public ObservableRangeCollection<Assignment> ParticipantAssignmentList { get; } = new ObservableRangeCollection<Assignment>();

		public RichText CommentRichText
		{
			get => _commentRichText;
			set
			{
				if (Equals(_commentRichText, value))
					return;
				_commentRichText = value;
				// Response is derived from the comment, so it is refreshed too.
				RaisePropertyChanged(nameof(Response));
				RaisePropertyChanged(nameof(CommentRichText));
			}
		}

		public string Response => CommentRichText?.HtmlText;

		#endregion

		#region Lifecycle Management

		public ForwardRfiViewModel(INavigationService navigationService, ITeamNavigationService teamNavigationService, IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
		{ }

		/// <summary>
		/// Being async void, the RFI arrives after Initialize returns. Until then, Rfi is null and
		/// Send does nothing.
		/// </summary>
		public override async void Initialize(INavigationParameters parameters)
		{
			base.Initialize(parameters);

			_rfiIdentifier = parameters.GetProjectItemIdentifierFromParams(Field.DTOs.Enums.WorkItemEntityType.Rfi);

			SetEnterpriseModuleNames(_rfiIdentifier.EnterpriseId);

			Rfi = await RfiService.GetExpandedRfiAsync(_rfiIdentifier, _cts.Token);
			Rfi?.AddTelemetryEvent("ItemDetail", "Forwarding");
		}

		public override void OnNavigatedTo(INavigationParameters parameters)
		{
			base.OnNavigatedTo(parameters);

			if (IsNewNavigation(parameters))
				return;

			// Cleared on every return, even a cancelled picker, so the pickers can be opened
			// again.
			_listIsOpen = false;

			// Each picker and the editor hand their result back under their own key.
			if (parameters.TryGetValue("SelectedToAssignment", out Assignment toAssignment))
			{
				ToAssignment = toAssignment;
			}
			else if (parameters.TryGetValue("SelectedParticipants", out List<Assignment> participantAssignments))
			{
				// A null result clears the CC list instead of leaving the old picks.
				ParticipantAssignmentList.ReplaceRange(participantAssignments ?? new List<Assignment>());
			}
			else if (parameters.TryGetValue("CommentRichTextString", out RichText result))
			{
				// A result with no HTML clears the comment, so Response becomes null.
				CommentRichText = result?.HtmlText != null ? result : null;
			}
		}

		public override void Destroy()
		{
			base.Destroy();

			// Cancel is called first to stop a load still running, and only then is the source
			// disposed.
			_cts.Cancel();
			_cts.Dispose();
			_cts = null;
			Rfi = null;
		}

		#endregion

		private async Task OpenToList()
		{
			if (_listIsOpen)
				return;

			_listIsOpen = true;
			// The current recipient is passed as the preselection, as a list holding null if none
			// is chosen.
			await TeamNavigationService.PushSelectionListModal(_rfiIdentifier.ProjectIdentifier, SelectionListType.ToAssignment, new List<object> { ToAssignment });
		}

		private async Task OpenCCSelection()
		{
			if (_listIsOpen)
				return;

			_listIsOpen = true;
			// Passes a copy of the CC list, so the picker cannot change it until its result comes
			// back under "SelectedParticipants".
			await TeamNavigationService.PushParticipantListModal(_rfiIdentifier.ProjectIdentifier, ParticipantAssignmentList.ToList(), Field.Strings.RfiLocalization.CC, "SelectedParticipants");
		}

		private async void OnSend()
		{
			// Guards against a tap before the RFI has loaded or before a recipient is chosen.
			if (!IsRightButtonEnabled || Rfi == null)
				return;

			await RfiService.ForwardRfi(Rfi, ToAssignment, ParticipantAssignmentList.ToList(), CommentRichText);
			Rfi.AddTelemetryEvent("ItemDetail", "Forwarded");
			// The page pops only after the forward call has completed.
			await TeamNavigationService.Pop();
		}

		private async void OnCancel()
		{
			// Cancelling pops without sending, so the picks and comment are dropped.
			await TeamNavigationService.Pop();
		}

		#region Private members

		private ICommand _closeCommand;
		private ICommand _completeCommand;
		private DelegateCommand _openToListCommand;
		private DelegateCommand _openCCSelectionCommand;
		private DelegateCommand _openCommentRichEditorCommand;
		private IRfiService _rfiService;
		private Field.Models.Rfi _rfi;
		private Assignment _toAssignment;
		private RichText _commentRichText;

		#endregion
	}
}
