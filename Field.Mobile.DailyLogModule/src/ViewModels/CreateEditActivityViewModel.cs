/*
 * Drives a page for creating or editing one daily log activity: its type, rich-text description
 * and attachments. Initialize takes the activity from saved suspend state, or looks it up by
 * client id through the activity service, or else builds a new one tied to the daily log. It then
 * collects which activity types the daily log's section settings allow. The type picker and the
 * rich-text editor are separate pages, and their results come back through OnNavigatedTo under the
 * keys used to push them. Edits live in view-model properties and are copied into ActivityLog only
 * on save or app suspension. Save, confirmed delete and exits with changed attachments pop with an
 * ActivityChanged flag.
 */
using Field.DTOs;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DailyLogModule.Extensions;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Field.Strings;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;

namespace Field.Mobile.DailyLogModule.ViewModels
{
    public class CreateEditActivityViewModel : BaseCreateEditDailyLogChildViewModel
    {
		#region Properties

		/// <summary>
		/// The DailyLogActivityService.
		/// </summary>
		[Dependency]
		public IDailyLogActivityService DailyLogActivityService 
		{
			get => _dailyLogActivityService;
			set
			{
				if (Equals(_dailyLogActivityService, value)) return;
				_dailyLogActivityService = value;
				RaisePropertyChanged(nameof(DailyLogActivityService));
			}
		}
		private IDailyLogActivityService _dailyLogActivityService;

		/// <summary>
		/// The AppSettings Service.
		/// </summary>
		[Dependency]
		public IAppSettingService AppSettingsService
		{
			get => _appSettingsService;
			set
			{
				if (Equals(_appSettingsService, value)) return;
				_appSettingsService = value;
				RaisePropertyChanged(nameof(AppSettingsService));
			}
		}
		private IAppSettingService _appSettingsService;


		/// <summary>
		/// The type of the activity.
		/// </summary>
		public DailyLogActivityType ActivityType
		{
			get => _activityType;
			set
			{
				if (_activityType == value) return;
				_activityType = value;
				RaisePropertyChanged(nameof(ActivityType));
			}
		}
		/// <summary>
		/// New activities start as Accident until a type is passed in or picked.
		/// </summary>
		private DailyLogActivityType _activityType = DailyLogActivityType.Accident;

		/// <summary>
		/// The activity log that will be saved.
		/// </summary>
		public DailyLogActivity ActivityLog
		{
			get => _activityLog;
			set
			{
				if (Equals(_activityLog, value)) return;
				_activityLog = value;
				RaisePropertyChanged(nameof(ActivityLog));
			}
		}
		private DailyLogActivity _activityLog;

		/// <summary>
		/// The description as HTML.
		/// </summary>
		public string Description => DescriptionRichText?.HtmlText;

		/// <summary>
		/// The description rich text.
		/// </summary>
		public RichText DescriptionRichText
		{
			get => _descriptionRichText;
			set
			{
				if (Equals(_descriptionRichText, value)) return;
				_descriptionRichText = value;
				// Description is derived from this property, so its change notification is raised
				// here as well.
				RaisePropertyChanged(nameof(Description));
				RaisePropertyChanged(nameof(DescriptionRichText));
			}
		}
		private RichText _descriptionRichText;

		/// <summary>
		/// If the activity is still loading.
		/// </summary>
		public bool IsLoading
		{
			get => _isLoading;
			set
			{
				if (_isLoading == value) return;
				_isLoading = value;
				RaisePropertyChanged(nameof(IsLoading));
			}
		}
		private bool _isLoading = true;

		/// <summary>
		/// If refresh is enabled on the pull to refresh.
		/// </summary>
		public bool IsRefreshEnabled
		{
			get => _isRefreshEnabled;
			set
			{
				if (_isRefreshEnabled == value) return;
				_isRefreshEnabled = value;
				RaisePropertyChanged(nameof(IsRefreshEnabled));
			}
		}
		private bool _isRefreshEnabled = false;

		/// <summary>
		/// The view title.
		/// </summary>
		public string Title
		{
			get => _title;
			set
			{
				if (string.Equals(_title, value, StringComparison.Ordinal)) return;
				_title = value;
				RaisePropertyChanged(nameof(Title));
			}
		}
		/// <summary>
		/// Stays as the edit title unless CreateNewActivityLog switches it to the new-activity
		/// title.
		/// </summary>
		private string _title = DailyLogLocalization.Edit_Activity;
		#endregion Properties

