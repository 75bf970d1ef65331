/*
 * Backs the form for creating a daily log: it collects a title, date, log type, responsible person
 * and additional contributors, checks them, and passes them to the daily log service. Initialize
 * fills in defaults, or the form state that OnAppSuspending saved under the same key. Picking a
 * person or contributors opens a modal list, and the chosen values come back through
 * OnNavigatedTo. Saving pops the page, adding the new item's identifier only when the local create
 * returned a non-zero id. Leaving with changes asks whether to create or discard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DailyLogModule.Extensions;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Prism.Events;
using Prism.Navigation;
using Field.Strings;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.DailyLogModule.ViewModels
{
	public class CreateDailyLogPageViewModel : BaseNavigationAwareViewModel<IDailyLogNavigationService>
	{
		#region Private Bindable Backing Fields

		IDailyLogService _dailyLogService;

		IAssignmentService _assignmentService;

		IAppSettingService _appSettingService;

		string _title;

		string _assignToErrorText;

		/// <summary>
		/// Set in Initialize from the navigation parameters. It feeds every list modal and the
		/// enterprise, business unit and project ids of the saved log.
		/// </summary>
		ProjectIdentifier ProjectIdentifier;

		Assignment _selectedToAssignment;

		/// <summary>
		/// The current user's assignment, loaded in Initialize and compared in HasMadeChanges. It
		/// stays null when state was restored, so a restored responsible person counts as a change.
		/// </summary>
		Assignment _defaultToAssignment;

		DateTime _assignedDate = DateTime.Now.Date;

		DailyLogConfigurationType _dailyLogConfigurationType = DailyLogConfigurationType.CompanyLog;

		string _titleErrorText;
		string _dateErrorText;
		string _assignedToErrorText;
		string _configurationErrorText;
		bool _datePickerIsVisible = true;



		/// <summary>
		/// Created in Initialize only to carry telemetry. Its ClientId is copied onto the log that
		/// CreateDailyLog saves, so both telemetry events share one client id.
		/// </summary>
		DailyLog _dailyLogForLogging;

		#endregion

		#region Commands 

		ICommand _actionCommand;
		ICommand _closeCommand;
		ICommand _openAssignToContactListCommand;
		ICommand _openAdditionalContributorsSelectionCommand;
		ICommand _openDatePickerCommand;
		ICommand _toggleConfigurationTypeCommand;
		#endregion

		#region Bindable Properties

		/// <summary>
		/// Unity sets these services by property injection after construction, so they are not yet
		/// available inside the constructor.
		/// </summary>
		[Unity.Dependency]
		public IDailyLogService DailyLogService
		{
			get => _dailyLogService;
			set => SetProperty(ref _dailyLogService, value);
		}
		
		[Unity.Dependency]
		public IAssignmentService AssignmentService
		{
			get => _assignmentService;
			set => SetProperty(ref _assignmentService, value);
		}
		
		[Unity.Dependency]
		public IAppSettingService AppSettingService
		{
			get => _appSettingService;
			set => SetProperty(ref _appSettingService, value);
		}

		public string Title
		{
			get => _title;
			set => SetProperty(ref _title, value);
		}

		public string AssignToErrorText
		{
			get => _assignToErrorText;
			set => SetProperty(ref _assignToErrorText, value);
		}

		public Assignment SelectedToAssignment
		{
			get => _selectedToAssignment;
			set => SetProperty(ref _selectedToAssignment, value);
		}

		public DateTime AssignedDate
		{
			get => _assignedDate;
			set => SetProperty(ref _assignedDate, value);
		}

		public DailyLogConfigurationType DailyLogConfigurationType
		{
			get => _dailyLogConfigurationType;
			set
			{
				// SetProperty returns false when the value is unchanged. IsSubcontractorLog is
				// raised only on a real change, so bindings to it refresh together with the type.
				if (!SetProperty(ref _dailyLogConfigurationType, value))
					return;
				
				RaisePropertyChanged(nameof(IsSubcontractorLog));
			} 
		}

		public string RequiredLabel
		{
			get { return Field.Strings.FieldLocalization.Required_Label; }
		}

		public string TitleErrorText
		{
			get => _titleErrorText;
			set => SetProperty(ref _titleErrorText, value);
		}

		public string DateErrorText
		{
			get => _dateErrorText;
			set => SetProperty(ref _dateErrorText, value);
		}

		public string AssignedToErrorText
		{
			get => _assignedToErrorText;
			set => SetProperty(ref _assignedToErrorText, value);
		}

		public string ConfigurationErrorText
		{
			get => _configurationErrorText;
			set => SetProperty(ref _configurationErrorText, value);
		}

		public bool DatePickerIsVisible
		{
			get => _datePickerIsVisible;
			set => SetProperty(ref _datePickerIsVisible, value);
		}

		public bool IsSubcontractorLog =>
			DailyLogConfigurationType == DailyLogConfigurationType.SubcontractorLog;

		public DateTime MaxDate => DateTime.Now;

		/// <summary>
		/// Midnight thirty days before today. IsDateValid compares strictly greater, so that day
		/// itself is rejected.
		/// </summary>
		public DateTime MinDate => DateTime.Today.AddDays(-30);
		#endregion

		public DailyLog DailyLogForLogging
		{
			get => _dailyLogForLogging;
			set => SetProperty(ref _dailyLogForLogging, value);
		}

		public ObservableRangeCollection<Assignment> AdditionalContributorsAssignmentList { get; } = new ObservableRangeCollection<Assignment>();

		/// <summary>
		/// Each command is created on first read and cached in its backing field, so bindings
		/// always get the same instance.
		/// </summary>
		public ICommand ActionCommand =>
			_actionCommand ?? (_actionCommand = new Command(async () => await CreateDailyLog()));

		public ICommand CloseCommand =>
			_closeCommand ?? (_closeCommand = new Command(GoBack));

		public ICommand OpenAssignToContactListCommand =>
			_openAssignToContactListCommand ?? (_openAssignToContactListCommand = new Command(async () => await OpenList(SelectionListType.ToAssignment, SelectedToAssignment)));

		public ICommand OpenAdditionalContributorsSelectionCommand =>
			_openAdditionalContributorsSelectionCommand ??
				(_openAdditionalContributorsSelectionCommand =
					new Command(async () => await OpenAdditionalContributorsSelection()));

		public ICommand OpenDatePickerCommand =>
			_openDatePickerCommand ?? (_openDatePickerCommand = new Command(
				() => DatePickerIsVisible = true));

		/// <summary>
		/// The bool command parameter maps true to SubcontractorLog and false to CompanyLog.
		/// </summary>
		public ICommand ToggleConfigurationTypeCommand =>
			_toggleConfigurationTypeCommand ?? (_toggleConfigurationTypeCommand = new Command<bool>((x) => UpdateConfigurationType(x)));

		public CreateDailyLogPageViewModel(INavigationService navigationService, IDailyLogNavigationService teamNavigationService, IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger, IAppSettingService appSettingService, IHostedModuleService hostedModuleService, IProjectService projectService) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
		{
		}

		public void UpdateConfigurationType(bool IsSubcontractorLog)
		{
			DailyLogConfigurationType = IsSubcontractorLog ? DailyLogConfigurationType.SubcontractorLog : DailyLogConfigurationType.CompanyLog;
		}

		public override async void Initialize(INavigationParameters parameters)
		{
			base.Initialize(parameters);

			bool restoredState = false;
			// Restore happens only when the navigation parameters ask for it and saved data exists
			// under the key written in OnAppSuspending.
			if (parameters.ShouldRestoreState())
			{
				CreateDailyLogStateRestoreData dailyLogRestore = StateRestoreService.GetSavedStateData<CreateDailyLogStateRestoreData>("CreateDailyLogData");
				if (dailyLogRestore != null)
				{
					// SetViewModelProperties queues its work on the main thread, so the restored
					// values may land after the rest of Initialize has run.
					SetViewModelProperties(dailyLogRestore);
					restoredState = true;
				}
			}

			ProjectIdentifier = parameters.GetProjectIdentifierFromParams();
			// Defaults the responsible person to the current user's own person assignment, unless
			// a restored one is being applied.
			if (!restoredState)
				SelectedToAssignment = _defaultToAssignment = await AssignmentService.GetAssignment(AppSettingService?.CurrentUserGlobalUserId, AssignmentType.User);
			DailyLogForLogging = new DailyLog()
			{
				EnterpriseId = ProjectIdentifier.EnterpriseId,
				BusinessUnitId = ProjectIdentifier.BusinessUnitId,
				ProjectId = ProjectIdentifier.ProjectId
			};

			DailyLogForLogging.AddTelemetryEvent("ItemDetail", "CreatingDailyLog");
		}

		public override async void OnNavigatedTo(INavigationParameters parameters)
		{
			base.OnNavigatedTo(parameters);

			// A first arrival carries no selections. Only returns from the selection modals reach
			// UpdateDailyLogSelections.
			if (IsNewNavigation(parameters))
				return;

			UpdateDailyLogSelections(parameters);
		}

		async Task OpenAdditionalContributorsSelection()
		{
			// Passes a copy of the current contributors. The modal's result comes back under the
			// "SelectedParticipants" key that UpdateDailyLogSelections reads.
			await TeamNavigationService.PushParticipantListModal(
				ProjectIdentifier,
				AdditionalContributorsAssignmentList.ToList(),
				DailyLogLocalization.AdditionalContributors,
				"SelectedParticipants",
				SelectionListType.Participant);
		}

		public void SetViewModelProperties(CreateDailyLogStateRestoreData dailyLogFormData)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				Title = dailyLogFormData.Title;
				DailyLogConfigurationType = dailyLogFormData.DailyLogConfigurationType;
				// Takes the calendar date of the stored DateTimeOffset as a DateTime, dropping the
				// time of day.
				AssignedDate = dailyLogFormData.AssignedDate.Date;
				SelectedToAssignment = dailyLogFormData.SelectedToAssignment;

				// ReplaceRange swaps the whole contributor list instead of appending to it.
				AdditionalContributorsAssignmentList.ReplaceRange(dailyLogFormData.AdditionalContributorsAssignmentList);
			});
		}

		protected override void OnAppSuspending()
		{
			base.OnAppSuspending();
			// Uses the same key that Initialize reads when restoring.
			StateRestoreService.SaveData("CreateDailyLogData", CreateStateRestoreData());
		}

		public CreateDailyLogStateRestoreData CreateStateRestoreData()
		{
			// ToList takes a snapshot of the contributors, so later edits to the bound collection
			// do not change the saved data.
			return new CreateDailyLogStateRestoreData
			{
				Title = Title,
				AssignedDate = AssignedDate,
				SelectedToAssignment = SelectedToAssignment,
				DailyLogConfigurationType = DailyLogConfigurationType,
				AdditionalContributorsAssignmentList = AdditionalContributorsAssignmentList.ToList()
			};
		}

		void UpdateDailyLogSelections(INavigationParameters navParams)
		{
			// When both keys are present, the responsible person is applied and the participants
			// are ignored. A null participant list clears the contributors.
			if (navParams.TryGetValue("SelectedToAssignment", out Assignment toAssignment))
			{
				SelectedToAssignment = toAssignment;
			}
			else if (navParams.TryGetValue("SelectedParticipants", out List<Assignment> participants))
			{
				AdditionalContributorsAssignmentList.ReplaceRange(participants ??
				                                                  new List<Assignment>());
			}
		}

		/// <summary>
		/// Requires SelectedToAssignment to be non-null. CreateDailyLog calls this only after
		/// validation has checked that.
		/// </summary>
		public DailyLog CreateDailyLogFromFormData()
		{
			return new DailyLog
			{
				Title = Title,
				ResponsibleAssignmentType = SelectedToAssignment.AssignmentType,
				ResponsibleAssignmentId = SelectedToAssignment.AssignmentId,
				DailyLogConfigurationTypeId = (int)DailyLogConfigurationType,
				AssignedDate = AssignedDate,
				EnterpriseId = ProjectIdentifier.EnterpriseId,
				BusinessUnitId = ProjectIdentifier.BusinessUnitId,
				ProjectId = ProjectIdentifier.ProjectId,
				IsPendingSend = true
			};
		}

		public async Task CreateDailyLog()
		{
			if (DailyLogHasRequiredFields())
			{
				DailyLog dailyLogToCreate = CreateDailyLogFromFormData();
				dailyLogToCreate.ClientId = DailyLogForLogging.ClientId;
				// A returned id of 0 is treated as not stored locally.
				int createId = await DailyLogService.CreateDailyLog(dailyLogToCreate, AdditionalContributorsAssignmentList.ToList(), CancellationToken.None);
				dailyLogToCreate.AddTelemetryEvent("ItemDetail", "CreatedDailyLog");
				NavigationParameters navParams = new NavigationParameters();
				var successfullyAddedToLocalDb = createId != 0;
				if (successfullyAddedToLocalDb) {
					ProjectItemIdentifier dailyLogIdentifier = new ProjectItemIdentifier(dailyLogToCreate);
					navParams.Add("DailyLogCreated", dailyLogIdentifier);
				}
				// The page is popped in both cases. Without the "DailyLogCreated" key, the
				// previous page gets no identifier to act on.
				await TeamNavigationService.Pop(navParams, true);
			}
		}

		public bool IsTitleValid()
		{
			// Null or empty fails; a title made only of spaces passes.
			var isValid = !string.IsNullOrEmpty(Title);

			if (!isValid)
				TitleErrorText = DailyLogLocalization.DailyLogTitleFieldError;
			else
				TitleErrorText = string.Empty;

			return isValid;

		}

		public bool IsDateValid()
		{
			// Accepts today through twenty-nine days back. For example, a date from yesterday
			// passes, tomorrow fails the first test, and exactly thirty days back fails the strict
			// second test.
			bool isValid = (AssignedDate.Date < DateTime.Today.AddDays(1).Date) &&
				(AssignedDate.Date > MinDate.Date);

			if (!isValid)
				DateErrorText = DailyLogLocalization.DailyLogDateError;
			else
				DateErrorText = string.Empty;

			return isValid;

		}

		public bool IsSelectedAssignmentValid()
		{
			bool isValid = SelectedToAssignment != null;

			if (!isValid)
				AssignedToErrorText = DailyLogLocalization.DailyLogAssignToError;
			else
				AssignedToErrorText = string.Empty;

			return isValid;

		}

		public bool DailyLogHasRequiredFields()
		{
			// All three checks run before combining the results, so every error label is updated
			// at once. Writing them inline with && would stop at the first failure and leave later
			// labels stale.
			var titleIsValid = IsTitleValid();
			var dateIsValid = IsDateValid();
			var assignmentIsValid = IsSelectedAssignmentValid();

			return titleIsValid && dateIsValid && assignmentIsValid;
		}

		protected override async void GoBack()
		{
			if (HasMadeChanges())
			{
				Device.BeginInvokeOnMainThread(async () =>
				{
					// Cancel or dismissing the sheet returns neither option, so the page stays
					// open with its changes.
					var action = await PageDialogService.DisplayActionSheetAsync(FieldLocalization.Unsaved_Changes, FieldLocalization.Cancel, null, FieldLocalization.Create, FieldLocalization.DiscardChanges);

					if (action == FieldLocalization.Create)
					{
						await CreateDailyLog();
					}
					else if (action == FieldLocalization.DiscardChanges)
					{
						base.GoBack();
					}
				});
			}
			else
			{
				base.GoBack();
			}
		}

		public bool HasMadeChanges()
		{
			// Any non-null title counts as a change, including an empty one. The date is compared
			// with today at call time, so a form opened before midnight reads as changed after it.
			// The responsible person counts only when it differs from the default set in Initialize.
			return (Title != null ||
					DailyLogConfigurationType != DailyLogConfigurationType.CompanyLog ||
					AssignedDate != DateTime.Now.Date ||
					!Equals(SelectedToAssignment, _defaultToAssignment) ||
					AdditionalContributorsAssignmentList.Any());
		}


		async Task OpenList(SelectionListType listType, object currentSelection, object listParam = null)
		{
			// The current selection is wrapped in a one-item list even when it is null. The chosen
			// value returns through OnNavigatedTo.
			await TeamNavigationService.PushSelectionListModal(ProjectIdentifier, listType, new List<object> { currentSelection }, null, false, listParam);
		}

		async Task OpenLogTypeList(SelectionListType listType, object currentSelection)
		{
			await TeamNavigationService.PushSelectionListModal(ProjectIdentifier, listType, new List<object> { currentSelection }, new List<DailyLogConfigurationType>() { DailyLogConfigurationType.CompanyLog, DailyLogConfigurationType.SubcontractorLog });
		}
	}
}
