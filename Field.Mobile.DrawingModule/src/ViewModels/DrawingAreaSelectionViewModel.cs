/*
 * Acts as a picker screen: the navigation parameters supply a sequence of names and the current
 * choice, one ItemVm row is built per name, and the row equal to the current choice is flagged.
 * Tapping a row pops the page and hands the tapped name back under DrawingNavParams.SelectedArea.
 * The constructor creates the command and the empty list. Initialize then fills that same list in
 * place, so taps only have rows to act on after navigation has initialized the page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DrawingModule.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;

namespace Field.Mobile.DrawingModule.ViewModels
{
    /// <summary>
    /// Page view model whose navigation goes through the drawing navigation service that the base
    /// class exposes as TeamNavigationService.
    /// </summary>
    public class DrawingAreaSelectionViewModel : BaseNavigationAwareViewModel<IDrawingNavigationService>
    {

        #region Bindable Properties

        /// <summary>
        /// The setter raises PropertyChanged only when the new command differs from the current
        /// one.
        /// </summary>
        public ICommand TappedCommand
        {
            get
            {
                return _TappedCommand;
            }
            set
            {
                if (object.Equals(_TappedCommand, value))
                    return;

                _TappedCommand = value;
                RaisePropertyChanged(nameof(TappedCommand));
            }
        }
        private ICommand _TappedCommand;

        public ObservableRangeCollection<ItemVm> ItemList
        {
            get
            {
                return _ItemList;
            }
            set
            {
                if (object.Equals(_ItemList, value))
                    return;

                _ItemList = value;
                RaisePropertyChanged(nameof(ItemList));
            }
        }
        private ObservableRangeCollection<ItemVm> _ItemList;

        public string CurrentlySelected
        {
            get
            {
                return _CurrentlySelected;
            }
            set
            {
                if (string.Equals(_CurrentlySelected, value, StringComparison.Ordinal))
                    return;

                _CurrentlySelected = value;
                RaisePropertyChanged(nameof(CurrentlySelected));
            }
        }
        private string _CurrentlySelected;

        #endregion

        public DrawingAreaSelectionViewModel(
            INavigationService navigationService,
            IDrawingNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            // The async lambda becomes an async void action, so Execute returns before the pop
            // finishes.
            TappedCommand = new DelegateCommand<ItemVm>(async (ItemVm x) => await ItemTapped(x));
            // The list instance is created once here; Initialize refills it through ReplaceRange,
            // so bindings keep pointing at the same collection.
            ItemList = new ObservableRangeCollection<ItemVm>();
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // Read as object and cast to the non-generic IEnumerable, so any sequence type is
            // accepted; a null value makes Cast throw ArgumentNullException.
            var items = parameters.GetValue<object>("Items");

            // Cast is deferred: a non-string element throws InvalidCastException only when
            // ReplaceRange enumerates the projection.
            var itemNames = ((IEnumerable)items).Cast<string>();

            // May be null; then no row is selected unless one of the names is itself null.
            var selected = parameters.GetValue<string>("CurrentItem");

            // For example, Items ["Level 1", "Level 2"] with CurrentItem "Level 2" gives two rows,
            // and only the second has IsSelected true.
            ItemList.ReplaceRange(itemNames.Select(x => new ItemVm(x, selected)));
        }

        /// <summary>
        /// Returns the tapped row's name to the previous page; a null item throws
        /// NullReferenceException at item.Name before any navigation.
        /// </summary>
        public async Task ItemTapped(ItemVm item)
        {
            var navParams = new NavigationParameters
            {
                { DrawingNavParams.SelectedArea, item.Name }
            };

            await TeamNavigationService.Pop(navParams, true);
        }
    }

    /// <summary>
    /// One row of the picker list, holding a name and whether it is the current choice.
    /// </summary>
    public class ItemVm : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs eventArgs)
        {
            // The handler is copied to a local so that a subscriber removed between the null check
            // and the call cannot cause a null invocation.
            var prop_changed = PropertyChanged;
            if (prop_changed != null)
                prop_changed(this, eventArgs);
        }

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                if (string.Equals(_Name, value, System.StringComparison.Ordinal))
                    return;

                _Name = value;
                this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(Name)));
            }
        }
        private string _Name;

        public bool IsSelected
        {
            get
            {
                return _IsSelected;
            }
            set
            {
                if (object.Equals(_IsSelected, value))
                    return;

                _IsSelected = value;
                this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(IsSelected)));
            }
        }
        private bool _IsSelected;

        public ItemVm(string drawingName, string selectedItem)
        {
            Name = drawingName;
            // String == is ordinal and case-sensitive, so "level 2" does not mark "Level 2" as
            // selected.
            IsSelected = Name == selectedItem;
        }
        
    }
}
