/*
 * Drives a page for writing a response to an RFI. Initialize reads the RFI identifier from the
 * navigation parameters, loads the expanded RFI, then sets up the close and send commands and the
 * CC notice. The response text comes back from a separate rich text editor page through the
 * "ResponseRichTextString" parameter in OnNavigatedTo. It is saved under "AddRfiResponseText" when
 * the app suspends and read back by an Initialize that restores state. Sending posts the response
 * through RfiService and pops the page.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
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
	public class AddResponseViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
	{
		#region Private members

		/// <summary>
		/// Destroy cancels this to stop a load still pending in Initialize, then disposes it and
		/// sets it to null.
		/// </summary>
		private CancellationTokenSource _cts = new CancellationTokenSource();

		#endregion

		#region Properties
		
		/// <summary>
		/// Unity sets this by property injection rather than through the constructor, and
		/// Initialize relies on it already being set.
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

		public ICommand CloseCommand
		{
			get => _closeCommand;
			private set
			{
				if (Equals(_closeCommand, value))
					return;
				_closeCommand = value;
				RaisePropertyChanged(nameof(CloseCommand));
			}
		}

		public ICommand CompleteCommand
		{
			get => _completeCommand;
			private set
			{
				if (Equals(_completeCommand, value))
					return;
				_completeCommand = value;
				RaisePropertyChanged(nameof(CompleteCommand));
			}
		}

		public ICommand OpenResponseRichEditorCommand =>
			_openResponseRichEditorCommand ??= new DelegateCommand(async () => await OpenRichTextEditor());

		public RichText ResponseRichText
		{
			get => _responseRichText;
			set
			{
				if (Equals(_responseRichText, value))
					return;
				_responseRichText = value;
				// IsRightButtonEnabled is computed from this value, so its change is raised here
				// too, keeping the send button's state in step.
				RaisePropertyChanged(nameof(IsRightButtonEnabled));
				RaisePropertyChanged(nameof(ResponseRichText));
			}
		}

		/// <summary>
		/// OnNavigatedTo stores null for an empty editor result, so empty text also leaves sending
		/// disabled.
		/// </summary>
		public bool IsRightButtonEnabled => ResponseRichText != null;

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

		public bool IsCcTextVisible
		{
			get => _isCcTextVisible;
			private set
			{
				if (_isCcTextVisible == value)
					return;
				_isCcTextVisible = value;
				RaisePropertyChanged(nameof(IsCcTextVisible));
			}
		}

		public string CcText
		{
			get => _ccText;
			private set
			{
				if (string.Equals(_ccText, value, StringComparison.Ordinal))
					return;
				_ccText = value;
				RaisePropertyChanged(nameof(CcText));
			}
		}

		#endregion

		#region Lifecycle Management

		public AddResponseViewModel(INavigationService navigationService, ITeamNavigationService teamNavigationService, IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
		{ }

		public override async void Initialize(INavigationParameters parameters)
		{
			base.Initialize(parameters);

			var rfiIdentifier = parameters.GetProjectItemIdentifierFromParams(Field.DTOs.Enums.WorkItemEntityType.Rfi);

			SetEnterpriseModuleNames(rfiIdentifier.EnterpriseId);

			try
			{
				Rfi = await RfiService.GetExpandedRfiAsync(rfiIdentifier, _cts.Token);
			}
			catch (OperationCanceledException)
			{
				// Returning here leaves CloseCommand and CompleteCommand null and skips the CC
				// setup and any state restore.
				return;
			}
			CloseCommand = new Command(OnCancel);
			CompleteCommand = new Command(OnSend);
			SetupCcView();
			Rfi.AddTelemetryEvent("ItemDetail", "Responding");

			if (parameters.ShouldRestoreState())
			{
				ResponseRichText = StateRestoreService.GetSavedStateData<RichText>("AddRfiResponseText");
				Logger.Log($"[AddResponseRfi]: Restoring data: Has Response = {ResponseRichText != null}");
				RaisePropertyChanged(nameof(ResponseRichText));
			}
		}

		public override void OnNavigatedTo(INavigationParameters parameters)
		{
			base.OnNavigatedTo(parameters);

			// Only a return to this page, such as coming back from the rich text editor, carries
			// edited text to read.
			if (IsNewNavigation(parameters))
				return;

			if (parameters.TryGetValue("ResponseRichTextString", out RichText result))
			{
				// Empty or null HTML clears the response to null instead of keeping an empty
				// RichText.
				ResponseRichText = !string.IsNullOrEmpty(result.HtmlText) ? result : null;
			}
		}

		public async Task OpenRichTextEditor()
		{
			// Passes the current HTML, or null when there is no response yet, together with the
			// key that OnNavigatedTo reads the editor's result from.
			await TeamNavigationService.PushRichTextEditor(ResponseRichText?.HtmlText, "ResponseRichTextString");
		}

		protected override void OnAppSuspending()
		{
			base.OnAppSuspending();

			// Nothing is written when there is no response to save.
			if (ResponseRichText != null)
			{
				StateRestoreService.SaveData("AddRfiResponseText", ResponseRichText);
			}

			Logger.Log($"[AddResponseRfi]: Saving data for state restoration: Response saved = {ResponseRichText != null}");
		}

		public override void Destroy()
		{
			base.Destroy();

			// Cancelling before disposing lets an awaiting load see the cancellation rather than a
			// disposed source.
			_cts.Cancel();
			_cts.Dispose();
			_cts = null;
			Rfi = null;
		}

		#endregion

		private void SetupCcView()
		{
			if (Rfi.ParticipantFullNames == null)
				return;

			// With no participants the notice is hidden, although CcText is still set to a count
			// of 0.
			IsCcTextVisible = Rfi.ParticipantFullNames.Any();
			// Example: one name gives "1" plus the singular string, and three names give "3" plus
			// the plural string.
			var description = Rfi.ParticipantFullNames.Count == 1 ? Strings.RfiLocalization.OtherPersonWillBeNotified : Strings.RfiLocalization.OtherPeopleWillBeNotified;
			CcText = $"{Rfi.ParticipantFullNames.Count} {description}";
		}

		private async void OnSend()
		{
			// The Command is created without a can-execute check, so this guard is what blocks
			// sending when there is no response.
			if (!IsRightButtonEnabled)
				return;

			// The telemetry event and the pop run only after RespondToRfi completes; if it throws,
			// the page stays open.
			await RfiService.RespondToRfi(Rfi, ResponseRichText);
			Rfi.AddTelemetryEvent("ItemDetail", "Responded");
			await TeamNavigationService.Pop();
		}

		private async void OnCancel()
		{
			await TeamNavigationService.Pop();
		}

		#region Private members

		private ICommand _closeCommand;
		private DelegateCommand _openResponseRichEditorCommand;
		private IRfiService _rfiService;
		private ICommand _completeCommand;
		private RichText _responseRichText = null;
		private Field.Models.Rfi _rfi;
		private bool _isCcTextVisible = false;
		private string _ccText;
		#endregion
	}
}
