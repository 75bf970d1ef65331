/*
 * Lets the user pick weekdays and a time for daily log reminders. Initialize loads the saved days
 * from app settings, or a fresh instance, as a baseline, and builds a separate working instance
 * from it that the view edits. Day toggles and time edits update DaysChanged, TimeChanged and
 * AnyDaySet by comparing against the baseline, and those flags drive CanSave. Saving writes the
 * days to settings, cancels and requeues the local notifications under the daily log ids, and logs
 * the chosen values as telemetry. Leaving with unsaved changes prompts to save or discard.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Windows.Input;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Models;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;
using Math = System.Math;

namespace Field.Mobile.Common.ViewModels
{
    public class DailyLogNotificationSettingsViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        private ILocalNotificationService _localNotificationService;
        private bool _datePickerIsVisible;
        private RepeatNotificationDays _initialDays;
        /// <summary>
        /// Placeholder until Initialize replaces it with an instance built from the saved settings.
        /// </summary>
        private RepeatNotificationDays _daysOfTheWeek = new RepeatNotificationDays();
        private TimeSpan? _time;
        private DelegateCommand _openDatePickerCommand;
        private DelegateCommand _saveSettingCommand;
        private TimeSpan? _initialTimeValue;
        private bool _daysChanged;
        private bool _timeChanged;
        private bool _anyDaySet;
        private ICommand _timeChangedCommand;
        private ICommand _daySelectedCommand;

        [Dependency]
        public ILocalNotificationService LocalNotificationService
        {
            get => _localNotificationService;
            set
            {
                SetProperty(ref _localNotificationService, value);
                RaisePropertyChanged(nameof(SaveSettingCommand));
            }
        }

        public bool DatePickerIsVisible
        {
            get => _datePickerIsVisible;
            set => SetProperty(ref _datePickerIsVisible, value);
        }

        /// <summary>
        /// Baseline loaded in Initialize; DaysChanged is computed against it, so it must not be the
        /// same instance as DaysOfTheWeek.
        /// </summary>
        private RepeatNotificationDays _initialDaysOfTheWeek
        {
            get => _initialDays;
            set
            {
                SetProperty(ref _initialDays, value);
                RaisePropertyChanged(nameof(DaySelectedCommand));
            }
        }

        public RepeatNotificationDays DaysOfTheWeek
        {
            get => _daysOfTheWeek;
            set
            {
                SetProperty(ref _daysOfTheWeek, value);
                RaisePropertyChanged(nameof(SaveSettingCommand));
                RaisePropertyChanged(nameof(DaySelectedCommand));
            }
        }

        public TimeSpan? Time
        {
            get => _time;
            set
            {
                SetProperty(ref _time, value);
                RaisePropertyChanged(nameof(OpenDatePickerCommand));
                RaisePropertyChanged(nameof(SaveSettingCommand));
                RaisePropertyChanged(nameof(TimeChangedCommand));
            }
        }

        /// <summary>
        /// Baseline time; TimeChangedCommand compares Time with it.
        /// </summary>
        private TimeSpan? _initialTime
        {
            get => _initialTimeValue;
            set
            {
                SetProperty(ref _initialTimeValue, value);
                RaisePropertyChanged(nameof(TimeChangedCommand));
            }
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this is (TimeChanged &amp;&amp; AnyDaySet) ||
        /// DaysChanged. A new time with no days selected cannot be saved, but any change to the day
        /// set can, including clearing every day.
        /// </summary>
        public bool CanSave => TimeChanged && AnyDaySet || DaysChanged;

        public bool DaysChanged
        {
            get => _daysChanged;
            set
            {
                SetProperty(ref _daysChanged, value);
                RaisePropertyChanged(nameof(CanSave));
                RaisePropertyChanged(nameof(SaveSettingCommand));
            }
        }

        public bool AnyDaySet
        {
            get => _anyDaySet;
            set
            {
                SetProperty(ref _anyDaySet, value);
                RaisePropertyChanged(nameof(CanSave));
                RaisePropertyChanged(nameof(SaveSettingCommand));
                RaisePropertyChanged(nameof(DaySelectedCommand));
            }
        }

        public bool TimeChanged
        {
            get => _timeChanged;
            set
            {
                SetProperty(ref _timeChanged, value);
                RaisePropertyChanged(nameof(CanSave));
                RaisePropertyChanged(nameof(SaveSettingCommand));
            }
        }

        public ICommand OpenDatePickerCommand =>
            _openDatePickerCommand ?? (_openDatePickerCommand = new DelegateCommand(OpenDatePicker));

        public ICommand SaveSettingCommand =>
            _saveSettingCommand ?? (_saveSettingCommand = new DelegateCommand(SaveNotificationSetting));

        /// <summary>
        /// The Time setter does not update TimeChanged, so the view must invoke this after a time
        /// edit. With a baseline of 08:00, choosing 09:00 sets it true and going back to 08:00 sets
        /// it false again.
        /// </summary>
        public ICommand TimeChangedCommand => _timeChangedCommand ?? (_timeChangedCommand = new Command(() =>
        {
            TimeChanged = !Nullable.Equals(Time, _initialTime);
        }));

        /// <summary>
        /// The parameter is a day name passed as a string from the view.
        /// </summary>
        public ICommand DaySelectedCommand => _daySelectedCommand ?? (_daySelectedCommand = new Command<object>(ToggleDaySelection));

        public DailyLogNotificationSettingsViewModel(INavigationService navigationService,
            ITeamNavigationService teamNavigationService, IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel, IConnectionService connectionService,
            IVersionService versionService, ILogger logger) : base(navigationService, teamNavigationService, eventAggregator,
            navigationMenuViewModel, logger)
        {
        }


        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // With no saved setting a new default instance is the baseline.
            _initialDaysOfTheWeek = AppSettingService.DailyLogNotificationDays ?? new RepeatNotificationDays();
            _initialTime = _initialDaysOfTheWeek.Time;

            DaysOfTheWeek = new RepeatNotificationDays(_initialDaysOfTheWeek);
            Time = DaysOfTheWeek.Time;

            AnyDaySet = DaysOfTheWeek.AnyDaySet();
            // The time picker starts visible only when a saved time exists.
            DatePickerIsVisible = DaysOfTheWeek.Time != null;
        }

        private void ToggleDaySelection(object day)
        {
            // A non-string parameter or an unrecognised name is ignored; Enum.TryParse also
            // accepts numeric strings such as "3" for Wednesday.
            if (!Enum.TryParse(day as string, out DayOfWeek sender))
                return;
            DaysOfTheWeek.ToggleSelection(sender);

            AnyDaySet = DaysOfTheWeek.AnyDaySet();

            // Compared with the baseline rather than toggled, so selecting and then deselecting
            // the same day leaves DaysChanged false.
            DaysChanged = !_initialDaysOfTheWeek.DaysAreEqual(DaysOfTheWeek);

            // Removing the last selected day also clears the time and hides the picker.
            if (!AnyDaySet)
            {
                Time = null;
                DatePickerIsVisible = false;
            }
        }

        private void OpenDatePicker()
        {
            DatePickerIsVisible = true;

            // A first opening with no time starts the picker at midnight.
            if (Time == null)
            {
                Time = new TimeSpan(0, 0, 0);
            }
        }

        private void SaveNotificationSetting()
        {
            // The command has no can-execute check, so the guard is made here.
            if (!CanSave) return;

            SaveSettings();
            // Calls the base GoBack directly, skipping the unsaved-changes prompt in the override
            // below.
            base.GoBack();
        }

        private void SaveSettings()
        {
            // A time is stored only while at least one day is selected.
            DaysOfTheWeek.Time = DaysOfTheWeek.AnyDaySet() ? Time : null;
            AppSettingService.DailyLogNotificationDays = DaysOfTheWeek;

            // Reminders already scheduled under the daily log ids are cancelled first, so only the
            // new selection is queued.
            LocalNotificationService.CancelNotifications(Constants.NotificationIds.DailyLogIds);
            LocalNotificationService.QueueNotifications(DaysOfTheWeek, Constants.NotificationIds.DailyLogIds,
                Field.Strings.FieldLocalization.Reminder, Field.Strings.FieldLocalization.DailyLogReminderNotification);

            // The time uses the constant "c" format, so 8:30 becomes "08:30:00"; with no time the
            // value is an empty string.
            var properties = new Dictionary<string, string>()
            {
                {"Time", DaysOfTheWeek.Time == null ? string.Empty : DaysOfTheWeek.Time.Value.ToString("c")},
                {"RepeatMonday", DaysOfTheWeek.RepeatMonday.ToString()},
                {"RepeatTuesday", DaysOfTheWeek.RepeatTuesday.ToString()},
                {"RepeatWednesday", DaysOfTheWeek.RepeatWednesday.ToString()},
                {"RepeatThursday", DaysOfTheWeek.RepeatThursday.ToString()},
                {"RepeatFriday", DaysOfTheWeek.RepeatFriday.ToString()},
                {"RepeatSaturday", DaysOfTheWeek.RepeatSaturday.ToString()},
                {"RepeatSunday", DaysOfTheWeek.RepeatSunday.ToString()}
            };

            AppSettingTelemetryHelper.AddTelemetryEvent("DailyLogNotifications", false, properties);
        }

        /// <summary>
        /// The prompt appears only when CanSave is true. DisplayAlertAsync returns true for the
        /// accept button, which here is Save, so settings are saved only then; Discard navigates
        /// back without saving.
        /// </summary>
        protected override async void GoBack()
        {
            var shouldStay = CanSave && await PageDialogService.DisplayAlertAsync(string.Empty,
                Field.Strings.FieldLocalization.Unsaved_Changes, Field.Strings.FieldLocalization.Save,
                Field.Strings.FieldLocalization.Discard);

            if (shouldStay)
            {
                SaveSettings();
            }

            base.GoBack();
        }
    }
}
