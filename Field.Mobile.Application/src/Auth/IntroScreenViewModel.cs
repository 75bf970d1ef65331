/*
 * Drives the intro screen before sign-in: it shows the current data center's name and image and
 * offers sign-in, demo mode, region selection and a hidden environment screen. Prism creates the
 * view model with the navigation and connection services, then calls Initialize, and calls
 * OnNavigatedTo on each arrival. Those two methods may swap a Demo data center for one chosen by
 * device locale, then refresh Region and RegionImage. The command actions write
 * _connectionService.CurrentDataCenter and push pages through _teamNavigationService. IsSelected
 * serves as a busy flag that the region command's can-execute check reads.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Field.Mobile.Common;
using Field.Mobile.Common.Services.Interfaces;
using Field.Strings;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;
using DependencyAttribute = Unity.DependencyAttribute;

namespace Field.Mobile.Application.Auth
{
    public class IntroScreenViewModel : BindableBase, IInitialize, INavigatedAware
    {
        /// <summary>
        /// Unity fills this by property injection after the constructor has run, so it is unset
        /// inside the constructor; only DemoModeCommandAction reads it.
        /// </summary>
        [Dependency]
        public IDemoModeService DemoModeService
        {
            get => _demoModeService;
            set
            {
                // Like every setter here, it raises PropertyChanged only when the value actually
                // changes, so repeated assignments don't cause redundant binding updates.
                if (Equals(_demoModeService, value))
                {
                    return;
                }

                _demoModeService = value;
                OnPropertyChanged();
            }
        }

        public ICommand DemoModeCommand
        {
            get => _demoModeCommand;
            set
            {
                if (Equals(_demoModeCommand, value))
                {
                    return;
                }

                _demoModeCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand SignInCommand
        {
            get => _signInCommand;
            set
            {
                if (Equals(_signInCommand, value))
                {
                    return;
                }

                _signInCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand SelectEnvironmentCommand
        {
            get => _selectEnvironmentCommand;
            set
            {
                if (Equals(_selectEnvironmentCommand, value))
                {
                    return;
                }

                _selectEnvironmentCommand = value;
                OnPropertyChanged();
            }
        }

        public DelegateCommand<EventArgs> GoToEnvironmentSelectionCommand
        {
            get => _goToEnvironmentSelectionCommand;
            set
            {
                if (Equals(GoToEnvironmentSelectionCommand, value))
                {
                    return;
                }

                _goToEnvironmentSelectionCommand = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set to false when a command starts and restored by SelectEnvironmentAction;
        /// SelectEnvironmentCommand's can-execute predicate returns this value.
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value)
                {
                    return;
                }

                _isSelected = value;
                OnPropertyChanged();
            }
        }

        public string Region
        {
            get => _region;
            set
            {
                if (string.Equals(_region, value, StringComparison.Ordinal))
                {
                    return;
                }

                _region = value;
                OnPropertyChanged();
            }
        }

        public string RegionImage
        {
            get => _regionImage;
            set
            {
                if (string.Equals(_regionImage, value, StringComparison.Ordinal))
                {
                    return;
                }

                _regionImage = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Becomes true once the region selector is used and is reset to false in Initialize.
        /// </summary>
        public bool RegionSelectionTapped
        {
            get => _regionSelectionTapped;
            set
            {
                if (_regionSelectionTapped == value)
                {
                    return;
                }

                _regionSelectionTapped = value;
                OnPropertyChanged();
            }
        }

        private readonly ITeamNavigationService _teamNavigationService;
        private readonly IConnectionService _connectionService;

        private IDemoModeService _demoModeService;
        private ICommand _demoModeCommand;
        private ICommand _signInCommand;
        private ICommand _selectEnvironmentCommand;
        private DelegateCommand<EventArgs> _goToEnvironmentSelectionCommand;
        private bool _isSelected;
        private string _region;
        private string _regionImage;

        private bool _regionSelectionTapped = false;
        /// <summary>
        /// Counts taps toward the hidden environment screen; it returns to zero after that screen
        /// has been pushed.
        /// </summary>
        private int _environmentSelectionTapCount = 0;
        private readonly int _tapsNeededForEnvironmentSelectionScreen = 4;

        public IntroScreenViewModel(
            INavigationService navigationService,
            ITeamNavigationService teamNavigationService,
            IConnectionService connectionService
        )
        {
            _teamNavigationService = teamNavigationService;
            // The team navigation service is handed this page's Prism navigation service, so its
            // Push methods navigate relative to this screen; this must happen before any command
            // runs.
            _teamNavigationService.PrismNavigationService = navigationService;
            _connectionService = connectionService;

            IsSelected = true;
            DemoModeCommand = new Command(DemoModeCommandAction);
            SignInCommand = new Command(SignInCommandAction);
            SelectEnvironmentCommand = new DelegateCommand(SelectEnvironmentAction, () => IsSelected);
            GoToEnvironmentSelectionCommand = new DelegateCommand<EventArgs>(GoToEnvironmentSelectionCommandAction);

            // If no data center is set yet, Region and RegionImage stay null until Initialize
            // assigns them. A Demo data center shows the loading text instead of a short name.
            if (_connectionService.CurrentDataCenter != null)
            {
                Region = _connectionService.CurrentDataCenter.IsDemo
                    ? FieldLocalization.IntroScreen_Loading
                    : _connectionService.CurrentDataCenter.ShortName;
                RegionImage = _connectionService.CurrentDataCenter.ImageSource;
            }
        }

        private async void SelectEnvironmentAction()
        {
            // In demo mode nothing is pushed, so IsSelected returns to true straight away;
            // otherwise it returns to true after the region page push completes.
            IsSelected = false;
            RegionSelectionTapped = true;

            if (!_connectionService.CurrentDataCenter.IsDemo)
            {
                await _teamNavigationService.PushRegionSelectionPage();
            }

            IsSelected = true;
        }

        private async void GoToEnvironmentSelectionCommandAction(EventArgs frameTapped)
        {
            // Trace: taps one to three only raise the count; the fourth makes it equal 4 and
            // pushes the screen. Taps made while that push is awaited take the count to 5 without
            // pushing again, and any further tap returns here until the reset.
            if (_environmentSelectionTapCount > _tapsNeededForEnvironmentSelectionScreen) return;
            _environmentSelectionTapCount++;

            if (_environmentSelectionTapCount == _tapsNeededForEnvironmentSelectionScreen)
            {
                //Enough discreet taps were made, load the custom environment screen.
                await _teamNavigationService.PushToEnvironmentSelection();
                // The reset runs only after the pushed navigation finishes.
                _environmentSelectionTapCount = 0;
            }
        }

        private async void SignInCommandAction()
        {
            IsSelected = false;

            // The current data center is looked up again by Name in the available list, so the
            // stored object is that list's instance. First throws if no entry has that name.
            // IsSelected is not restored here.
            var datacenters = _connectionService.GetAvailableDataCenters();
            var currentDataCenter = _connectionService.CurrentDataCenter.Name;
            _connectionService.CurrentDataCenter = datacenters.First(x => x.Name == currentDataCenter);

            await _teamNavigationService.PushLoginModal();
        }

        private void DemoModeCommandAction()
        {
            IsSelected = false;
            // The data center is switched to Demo before demo mode is entered.
            _connectionService.CurrentDataCenter = Common.DataCenter.Demo;
            DemoModeService.EnterDemoMode();
        }

        #region INavigatedAware

        public void OnNavigatedFrom(INavigationParameters parameters) { }

        /// <summary>
        /// Runs when this page is reached or returned to, for example after the region page is
        /// popped, so the labels show any data center chosen there.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            Region = _connectionService.CurrentDataCenter.ShortName;
            RegionImage = _connectionService.CurrentDataCenter.ImageSource;
        }

        #endregion

        #region IInitialize - First entry point to this ViewModel

        public void Initialize(INavigationParameters parameters)
        {
            // The work is posted to the main thread because it sets properties that the view binds
            // to.
            Device.BeginInvokeOnMainThread(() =>
            {
                RegionSelectionTapped = false;

                var datacenters = _connectionService.GetAvailableDataCenters();

                // Set the default data center using the device locale.
                if (_connectionService.CurrentDataCenter.Name == Common.DataCenter.Demo.Name)
                {
                    DataCenter currentRegion = null;
                    var region = System.Globalization.RegionInfo.CurrentRegion.Name;
                    if (region == null)
                    {
                        currentRegion = datacenters.First(x => x.Name == "North America");
                    }
                    else
                    {
                        // Comparing with true makes a null SupportedRegions count as no match
                        // instead of throwing.
                        currentRegion = datacenters.FirstOrDefault(x => x.SupportedRegions?.Contains(region) == true);
                    }

                    // Both fallbacks use First, which throws if the list has no "North America"
                    // entry.
                    _connectionService.CurrentDataCenter = currentRegion ?? datacenters.First(x => x.Name == "North America");
                }

                //Load the current region
                Region = _connectionService.CurrentDataCenter.ShortName;
                RegionImage = _connectionService.CurrentDataCenter.ImageSource;
            });
        }

        #endregion
    }
}
