/*
 * Runs a region picker. On initialization it fills RegionList with the connection service's
 * production-viewable data centers, sorted by name, and preselects the entry whose name matches
 * the current data center. Tapping an item makes it the connection service's current data center,
 * waits, then pops the page. The close command pops without changing anything. SelectedDataCenter
 * moves the IsSelected flag from the previous item to the new one, so bound rows can show which
 * item is chosen.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using PropertyChanged;
using Field.Mobile.Common;
using Field.Mobile.Common.Services.Interfaces;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Navigation;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using ItemTappedEventArgs = Syncfusion.ListView.XForms.ItemTappedEventArgs;

namespace Field.Mobile.Application.Auth
{
    public class RegionSelectionViewModel : BindableBase, IInitialize, INavigatedAware
    {
        #region Members

        private readonly ITeamNavigationService _teamNavigationService;
        private readonly IConnectionService _connectionService;
        private DataCenter _selectedDataCenter;

        #endregion

        #region Properties

        public DelegateCommand<ItemTappedEventArgs> NavigateCommand { get; set; }
        public ICommand CloseCommand { get; set; }
        public ObservableCollection<DataCenter> RegionList { get; set; } = new ObservableCollection<DataCenter>();

        public DataCenter SelectedDataCenter
        {
            get => _selectedDataCenter;
            set
            {
                // Null and repeat assignments are ignored, so a null can never clear the selection
                // and reassigning the same item leaves its flag untouched.
                if (Equals(_selectedDataCenter, value) || value == null)
                    return;

                if (_selectedDataCenter != null)
                {
                    _selectedDataCenter.IsSelected = false;
                }

                _selectedDataCenter = value;

                RaisePropertyChanged();

                if (_selectedDataCenter != null)
                {
                    _selectedDataCenter.IsSelected = true;
                }
            }
        }

        #endregion

        #region Constructor

        public RegionSelectionViewModel(INavigationService navigationService, ITeamNavigationService teamNavigationService, IConnectionService connectionService)
        {
            _teamNavigationService = teamNavigationService;
            // The team navigation service is given this page's Prism navigation service here,
            // before either command can call Pop on it.
            _teamNavigationService.PrismNavigationService = navigationService;
            _connectionService = connectionService;

            CloseCommand = new Command(CloseCommandAction);
            NavigateCommand = new DelegateCommand<ItemTappedEventArgs>(async (a) => await Navigate(a));
        }

        #endregion

        #region Methods

        #region Commands

        private async Task Navigate(ItemTappedEventArgs e)
        {
            // A tapped item that is not a DataCenter casts to null, and that null is then stored
            // as the current data center.
            var dataCenter = e.ItemData as DataCenter;

            _connectionService.CurrentDataCenter = dataCenter;

            await Task.Delay(350);

            await _teamNavigationService.Pop();
        }

        private async void CloseCommandAction()
        {
            await _teamNavigationService.Pop();
        }

        #endregion

        #region Navigation

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// The list is cleared before refilling, so running this again replaces the entries rather
        /// than duplicating them.
        /// </summary>
        public async void Initialize(INavigationParameters parameters)
        {
            var dataCenters = _connectionService.GetAvailableDataCenters().OrderBy(x => x.Name);
            RegionList.Clear();

            foreach (var dataCenter in dataCenters)
            {
                if (dataCenter.ProductionViewable)
                {
                    RegionList.Add(dataCenter);
                }
            }

            // This assumes CurrentDataCenter is set. A current data center that is not
            // production-viewable was filtered out above, so nothing is preselected.
            if (_connectionService.CurrentDataCenter.ProductionViewable)
            {
                // The match is by Name, not by reference. If no entry matches, FirstOrDefault
                // yields null, which the setter ignores, keeping any earlier selection.
                SelectedDataCenter = RegionList.FirstOrDefault(x => x.Name == _connectionService.CurrentDataCenter.Name);
            }
        }

        #endregion

        #endregion
    }
}