		/// <summary>
		/// Filled at the end of Initialize from the daily log's section use, and passed to the type
		/// picker as the allowed choices.
		/// </summary>
		private List<DailyLogActivityType> _visibleActivityTypes;

		/// <summary>
		/// Cancellation Token Source used to cancel stored on all calls.
		/// </summary>
		protected CancellationTokenSource Cts => _cts ??= new CancellationTokenSource();
		/// <summary>
		/// Created on first access to Cts and shared by every service call here, so cancelling it
		/// affects all of them at once.
		/// </summary>
		private CancellationTokenSource _cts;

		private DelegateCommand _closeCommand;
		public ICommand CloseCommand
		{
			get => _closeCommand ??= new DelegateCommand((OnCancel));
		}

		private DelegateCommand _chooseActivityCommand;
		public ICommand ChooseActivityCommand
		{
			get => _chooseActivityCommand ??= new DelegateCommand(OpenChooseActivityView);
		}

		private DelegateCommand _completeCommand;
		public ICommand CompleteCommand
		{
			get => _completeCommand ??= new DelegateCommand(SaveActivityLog);
		}

		private DelegateCommand _addAttachmentCommand;
		public ICommand AddAttachmentComand
		{
			// Reads ActivityLog's Id and ClientId when the command runs, so for an activity never
			// saved the Id is 0 and the ClientId identifies it.
			get => _addAttachmentCommand ??= new DelegateCommand(async () => await AddAttachment(AttachmentEntityType.DailyLogActivity, ActivityLog.Id, ActivityLog.ClientId));
		}

		private DelegateCommand _deleteActivityCommand;
		public ICommand DeleteActivityCommand
		{
			get => _deleteActivityCommand ??= new DelegateCommand(async () => await DeleteActivity());
		}

