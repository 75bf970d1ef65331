/*
 * Loads the history of the item identified by `_pcoId` through `IPCOService` and turns each entry
 * into a cell. It groups the cells by each cell's `HistoryDateDisplay` value and publishes the
 * groups into a bindable collection on the main thread. The constructor only stores the service
 * and id, so nothing is fetched until `Initialize` runs. After the collection is filled, an
 * optional command set from outside is invoked. The property setters raise `PropertyChanged` only
 * when the new value differs.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using Field.Mobile.Common.Extensions;
using Xamarin.Forms;

namespace Field.Mobile.ChangeMgmtModule.ViewModels.Controls
{
    public class PCOHistoryViewModel : INotifyPropertyChanged
    {
        #region Properties

        public ObservableRangeCollection<PCOHistoryCellGroup> HistoryGroups
        {
            get => _historyGroups;
            set
            {
                // Assigning an equal value returns early, so bindings are not notified for a no-op
                // set.
                if (Equals(HistoryGroups, value)) return;
                _historyGroups = value;
                OnPropertyChanged(nameof(HistoryGroups));
            }
        }
        private ObservableRangeCollection<PCOHistoryCellGroup> _historyGroups = new ObservableRangeCollection<PCOHistoryCellGroup>();

        public ICommand ForceUpdateHistorySizeCommand
        {
            get => _forceUpdateHistorySizeCommand;
            set
            {
                if (Equals(_forceUpdateHistorySizeCommand, value)) return;
                _forceUpdateHistorySizeCommand = value;
                OnPropertyChanged(nameof(ForceUpdateHistorySizeCommand));
            }
        }
        private ICommand _forceUpdateHistorySizeCommand;

        private IPCOService _pcoService
        {
            get => _PCOService;
            set
            {
                if (Equals(_PCOService, value)) return;
                _PCOService = value;
                OnPropertyChanged(nameof(_pcoService));
            }
        }
        private IPCOService _PCOService;

        private Guid _pcoId;

        #endregion

        #region Constructors

        public PCOHistoryViewModel(IPCOService pcoService, Guid pcoId)
        {
            _pcoService = pcoService;
            _pcoId = pcoId;
        }

        #endregion

        #region IInitialize Implementation

        /// <summary>
        /// The token is passed through to the service call, so cancelling it stops the fetch before
        /// any groups are replaced.
        /// </summary>
        public async Task Initialize(CancellationToken token)
        {
            await GetHistory(token).ConfigureAwait(false);
        }

        #endregion

        #region Helper Functions

        private async Task GetHistory(CancellationToken token)
        {
            var history = await _pcoService.GetHistory(_pcoId, token).ConfigureAwait(false);
            // The query is lazy and first runs inside `ReplaceRange` on the main thread. `GroupBy`
            // orders groups by first appearance and keeps the service order within each group, so
            // display values A, B, A give group A with entries 1 and 3, then group B with entry 2.
            var groupedHistory = history.Select(x => new PCOHistoryCell
                {
                    HistoryAction = x.Action,
                    HistorySummary = x.Summary,
                    HistoryDateTime = x.Time,
                    UserFullName = x.UserFullName,
                    UserOrganization = x.UserOrganization
                })
                .GroupBy(x => x.HistoryDateDisplay)
                .Select(grp => new PCOHistoryCellGroup { GroupKey = grp.Key, Items = grp.ToList() });

            // `ConfigureAwait(false)` may resume off the UI thread, so the bound collection is
            // changed here instead.
            await Device.InvokeOnMainThreadAsync(() =>
            {
                HistoryGroups.ReplaceRange(groupedHistory);
                // This runs after the items are replaced, so a listener sees the new content. If
                // no command was assigned, it is skipped.
                ForceUpdateHistorySizeCommand?.Execute(null);
            });
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

}
