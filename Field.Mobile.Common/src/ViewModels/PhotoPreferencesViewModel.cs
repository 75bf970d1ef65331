/*
 * Lets the user choose whether photos are saved to the camera roll, keeping the stored value and
 * the edited value side by side. Initialize reads the setting from the injected settings service,
 * and toggling ArePhotosSavedToCameraRoll updates CanSave, which is true only while the two values
 * differ. Saving writes the setting, logs a telemetry event and leaves the page. The GoBack
 * override asks what to do with an unsaved change before leaving.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Strings;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    public class PhotoPreferencesViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        #region Properties

        private ISettingsService _settingsService;

        /// <summary>
        /// Filled by Unity property injection; Initialize reads from it, so it has to be set before
        /// Initialize runs.
        /// </summary>
        [Dependency]
        public ISettingsService SettingsService
        {
            get => _settingsService;
            set
            {
                if (Equals(_settingsService, value)) return;
                _settingsService = value;
                RaisePropertyChanged(nameof(SaveCommand));
                RaisePropertyChanged(nameof(SettingsService));
            }
        }

        private bool _arePhotosSavedToCameraRoll;
        public bool ArePhotosSavedToCameraRoll
        {
            get => _arePhotosSavedToCameraRoll;
            set
            {
                if (_arePhotosSavedToCameraRoll == value) return;
                _arePhotosSavedToCameraRoll = value;
                RaisePropertyChanged(nameof(CanSave));
                RaisePropertyChanged(nameof(SaveCommand));
                RaisePropertyChanged(nameof(ArePhotosSavedToCameraRoll));
            }
        }

        /// <summary>
        /// Value read from settings in Initialize; CanSave compares against it, so turning the
        /// toggle off and back on again makes CanSave false.
        /// </summary>
        private bool _originalArePhotosSavedToCameraRoll;

        public bool CanSave => _originalArePhotosSavedToCameraRoll != ArePhotosSavedToCameraRoll;

        private ICommand _saveCommand;
        public ICommand SaveCommand => _saveCommand ?? (_saveCommand = new Command(SavePhotoPreferences));
        #endregion

        #region Constructor
        /// <inheritdoc />
        public PhotoPreferencesViewModel(INavigationService navigationService, ITeamNavigationService teamNavigationService, IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
        }
        #endregion
        

        /// <inheritdoc />
        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            _originalArePhotosSavedToCameraRoll = SettingsService.GetArePhotosSavedToCameraRoll();
            ArePhotosSavedToCameraRoll = _originalArePhotosSavedToCameraRoll;
        }

        private void SavePhotoPreferences()
        {
            SettingsService.SetPhotoCachePreferences(ArePhotosSavedToCameraRoll);

            // The telemetry value is the bool's ToString, so it is "True" or "False".
            var trackingParams = new Dictionary<string, string>
            {
                {"PhotosSavedToCameraRoll", ArePhotosSavedToCameraRoll.ToString()}
            };
            
            AppSettingTelemetryHelper.AddTelemetryEvent("PhotoPreferences", false, trackingParams);
            // Calls the base GoBack directly so the override's unsaved-changes prompt is not shown
            // after saving.
            base.GoBack();
        }

        protected override async void GoBack()
        {
            if (CanSave)
            {
                // Cancel is the action sheet's cancel button; choosing it, or any result other
                // than Save or Dont_Save, keeps the user on the page.
                string action = await PageDialogService.DisplayActionSheetAsync(FieldLocalization.Unsaved_Changes, FieldLocalization.Cancel, null, FieldLocalization.Save, FieldLocalization.Dont_Save);
                if (action == FieldLocalization.Save)
                {
                    SavePhotoPreferences();
                }
                else if (action == FieldLocalization.Dont_Save)
                {
                    base.GoBack();
                }
            }
            else
            {
                base.GoBack();
            }
        }
    }
}