		public CreateEditActivityViewModel(INavigationService navigationService, IDailyLogNavigationService teamNavigationService, IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        { }

		public override async void Initialize(INavigationParameters parameters)
		{
			base.Initialize(parameters);

			bool restoredState = false;
			Guid activityLogClientId = Guid.Empty;
			if (parameters.ShouldRestoreState())
			{
				// Uses the same key that OnAppSuspending writes. If nothing was saved,
				// restoredState stays false and no client id is read, so a new activity is created
				// below.
				DailyLogActivity activityLogRestore = StateRestoreService.GetSavedStateData<DailyLogActivity>("CreateEditActivityLogData");
				if (activityLogRestore != null)
				{
					ActivityLog = activityLogRestore;
					SetViewModelProperties(activityLogRestore);
					restoredState = true;
				}
			}
			else if (parameters.ContainsKey("ActivityType"))
			{
				ActivityType = parameters.GetParameter<DailyLogActivityType>("ActivityType");
			}
			else
			{
				// The client id is read only when there is no restore and no ActivityType
				// parameter. Otherwise it stays Guid.Empty and a new activity is created below
				// unless one was restored.
				parameters.TryGetValue("ActivityLogClientId", out activityLogClientId);
			}

			if (activityLogClientId != Guid.Empty)
			{
				// The lookup may return null, and that case falls through to creating a new
				// activity and logging the missing id.
				ActivityLog = await DailyLogActivityService.GetChild(activityLogClientId, Cts.Token);
				await UpdateAttachmentsAsync();

				if (ActivityLog != null && !restoredState)
				{
					SetViewModelProperties(ActivityLog);

					SyncManager.StartBackgroundPull<DailyLogActivity, DailyLogActivity>(ActivityLog, false, true, false);

					//Telemetry
					ActivityLog.AddTelemetryEvent("ItemDetail", "EditingActivity");
				}
				else if (!restoredState)
				{
					CreateNewActivityLog(_dailyLogIdentifier);

					Logger.Log($"[CreateEditActivityViewModel.OnNavigatingTo]: Failed to find ActivityLog with ClientId {activityLogClientId}");
				}
			}
			else if (!restoredState)
			{
				CreateNewActivityLog(_dailyLogIdentifier);
			}

			_visibleActivityTypes = new List<DailyLogActivityType>();

			// Runs after the activity is settled. If the section use is null the list stays empty.
			// Types are added in a fixed order: with deliveries and visitors enabled, the list is
			// [Delivery, Visitor].
			var sectionUse = await DailyLogService.GetDailyLogSectionUse(_dailyLogIdentifier.ItemId, Cts.Token);

			if (sectionUse != null)
			{
				if (sectionUse.UseActivityAccident)
					_visibleActivityTypes.Add(DailyLogActivityType.Accident);

				if (sectionUse.UseActivityDelivery)
					_visibleActivityTypes.Add(DailyLogActivityType.Delivery);

				if (sectionUse.UseActivityVisitor)
					_visibleActivityTypes.Add(DailyLogActivityType.Visitor);
			}
		}

		public override void OnNavigatedTo(INavigationParameters parameters)
		{
			base.OnNavigatedTo(parameters);

			// Parameters of a new navigation are skipped here; the checks below take results from
			// the pages this view pushes, the type picker and the rich-text editor.
			if (IsNewNavigation(parameters))
				return;

			//Update the Activity Type
			if (parameters.ContainsKey("ActivityType"))
			{
				ActivityType = parameters.GetParameter<DailyLogActivityType>("ActivityType");
			}

			//Update Description Rich Text
			if (parameters.TryGetValue("DailyLogActivityRichTextString", out RichText richText))
			{
				// The key matches the one EditDescription passes to the editor. A returned
				// RichText whose HtmlText is null clears the description, which makes
				// SaveActivityLog return without saving.
				DescriptionRichText = richText != null && richText.HtmlText != null ? richText : null;
			}
		}

		protected override void OnAppSuspending()
		{
			base.OnAppSuspending();

			// Copies unsaved edits into ActivityLog first, so the saved state holds the current
			// type and description rather than the last loaded values.
			UpdateActivityLogWithViewModelProperties();

			//Save state
			StateRestoreService.SaveData("CreateEditActivityLogData", ActivityLog);
		}

		#region Delete Activity
		private async Task DeleteActivity()
		{
			//If there's no description, go back to the view without saving
			if (string.IsNullOrWhiteSpace(DescriptionRichText?.HtmlText) &&
				string.IsNullOrWhiteSpace(ActivityLog.Description))
			{
				// Nothing is deleted in this case and no dialog is shown.
				await TeamNavigationService.Pop();
			}
			else
			{
				//Telemetry
				ActivityLog.AddTelemetryEvent("ItemDetail", "DeletingActivity");

				// The dialog text uses only the view model's plain text, read with a
				// null-conditional, so it may be empty even when ActivityLog has a description.
				var action = await PageDialogService.DisplayActionSheetAsync(string.Format(DailyLogLocalization.DeleteActivityDialogText, DescriptionRichText?.Text), FieldLocalization.Cancel, FieldLocalization.Delete);

				// Any other choice, including Cancel or dismissing the sheet, leaves the activity
				// untouched and the page open.
				if (action == FieldLocalization.Delete)
				{
					await DailyLogActivityService.DeleteChild(ActivityLog);

					//Telemetry
					ActivityLog.AddTelemetryEvent("ItemDetail", "DeletedActivity");

					await TeamNavigationService.Pop(new NavigationParameters { { "ActivityChanged", true } });
				}
			}
		}
		#endregion Delete Activity

		#region Selection List
		private async void OnCancel()
		{
			// Counts as changed when the description HTML or the type differs from ActivityLog, or
			// attachments changed. A type change alone counts only if DescriptionRichText is set:
			// for example, a new activity with no description whose type is switched from Accident
			// to Visitor closes without prompting.
			if ((DescriptionRichText != null && (ActivityLog.DescriptionHtml != DescriptionRichText.HtmlText || ActivityLog.DailyLogActivityTypeId != ActivityType)) || _attachmentsChanged)
			{
				var action = await PageDialogService.DisplayActionSheetAsync(FieldLocalization.Unsaved_Changes, FieldLocalization.Cancel, FieldLocalization.Dont_Save, FieldLocalization.Save);

				if (action == FieldLocalization.Save)
				{
					// SaveActivityLog does its own popping, so nothing follows here.
					SaveActivityLog();
				}
				else if (action == FieldLocalization.Dont_Save)
				{
					// Discards field edits; the ActivityChanged flag is passed only when
					// attachments changed.
					await TeamNavigationService.Pop(_attachmentsChanged ? new NavigationParameters { { "ActivityChanged", true } } : null);
				}
			}
			else
			{
				await TeamNavigationService.Pop(_attachmentsChanged ? new NavigationParameters { { "ActivityChanged", true } } : null);
			}
		}

		private async void OpenChooseActivityView()
		{
			// Passes the current type as the single preselected item and _visibleActivityTypes as
			// the allowed set; the choice comes back in OnNavigatedTo as ActivityType.
			await TeamNavigationService.PushSelectionListModal(_dailyLogIdentifier.ProjectIdentifier, SelectionListType.DailyLogActivityType, new List<DailyLogActivityType> { ActivityType }, _visibleActivityTypes, false);
		}
		#endregion Selection List

		#region Edit Rich Text
		protected override async Task EditDescription()
		{
			// The editor's result returns under this key and is handled in OnNavigatedTo.
			await TeamNavigationService.PushRichTextEditor(DescriptionRichText?.HtmlText, "DailyLogActivityRichTextString");
		}
		#endregion Edit Rich Text

		#region Attachments
		protected override async Task UpdateAttachmentsAsync()
		{
			// Called from Initialize right after the lookup, which can leave ActivityLog null.
			if (ActivityLog == null)
				return;

			var attachments = new List<Attachment>();

			attachments = await DailyLogService.GetAttachmentsForDailyLogChildItem(AttachmentEntityType.DailyLogActivity, ActivityLog.Id, ActivityLog.ClientId, Cts.Token).ConfigureAwait(false);

			UpdateAttachmentsUI(attachments);
		}
		#endregion Attachments

		#region Save Activity
		private void CreateNewActivityLog(ProjectItemIdentifier dailyLogIdentifier)
		{
			// Replaces the default edit title.
			Title = DailyLogLocalization.New_Activity;

			//Create the Activity Log
			ActivityLog = new DailyLogActivity
			{
				DailyLogId = dailyLogIdentifier.ItemId,
				DailyLogClientId = dailyLogIdentifier.ItemClientId,
				EnterpriseId = dailyLogIdentifier.EnterpriseId,
			};

			//Telemetry
			ActivityLog.AddTelemetryEvent("ItemDetail", "CreatingActivity");

			// IsCreating later selects the CreatedActivity telemetry event in SaveActivityLog.
			IsCreating = true;
		}

		private void SetViewModelProperties(DailyLogActivity sourceActivityLog)
		{
			// When DescriptionHtml is null the current DescriptionRichText is kept, so a loaded
			// activity without HTML shows no description unless one was already set.
			if (sourceActivityLog.DescriptionHtml != null)
			{
				DescriptionRichText = new RichText { HtmlText = sourceActivityLog.DescriptionHtml, Text = sourceActivityLog.Description };
			}

			ActivityType = sourceActivityLog.DailyLogActivityTypeId;
		}

		private void UpdateActivityLogWithViewModelProperties()
		{
			//Update the ActivityLog object properties
			ActivityLog.Description = DescriptionRichText?.Text;
			ActivityLog.DescriptionHtml = DescriptionRichText?.HtmlText;
			ActivityLog.DailyLogActivityTypeId = ActivityType;

			// An Id of 0 is treated as a new record. A new activity gets the same user and the
			// same DateTime.Now in both its created and updated fields, while an existing one
			// changes only the updated pair.
			var isNewRecord = ActivityLog.Id == 0;
			if (isNewRecord)
			{
				ActivityLog.CreatedById = ActivityLog.UpdatedById = AppSettingsService.CurrentUserGlobalUserId;
				ActivityLog.CreatedDateTime = ActivityLog.UpdatedDateTime = DateTime.Now;
			}
			else
			{
				ActivityLog.UpdatedDateTime = DateTime.Now;
				ActivityLog.UpdatedById = AppSettingsService.CurrentUserGlobalUserId;
			}
		}

		/// <summary>
		/// Stores the activity log locally and if there is network, send the data to the server.
		/// </summary>
		private async void SaveActivityLog()
		{
			// With a null description nothing is saved and the page stays open.
			if (DescriptionRichText == null)
				return;

			//Update the view model properties in the model
			UpdateActivityLogWithViewModelProperties();

			//Save object and send to server if online
			await DailyLogActivityService.SendChild(ActivityLog);

			//Telemetry
			if (IsCreating)
				ActivityLog.AddTelemetryEvent("ItemDetail", "CreatedActivity");
			else
				ActivityLog.AddTelemetryEvent("ItemDetail", "EditedActivity");

			// Checked after SendChild; attachments are sent by ClientId only while the Id is still
			// 0.
			if (ActivityLog.Id == 0 && Attachments.Any())
 			{
 				await AttachmentService.SendAttachmentAsync(Attachments.ToList(), ActivityLog.ClientId);
			}

			// Pops with ActivityChanged set whenever the save path gets this far.
			await TeamNavigationService.Pop(new NavigationParameters { { "ActivityChanged", true } });
		}
		#endregion Save Activity
	}
}
