/*
 * Backs the settings menu, where each command opens one settings sub-page through the team
 * navigation service. Commands are created lazily on first read and then kept. Opening the page
 * records an "ItemDetail" "Viewing" telemetry event, and closing through CloseCommand records
 * "Viewed" before the base back navigation runs. Most sub-page commands record a telemetry event
 * named for their target before pushing it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Views.Controls;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    public class SettingsPageViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        private ICommand _closeCommand;
        private ICommand _openSetNavigationFavoritesCommand;
        private ICommand _openSettingsHomePageCommand;
        private ICommand _openDrawingPreferencesCommand;
        private ICommand _openPhotoPreferencesCommand;
        private ICommand _openDailyLogNotificationsCommand;
        private ICommand _openProfileEditCommand;
        private ICommand _openPCODisplayViewSelectionCommand;

        /// <summary>
        /// Each async command runs as a fire-and-forget handler, so Execute returns before the push
        /// finishes.
        /// </summary>
        public ICommand CloseCommand => _closeCommand ??= new Command(GoBack);
        public ICommand OpenSettingsNavigationFavoritesCommand => _openSetNavigationFavoritesCommand ??= new Command(async () => await GoToSetNavigationFavorites());
        public ICommand OpenSettingsHomePageCommand => _openSettingsHomePageCommand ??= new Command(async () => await GoToSettingsHomePage());
        public ICommand OpenDrawingPreferencesCommand => _openDrawingPreferencesCommand ??= new Command(async () => await GoToDrawingPreferencesPages());
        public ICommand OpenPhotoPreferencesCommand => _openPhotoPreferencesCommand ??= new Command(async () => await GoToPhotoPreferencesPages());
        public ICommand OpenDailyLogNotificationsCommand => _openDailyLogNotificationsCommand ??= new Command(async () => await GoToDailyLogNotificationsPage());
        public ICommand OpenProfileEditCommand => _openProfileEditCommand ??= new Command(async () => await GoToProfileEditPage());
        public ICommand OpenPCODisplayViewSelectionCommand => _openPCODisplayViewSelectionCommand ??= new Command(async () => await GoToPCODisplayViewSelectionPage());

        private readonly CancellationTokenSource _cts = new CancellationTokenSource();
        private readonly ITeamNavigationService _teamNavigationService;

        #region -- Public methods --

        public SettingsPageViewModel(INavigationService navigationService, ITeamNavigationService teamNavigationService, IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, IConnectionService connectionService, IVersionService versionService, ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            _teamNavigationService = teamNavigationService;
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            AppSettingTelemetryHelper.AddTelemetryEvent("ItemDetail", "Viewing");
            base.Initialize(parameters);
        }
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }
        public override void Destroy()
        {
            base.Destroy();
            _cts.Cancel();
        }

        /// <summary>
        /// Records the closing telemetry event, then hands off to the base back navigation.
        /// </summary>
        protected override void GoBack()
        {
            AppSettingTelemetryHelper.AddTelemetryEvent("ItemDetail", "Viewed");
            base.GoBack();
        }

        /// <summary>
        /// Records telemetry with the true flag and no properties, then pushes the favorites page.
        /// That page records its own "NavigationFavorites" event, with false, when changes are
        /// applied.
        /// </summary>
        private async Task GoToSetNavigationFavorites()
        {
            AppSettingTelemetryHelper.AddTelemetryEvent("NavigationFavorites", true, null);
            await _teamNavigationService.PushSettingsNavigationFavorites();
        }

        private async Task GoToSettingsHomePage()
        {
            AppSettingTelemetryHelper.AddTelemetryEvent("HomePage", true, null);
            await _teamNavigationService.PushSettingsHomePage();
        }

        private async Task GoToDrawingPreferencesPages()
        {
            AppSettingTelemetryHelper.AddTelemetryEvent("DrawingPreferences", true, null);
            await _teamNavigationService.PushDrawingPreferences();
        }

        private async Task GoToPhotoPreferencesPages()
        {
            AppSettingTelemetryHelper.AddTelemetryEvent("PhotoPreferences", true, null);
            await _teamNavigationService.PushPhotoPreferences();
        }
        
        private async Task GoToDailyLogNotificationsPage()
        {
            AppSettingTelemetryHelper.AddTelemetryEvent("DailyLogNotifications", true, null);
            await TeamNavigationService.PushDailyLogNotificationsPage();
        }

        /// <summary>
        /// Unlike the pages above, profile edit and PCO display selection are opened without a
        /// telemetry event.
        /// </summary>
        private async Task GoToProfileEditPage()
        {
            await TeamNavigationService.NavigateToProfileEditPage();
        }

        private async Task GoToPCODisplayViewSelectionPage()
        {
            await TeamNavigationService.PushPCOCellDisplaySelectionPage();
        }
        #endregion
    }
}
