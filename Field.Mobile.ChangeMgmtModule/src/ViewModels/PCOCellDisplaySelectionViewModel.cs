/*
 * Lets the user pick which fields a PCO list cell shows, capped at three, and saves the choice.
 * Initialize loads the stored choice from SettingsService into both _originalSelections and
 * _selectedItems and marks the matching Items. Each tap then goes through UpdateSelection, which
 * toggles the cell, rebuilds _selectedItems from Items and re-checks whether saving is allowed
 * against the originals. The right-hand button runs Save, which writes the selection back,
 * publishes PCODisplayViewChangedEvent and pops the page.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.ChangeMgmtModule.Models;
using Field.Strings;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.ChangeMgmtModule.ViewModels
{
    public class PCOCellDisplaySelectionViewModel : BaseNavigationAwareViewModel<IChangeMgmtNavigationService>
    {
        /// <summary>
        /// Filled in by Unity property injection; SetupInitialSelections reads it during
        /// Initialize.
        /// </summary>
        [Dependency]
        public ISettingsService SettingsService
        {
            get => settingsService;
            set
            {
                if (Equals(settingsService, value))
                    return;

                settingsService = value;
                RaisePropertyChanged();
            }
        }

        public ObservableCollection<PCODisplaySelectionCell> Items
        {
            get => items;
            set
            {
                if (Equals(Items, value))
                    return;

                items = value;
                RaisePropertyChanged();
            }
        }

        public int SelectedCount
        {
            get => selectedCount;
            set
            {
                if (selectedCount == value)
                    return;

                selectedCount = value;
                RaisePropertyChanged();
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ISettingsService settingsService;

        /// <summary>
        /// The fixed set of six display options the user can choose from; their order here is the
        /// order that _selectedItems is rebuilt in.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ObservableCollection<PCODisplaySelectionCell> items = new ObservableCollection<PCODisplaySelectionCell>
        {
            new PCODisplaySelectionCell(PCOCellView.OriginationDate),
            new PCODisplaySelectionCell(PCOCellView.ContractChange),
            new PCODisplaySelectionCell(PCOCellView.Description),
            new PCODisplaySelectionCell(PCOCellView.ROM),
            new PCODisplaySelectionCell(PCOCellView.Status),
            new PCODisplaySelectionCell(PCOCellView.Subject)
        };

        /// <summary>
        /// Both lists hold the enum values; settings store them as ints and they are cast in each
        /// direction.
        /// </summary>
        protected List<PCOCellView> _selectedItems = new List<PCOCellView>();
        protected List<PCOCellView> _originalSelections = new List<PCOCellView>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int selectedCount = 0;

        public PCOCellDisplaySelectionViewModel(
            INavigationService navigationService,
            IChangeMgmtNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            // The right-hand navigation button saves the selection.
            RightButtonCommand = new Command(async () => await Save());
        }

        public void UpdateSelection(PCODisplaySelectionCell cell)
        {
            // At 3 selections, don't select any more
            if (cell == null || (SelectedCount >= 3 && !cell.IsSelected))
                return;

            // Looks the cell up in Items by Type, so a cell not from this collection still toggles
            // the matching entry, and an unknown Type does nothing.
            var item = Items.Where(x => x.Type == cell.Type).FirstOrDefault();

            if (item != null)
            {
                // The returned value is taken as the new selection state: true counts up, false
                // counts down.
                var selected = item.ChangeSelection();

                if (selected)
                {
                    SelectedCount++;
                }
                else
                {
                    SelectedCount--;
                }

                // Assigning a new list here also separates _selectedItems from
                // _originalSelections, which start as the same list.
                _selectedItems = Items.Where(x => x.IsSelected).Select(x => x.Type).ToList();
                SetCanSaveState();
            }
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            SetupInitialSelections();
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
        }

        protected void SetupInitialSelections()
        {
            var getSettings = SettingsService.GetPCODisplayView();
            // Both fields start pointing at one list; a null result from settings yields an empty
            // selection.
            _selectedItems = _originalSelections = getSettings == null ? new List<PCOCellView>() : getSettings.Select(x => (PCOCellView)x).ToList();

            foreach (var originalSelection in _originalSelections)
            {
                var item = Items.Where(x => x.Type == originalSelection).FirstOrDefault();

                if (item != null)
                {
                    item.IsSelected = true;
                }
            }

            // The count comes from the stored values, including any that match no entry in Items.
            SelectedCount = _selectedItems.Count;
        }

        protected async Task Save()
        {
            // Persists the current selection as ints, then notifies listeners before leaving the
            // page.
            SettingsService.SetPCODisplayView(_selectedItems.Select(x => (int)x));
            EventAggregator.GetEvent<PCODisplayViewChangedEvent>().Publish();
            await TeamNavigationService.Pop();
        }

        /// <summary>
        /// Enables and shows the right button when the selection differs from what was loaded. For
        /// example, originals [Status, ROM] and current [Status, Subject] have the same count, but
        /// Subject is missing from the originals, so the button is turned on.
        /// </summary>
        protected void SetCanSaveState()
        {
            var isSame = _originalSelections.Count == _selectedItems.Count;

            if (isSame)
            {
                foreach (var selected in _selectedItems)
                {
                    if (!_originalSelections.Any(x => x == selected))
                    {
                        IsRightButtonEnabled = IsRightButtonVisible = true;
                        break;
                    }
                }
            }
            else
            {
                IsRightButtonEnabled = IsRightButtonVisible = true;
            }
        }
    }
}
