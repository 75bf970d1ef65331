/*
 * Backs a screen that lists the data centers the connection service reports as available and lets
 * the user pick one. The constructor loads the list and wires the commands, and Prism then calls
 * Initialize, which highlights the entry matching the connection service's current data center.
 * Tapping a non-demo entry stores it as the current data center and pops the screen. Taps on the
 * demo entry are only counted, and the eighth asks the demo mode service to save its database,
 * showing progress and the result in a banner. Logger and DemoModeService arrive by Unity property
 * injection rather than through the constructor.
 */
using Field.Mobile.Common;
using Field.Mobile.Common.Services.Interfaces;
using Prism.Mvvm;
using Prism.Navigation;
using Syncfusion.DataSource.Extensions;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using DependencyAttribute = Unity.DependencyAttribute;
using ItemTappedEventArgs = Syncfusion.ListView.XForms.ItemTappedEventArgs;

namespace Field.Mobile.Application.Auth
{
	public class EnvironmentSelectionViewModel : BindableBase, IInitialize, INavigatedAware
	{
		/// <summary>
		/// First demo tap count that shows the countdown banner; it is derived from the tap
		/// threshold in the constructor.
		/// </summary>
		private readonly int _warningCount;
		private readonly ITeamNavigationService _teamNavigationService;
		private readonly IConnectionService _connectionService;

		private ILogger _logger;
		private IDemoModeService _demoModeService;
		private bool _isLoginButtonEnabled = true;
		private bool _isDataCenterVisible;
		private bool _isRecordingModeBannerVisible;
		private string _recordingModeBannerText;
		private ICommand _loginCommand;
		private ICommand _closeCommand;
		private Command<ItemTappedEventArgs> _dataCenterTappedCommand;
		private ObservableCollection<DataCenter> _dataCenterList;
		private DataCenter _selectedDataCenter;

		/// <summary>
		/// Counts taps on the demo entry for the life of this view model and is never reset here.
		/// </summary>
		private int _demoModeTappedCount;
		private readonly int _tapsNeededForRecordingMode = 8;

		#region Bindable Commands and Properties

		#region Dependencies

		/// <summary>
		/// Unity fills this after construction, so it is not yet set inside the constructor; the
		/// navigation callbacks and Initialize rely on it.
		/// </summary>
		[Dependency]
		public ILogger Logger
		{
			get => _logger;
			set
			{
				if (object.Equals(_logger, value))
					return;
				_logger = value;
				OnPropertyChanged(nameof(Logger));
			}
		}

		/// <summary>
		/// Also property-injected; it is used only when the demo tap count reaches the threshold.
		/// </summary>
		[Dependency]
		public IDemoModeService DemoModeService
		{
			get => _demoModeService;
			set
			{
				if (object.Equals(_demoModeService, value))
					return;

				_demoModeService = value;
				OnPropertyChanged(nameof(DemoModeService));
			}
		}

		#endregion

		#region Button Properties

		public bool IsLoginButtonEnabled
		{
			get => _isLoginButtonEnabled;
			private set
			{
				if (_isLoginButtonEnabled == value)
					return;

				_isLoginButtonEnabled = value;
				OnPropertyChanged(nameof(IsLoginButtonEnabled));
			}
		}

		#endregion

		#region Lists

		public bool IsDataCenterVisible
		{
			get => _isDataCenterVisible;
			set
			{
				if (_isDataCenterVisible == value)
					return;

				_isDataCenterVisible = value;
				OnPropertyChanged(nameof(IsDataCenterVisible));
			}
		}

		public bool IsRecordingModeBannerVisible
		{
			get => _isRecordingModeBannerVisible;
			set
			{
				if (_isRecordingModeBannerVisible == value)
					return;

				_isRecordingModeBannerVisible = value;
				OnPropertyChanged(nameof(IsRecordingModeBannerVisible));
			}
		}

		public string RecordingModeBannerText
		{
			get => _recordingModeBannerText;
			set
			{
				if (string.Equals(_recordingModeBannerText, value))
					return;

				_recordingModeBannerText = value;
				OnPropertyChanged(nameof(RecordingModeBannerText));
			}
		}

		#endregion

		#region Commands

		public ICommand LoginCommand
		{
			get => _loginCommand;
			set
			{
				if (object.Equals(_loginCommand, value))
					return;
				_loginCommand = value;
				OnPropertyChanged(nameof(LoginCommand));
			}
		}

		public ICommand CloseCommand
		{
			get => _closeCommand;
			set
			{
				if (object.Equals(_closeCommand, value))
					return;
				_closeCommand = value;
				OnPropertyChanged(nameof(CloseCommand));
			}
		}

		public Command<ItemTappedEventArgs> DataCenterTappedCommand
		{
			get => _dataCenterTappedCommand;
			set
			{
				if (object.Equals(DataCenterTappedCommand, value))
					return;
				_dataCenterTappedCommand = value;
				OnPropertyChanged(nameof(DataCenterTappedCommand));
			}
		}

		#endregion

		#region Sources

