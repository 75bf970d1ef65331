/*
 * Drives a screen that creates or edits one weather observation of a daily log. Initialize picks
 * among three starting points: state saved on suspend, an existing observation loaded by client
 * id, or a new observation tied to the daily log identifier. The note (as RichText) and the delay
 * flag live in view-model properties and are copied into the model only before saving or
 * suspending. The view's commands save, delete, toggle the delay, add attachments and go back, and
 * the exit paths pop with "WeatherChanged" when the observation or its attachments changed. Text
 * from the rich text editor comes back through navigation parameters in OnNavigatedTo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Prism.Events;
using Prism.Navigation;
using Field.Models;
using Field.DTOs;
using Unity;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Services.Navigation;
using Field.Strings;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.DailyLogModule.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Sync;

namespace Field.Mobile.DailyLogModule.ViewModels
{
    public class CreateEditWeatherObservationViewModel : BaseCreateEditDailyLogChildViewModel
    {
        #region fields

        /// <summary>
        /// One token source whose token is passed both when loading the observation and when
        /// fetching its attachments.
        /// </summary>
        private CancellationTokenSource _cts = new CancellationTokenSource();
        /// <summary>
        /// Unity fills this property after construction, so it is only usable from Initialize
        /// onward, not in the constructor.
        /// </summary>
        [Dependency]
        public IDailyLogWeatherService DailyLogWeatherService
        {
            get { return _dailyLogWeatherService; }
            set
            {
                if (object.Equals(_dailyLogWeatherService, value))
                    return;
                _dailyLogWeatherService = value;
                RaisePropertyChanged(nameof(DailyLogWeatherService));
            }
        }
        private IDailyLogWeatherService _dailyLogWeatherService;
        /// <summary>
        /// The model being edited; note and delay edits are held apart in NoteRichText and IsDelay
        /// until UpdateWeatherObservationWithViewModelProperties copies them in.
        /// </summary>
        public DailyLogWeather WeatherObservation
        {
            get
            {
                return _weatherObservation;
            }
            set
            {
                if (object.Equals(_weatherObservation, value))
                    return;

                _weatherObservation = value;
                RaisePropertyChanged(nameof(WeatherObservation));
            }
        }
        private DailyLogWeather _weatherObservation;

        public bool IsDelay
        {
            get { return _isDelay; }
            set
            {
                if (_isDelay == value)
                    return;

                _isDelay = value;
                // Also notifies under the command's name, so bindings keyed to
                // ToggleIsDelayCommand re-read as well.
                RaisePropertyChanged(nameof(ToggleIsDelayCommand));
                RaisePropertyChanged(nameof(IsDelay));
            }
        }
        bool _isDelay;

        /// <summary>
        /// Derived from NoteRichText and null when there is none; GoBack compares it with the
        /// model's NoteHtml to detect unsaved note edits.
        /// </summary>
        public string Note
        {
            get
            {
                return NoteRichText?.HtmlText;
            }
        }

        public RichText NoteRichText
        {
            get
            {
                return _noteRichText;
            }
            set
            {
                if (object.Equals(_noteRichText, value))
                    return;

                _noteRichText = value;
                // Note is computed from this field, so it must be re-announced together with it.
                RaisePropertyChanged(nameof(Note));
                RaisePropertyChanged(nameof(NoteRichText));
            }
        }
        RichText _noteRichText;

        bool _isNoteErrorVisible = false;
        /// <summary>
        /// Set by SaveObservation when no note exists; nothing in this class clears it again.
        /// </summary>
        public bool IsNoteErrorVisible
        {
            get
            {
                return _isNoteErrorVisible;
            }
            set
            {
                if (_isNoteErrorVisible == value)
                    return;

                _isNoteErrorVisible = value;
                RaisePropertyChanged(nameof(IsNoteErrorVisible));
            }
        }
        /// <summary>
        /// Commands are created lazily on first get and then reused, so the view always binds to
        /// the same instance.
        /// </summary>
        public ICommand BackCommand
        {
            get
            {
                return _backCommand ??
                    (_backCommand = new Command(GoBack));
            }
        }
        ICommand _backCommand;

        public ICommand ToggleIsDelayCommand
        {
            get
            {
                return _toggleIsDelayCommand ??
                    (_toggleIsDelayCommand = new Command(() => IsDelay = !IsDelay));
            }
        }
        ICommand _toggleIsDelayCommand;
        public ICommand CompleteCommand
        {
            get
            {
                return _completeCommand ??
                    (_completeCommand = new Command(async () => await SaveObservation()));
            }
        }
        ICommand _completeCommand;

        public ICommand DeleteWorkLogCommand
        {
            get
            {
                return _deleteWorkLogCommand ??
                    (_deleteWorkLogCommand = new Command(async () => await DeleteObservation()));
            }
        }

        ICommand _deleteWorkLogCommand;

        /// <summary>
        /// Reads WeatherObservation when executed, not when created, so it needs Initialize to have
        /// set the observation first.
        /// </summary>
        public ICommand AddAttachmentComand
        {
            get
            {
                return _addAttachmentCommand ??
                    (_addAttachmentCommand = new Command(async () => await AddAttachment(AttachmentEntityType.DailyLogWeather, WeatherObservation.Id, WeatherObservation.ClientId)));
            }
        }

        ICommand _addAttachmentCommand;
        #endregion

        public CreateEditWeatherObservationViewModel(INavigationService navigationService, 
            IDailyLogNavigationService teamNavigationService,
            IEventAggregator eventAggregator, 
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
        }

        public async override void Initialize(INavigationParameters parameters)
        {
            Guid weatherClientId = default(Guid);

            base.Initialize(parameters);

            bool restoredState = false;
            // On restore, the id arrives as a string and is parsed; on normal navigation it is
            // read directly as a Guid.
            if (parameters.ShouldRestoreState())
            {
                string weatherClientIdAsString;
                if (parameters.TryGetValue<string>("WeatherClientId", out weatherClientIdAsString))
                {
                    // A failed parse leaves Guid.Empty, which sends control to the new-observation
                    // branch below.
                    Guid.TryParse(weatherClientIdAsString, out weatherClientId);
                }

                // Restored data only fills the note and delay properties; WeatherObservation
                // itself still comes from the service or is created fresh below, keeping the
                // restored edits.
                var weatherRestore = StateRestoreService.GetSavedStateData<DailyLogWeather>("CreateEditWeatherObservationData");
                if (weatherRestore != null)
                {
                    SetViewModelProperties(weatherRestore);
                    restoredState = true;
                }
            }
            else
            {
                parameters.TryGetValue<Guid>("WeatherClientId", out weatherClientId);
            }

            // Example: a non-empty id the service finds gives WeatherObservation set, attachments
            // loaded and, when not restored, values copied and a background pull started. An id it
            // does not find, with no restore, creates a new observation and logs the miss.
            if (weatherClientId != Guid.Empty)
            {
                WeatherObservation = await DailyLogWeatherService.GetChild(weatherClientId, _cts.Token);

                await UpdateAttachmentsAsync();

                // When state was restored, the loaded observation is kept as the model but its
                // values must not overwrite the restored edits.
                if (WeatherObservation != null && !restoredState)
                {
                    SetViewModelProperties(WeatherObservation);

                    WeatherObservation.AddTelemetryEvent("ItemDetail", "EditingWeather");

                    SyncManager.StartBackgroundPull<DailyLogWeather, DailyLogWeather>(WeatherObservation, false, true, false);
                }
                else if(!restoredState)
                {
                    CreateNewWeatherObservation(_dailyLogIdentifier);

                    Logger.Log($"[CreateEditWeatherObservationViewModel.OnNavigatingTo]: Failed to find WeatherObservation with ClientId {weatherClientId}");
                }
            }
            else
            {
                CreateNewWeatherObservation(_dailyLogIdentifier);
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Only a return to an existing page, such as coming back from the rich text editor,
            // reads the edited note.
            if (IsNewNavigation(parameters))
            {
                return;
            }

            if (parameters.TryGetValue("DailyLogWeatherRichTextString", out RichText updatedRichText))
            {
                // A RichText whose HtmlText is null counts as no note and clears NoteRichText.
                NoteRichText = (updatedRichText != null && updatedRichText.HtmlText != null) ? updatedRichText : null;
            }
        }

        protected override void OnAppSuspending()
        {
            base.OnAppSuspending();

            // Copies pending edits into the model first, so the saved data holds what the user
            // typed; Initialize reads it back under the same key.
            UpdateWeatherObservationWithViewModelProperties();
            StateRestoreService.SaveData("CreateEditWeatherObservationData", WeatherObservation);
        }

        void CreateNewWeatherObservation(ProjectItemIdentifier dailyLogIdentifier)
        {
            WeatherObservation = new DailyLogWeather();

            // Exactly one link is set: DailyLogId when ItemId is nonzero, otherwise
            // DailyLogClientId.
            if (dailyLogIdentifier.ItemId != 0)
                WeatherObservation.DailyLogId = dailyLogIdentifier.ItemId;
            else
                WeatherObservation.DailyLogClientId = dailyLogIdentifier.ItemClientId;

            WeatherObservation.EnterpriseId = dailyLogIdentifier.EnterpriseId;
            WeatherObservation.AddTelemetryEvent("ItemDetail", "CreatingWeather");

            // SaveObservation uses this to choose between the "CreatedWeather" and "EditedWeather"
            // telemetry events.
            IsCreating = true;
        }

        void SetViewModelProperties(DailyLogWeather sourceWeather)
        {
            // A null NoteHtml leaves whatever NoteRichText already holds unchanged.
            if (sourceWeather.NoteHtml != null)
            {
                NoteRichText = new RichText()
                {
                    HtmlText = sourceWeather.NoteHtml,
                    Text = sourceWeather.Note
                };
            }

            // Both notifications are raised again through the main thread so the bound view
            // refreshes the note.
            Device.BeginInvokeOnMainThread(() =>
            {
                RaisePropertyChanged(nameof(Note));
                RaisePropertyChanged(nameof(NoteRichText));
            });
            IsDelay = sourceWeather.IsDelay;
        }

        void UpdateWeatherObservationWithViewModelProperties()
        {
            // A null NoteRichText clears both the plain text and the HTML on the model.
            WeatherObservation.Note = NoteRichText?.Text;
            WeatherObservation.NoteHtml = NoteRichText?.HtmlText;
            WeatherObservation.IsDelay = IsDelay;
        }

        protected override async Task EditDescription()
        {
            // The editor's result returns under "DailyLogWeatherRichTextString", which
            // OnNavigatedTo reads.
            await TeamNavigationService.PushRichTextEditor(NoteRichText?.HtmlText, "DailyLogWeatherRichTextString", false, null);
        }

        protected async override Task UpdateAttachmentsAsync()
        {
            if (WeatherObservation == null)
                return;

            List<Attachment> attachments = new List<Attachment>();
            // With ConfigureAwait(false), the continuation that includes UpdateAttachmentsUI is
            // not forced back onto the calling context.
            attachments = await DailyLogService.GetAttachmentsForDailyLogChildItem(AttachmentEntityType.DailyLogWeather, WeatherObservation.Id, WeatherObservation.ClientId, _cts.Token).ConfigureAwait(false);
            UpdateAttachmentsUI(attachments);
        }

        async Task SaveObservation()
        {
            // A note is required: without one the error is shown and nothing is sent or popped.
            if (NoteRichText == null)
            {
                IsNoteErrorVisible = true;
                return;
            }

            UpdateWeatherObservationWithViewModelProperties();

            // The default token cannot be cancelled, so the send is not tied to _cts.
            await DailyLogWeatherService.SendChild(WeatherObservation, default(CancellationToken));

            if (IsCreating)
                WeatherObservation.AddTelemetryEvent("ItemDetail", "CreatedWeather");
            else
                WeatherObservation.AddTelemetryEvent("ItemDetail", "EditedWeather");

            // Attachments gathered on this screen are sent, keyed by ClientId, only while the
            // observation's Id is still 0; with a nonzero Id this step is skipped.
            if (WeatherObservation.Id == 0 && Attachments.Any())
            {
                await AttachmentService.SendAttachmentAsync(Attachments.ToList(), WeatherObservation.ClientId, default(CancellationToken));
            }
            await TeamNavigationService.Pop(new NavigationParameters() { { "WeatherChanged", true } }, true);
        }

        async Task DeleteObservation()
        {
            // Without a note there is no confirmation or delete; the page just pops, flagging a
            // change only if attachments changed.
            if (NoteRichText == null)
            {
                await TeamNavigationService.Pop(_attachmentsChanged ? new NavigationParameters() { { "WeatherChanged", true } } : null, true);
                return;
            }

            WeatherObservation.AddTelemetryEvent("ItemDetail", "DeletingWeather");

            // The prompt embeds the note's plain text; any choice other than the localized Delete
            // label, including Cancel, leaves the observation and page as they are.
            var action = await PageDialogService.DisplayActionSheetAsync(string.Format(DailyLogLocalization.DeleteWeatherDialogText, NoteRichText?.Text), FieldLocalization.Cancel, FieldLocalization.Delete);
            if (action == FieldLocalization.Delete)
            {
                await DailyLogWeatherService.DeleteChild(WeatherObservation, default(CancellationToken));

                WeatherObservation.AddTelemetryEvent("ItemDetail", "DeletedWeather");

                await TeamNavigationService.Pop(new NavigationParameters() { { "WeatherChanged", true } }, true);
            }
        }

        async void GoBack()
        {
            // Example: Note "<p>Rain</p>" equals NoteHtml "<p>Rain</p>", IsDelay matches and no
            // attachments changed, so it pops without asking. If WeatherObservation is null, the
            // bool compared with a null bool? is unequal, so the prompt always appears.
            if (Note != WeatherObservation?.NoteHtml || IsDelay != WeatherObservation?.IsDelay || _attachmentsChanged)
            {
                // Choosing Cancel matches neither branch, so the page stays open.
                var action = await PageDialogService.DisplayActionSheetAsync(FieldLocalization.Unsaved_Changes, FieldLocalization.Cancel, FieldLocalization.Dont_Save, FieldLocalization.Save);
                if (action == FieldLocalization.Save)
                {
                    // This may stop at the missing-note check, which leaves the page open with the
                    // error shown instead of popping.
                    await SaveObservation();
                }
                else if (action == FieldLocalization.Dont_Save)
                {
                    await TeamNavigationService.Pop(_attachmentsChanged ? new NavigationParameters() { { "WeatherChanged", true } } : null, true);
                }
            }
            else
            {
                await TeamNavigationService.Pop(_attachmentsChanged ? new NavigationParameters() { { "WeatherChanged", true } } : null, true);
            }
        }
    }
}