		public ObservableCollection<DataCenter> DataCenterList
		{
			get => _dataCenterList;
			set
			{
				if (object.Equals(DataCenterList, value))
					return;
				_dataCenterList = value;
				OnPropertyChanged(nameof(DataCenterList));
			}
		}

		public DataCenter SelectedDataCenter
		{
			get { return _selectedDataCenter;}
			set
			{
				// A null value leaves the previous selection in place, and only the login button
				// state is recomputed.
				if (Equals(_selectedDataCenter, value)) return;
				if (value != null)
				{
					if (_selectedDataCenter != null)
					{
						// Clearing the old item's flag keeps a single entry marked as selected.
						_selectedDataCenter.IsSelected = false;
					}
					_selectedDataCenter = value;
					OnPropertyChanged(nameof(SelectedDataCenter));
					if (_selectedDataCenter != null)
					{
						_selectedDataCenter.IsSelected = true;
					}
				}
				// Stays false until some entry has been selected, including after a null
				// assignment.
				IsLoginButtonEnabled = _selectedDataCenter != null;
			}
		}
		
		#endregion

		#endregion

		public EnvironmentSelectionViewModel(INavigationService navigationService, ITeamNavigationService teamNavigationService, 
			IConnectionService connectionService)
		{
			_teamNavigationService = teamNavigationService;
			// The team navigation service gets this page's Prism navigation service before any
			// command can pop through it.
			_teamNavigationService.PrismNavigationService = navigationService;
			_connectionService = connectionService;

			// With eight taps needed, 8 - 3 = 5, so taps five, six and seven show 3, 2 and 1 taps
			// remaining before the save.
			_warningCount = _tapsNeededForRecordingMode - 3;

			DataCenterList = _connectionService.GetAvailableDataCenters().ToObservableCollection();
			// The list is hidden when the connection service offers no data centers.
			IsDataCenterVisible = DataCenterList.Any();

			CloseCommand = new Command(CloseCommandAction);
			DataCenterTappedCommand = new Command<ItemTappedEventArgs>(OnDataCenterTapped);
		}

		private async void OnDataCenterTapped(ItemTappedEventArgs eventArgs)
		{
			// Taps on items that are not DataCenter instances are ignored.
			var tappedDataCenter = eventArgs.ItemData as DataCenter;
			if (tappedDataCenter == null)
				return;
			if (tappedDataCenter.IsDemo)
			{
				await RecordDataCenterTap(tappedDataCenter);
			}
			else
			{
				// The choice is stored before the pause, so it is already current when the page
				// pops.
				_connectionService.CurrentDataCenter = tappedDataCenter;
				await Task.Delay(350);
				await _teamNavigationService.Pop(null, true);
			}
		}

		private async Task RecordDataCenterTap(DataCenter tappedDataCenter)
		{
			// Only the entry whose name matches DataCenter.Demo is counted; other demo entries do
			// nothing.
			if (tappedDataCenter != null && tappedDataCenter.Name == DataCenter.Demo.Name)
			{
				// Counting stops once the count is past the threshold, and because the save runs
				// only at exactly eight, it happens at most once.
				if (_demoModeTappedCount > _tapsNeededForRecordingMode)
				{
					return;
				}

				_demoModeTappedCount++;

				if (_demoModeTappedCount == _tapsNeededForRecordingMode)
				{
					IsRecordingModeBannerVisible = true;
					// The banner shows progress while the save runs, and the text is then replaced
					// with the location the service returns.
					RecordingModeBannerText = "Saving DB...";

					var dataLocation = await DemoModeService.SaveDatabase();
					RecordingModeBannerText = $"DB records saved to {dataLocation}";
				}
				else if (_demoModeTappedCount >= _warningCount)
				{
					IsRecordingModeBannerVisible = true;
					var tapsRemaining = _tapsNeededForRecordingMode - _demoModeTappedCount;
					RecordingModeBannerText = $"Tap Demo Mode {tapsRemaining} more times to save the current DB records into files";
				}
			}
		}

		/// <summary>
		/// Leaves the screen without changing the current data center.
		/// </summary>
		private async void CloseCommandAction()
		{
			await _teamNavigationService.Pop(null, true);
		}

		public void OnNavigatedFrom(INavigationParameters parameters)
		{
			Logger.Log("Welcome: OnNavigatedFrom");
		}

		public void OnNavigatedTo(INavigationParameters parameters)
		{
			Logger.Log("Welcome: OnNavigatedTo");
		}

		/// <summary>
		/// Prism calls this while navigating to the page, before OnNavigatedTo.
		/// </summary>
		public async void Initialize(INavigationParameters parameters)
		{
			Logger.Log("Welcome: OnNavigatingTo");
			// For a non-empty list, CurrentDataCenter must already be set because its Name is read
			// for each entry. If no entry matches, FirstOrDefault yields null, the setter ignores
			// it, and the login button stays disabled.
			SelectedDataCenter = DataCenterList.FirstOrDefault(x => x.Name == _connectionService.CurrentDataCenter.Name);
		}
	}
}
