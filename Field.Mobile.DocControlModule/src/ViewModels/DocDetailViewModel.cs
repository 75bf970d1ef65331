/*
 * Drives a document detail screen with three mutually exclusive tabs: properties, history and
 * comments. Initialize reads the selected folder item from the navigation parameters, records
 * telemetry, opens the properties tab and passes the item and project identifier to an owned
 * DocActivityLogsViewModel. History visibility is not stored here; it lives in that child's
 * IsActivityLogVisible, while the properties and comments flags are local fields. Each tab setter
 * re-raises DetailsVisible and its tab command so bound views re-evaluate.
 */
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.DocControlModule.Extensions;
using Field.Mobile.DocControlModule.Services.Interfaces;
using Field.Models;
using Prism.Events;
using Prism.Navigation;
using System.Windows.Input;
using Xamarin.Forms;

namespace Field.Mobile.DocControlModule.ViewModels
{
    public class DocDetailViewModel : BaseNavigationAwareViewModel<IDocControlNavigationService>
    {
        #region Fields

        /// <summary>
        /// Both flags start false; Initialize switches properties on once an item is present.
        /// </summary>
        private bool _isPropertiesTabVisible = false;
        private bool _isCommentsTabVisible = false;
        #endregion //Fields

        #region Properties
        public bool IsFolder
        {
            get
            {
                // Reads false while no item is selected.
                return CurrentSelectedGridItem?.IsFolder ?? false;
            }
        }

        public bool DetailsVisible
        {
            get
            {
                // This reduces to properties, history or comments being visible. With all three
                // false the result is false; if any one is true, it is true.
                if (!(!IsPropertiesTabVisible && !IsHistoryTabVisible) || (IsCommentsTabVisible))
                {
                    return true;
                }
                return false;
            }
        }

        private ICommand _closeCommand;
        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new Command(GoBack));

        private FolderContentItem _currentSelectedGridItem;
        public FolderContentItem CurrentSelectedGridItem
        {
            get => _currentSelectedGridItem;
            set
            {
                // Besides the item itself, this re-raises IsFolder, which derives from it, and the
                // three tab commands so bindings re-read them.
                if (Equals(_currentSelectedGridItem, value)) return;
                _currentSelectedGridItem = value;
                RaisePropertyChanged(nameof(IsFolder));
                RaisePropertyChanged(nameof(PropertiesTabTappedCommand));
                RaisePropertyChanged(nameof(HistoryTabTappedCommand));
                RaisePropertyChanged(nameof(CommentsTabTappedCommand));
                RaisePropertyChanged(nameof(CurrentSelectedGridItem));
            }
        }

        private DocActivityLogsViewModel _expandableDocListViewModel;
        public DocActivityLogsViewModel ExpandableDocListViewModel
        {
            get => _expandableDocListViewModel;
            set
            {
                // Replacing the child changes where IsHistoryTabVisible reads from, so history
                // visibility and DetailsVisible are re-announced.
                if(Equals(_expandableDocListViewModel, value)) return;
                _expandableDocListViewModel = value;
                RaisePropertyChanged(nameof(IsHistoryTabVisible));
                RaisePropertyChanged(nameof(DetailsVisible));
                RaisePropertyChanged(nameof(HistoryTabTappedCommand));
                RaisePropertyChanged(nameof(ExpandableDocListViewModel));
            }
        }

        public bool IsPropertiesTabVisible
        {
            get => _isPropertiesTabVisible;
            // Only the Show methods change this, which keeps the tabs mutually exclusive.
            private set
            {
                if (_isPropertiesTabVisible == value) return;
                _isPropertiesTabVisible = value;
                RaisePropertyChanged(nameof(DetailsVisible));
                RaisePropertyChanged(nameof(PropertiesTabTappedCommand));
                RaisePropertyChanged(nameof(IsPropertiesTabVisible));
            }
        }

        private ICommand _propertiesTappedCommand;
        public ICommand PropertiesTabTappedCommand
        {
            get => _propertiesTappedCommand ?? (_propertiesTappedCommand = new Command(ShowProperties));
        }

        public bool IsHistoryTabVisible
        {
            // Forwards to the child and reads false when no child exists.
            get => ExpandableDocListViewModel?.IsActivityLogVisible ?? false;
            set
            {
                // The comparison uses the child's current state, and the setter writes through
                // ExpandableDocListViewModel without a null check, so a child must be set.
                if (IsHistoryTabVisible == value) return;
                ExpandableDocListViewModel.IsActivityLogVisible = value;
                RaisePropertyChanged(nameof(DetailsVisible));
                RaisePropertyChanged(nameof(HistoryTabTappedCommand));
                RaisePropertyChanged(nameof(IsHistoryTabVisible));
            }
        }

        private ICommand _historyTappedCommand;
        public ICommand HistoryTabTappedCommand
        {
            get => _historyTappedCommand ?? (_historyTappedCommand = new Command(ShowHistory));
        }
        

        public bool IsCommentsTabVisible
        {
            get => _isCommentsTabVisible;
            private set
            {
                if (_isCommentsTabVisible == value) return;
                _isCommentsTabVisible = value;
                RaisePropertyChanged(nameof(DetailsVisible));
                RaisePropertyChanged(nameof(CommentsTabTappedCommand));
                RaisePropertyChanged(nameof(IsCommentsTabVisible));
            }
        }

        private ICommand _commentsTappedCommand;
        public ICommand CommentsTabTappedCommand
        {
            get => _commentsTappedCommand ?? (_commentsTappedCommand = new Command(ShowComments));
        }
        #endregion //Properties

        #region Constructor
        public DocDetailViewModel(
            INavigationService navigationService, 
            IDocControlNavigationService 
            teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel, 
            ILogger logger,
            ISyncManager syncManager,
            IConnectionService connectionService,
            IActivityLogService activityLogService
            )
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            // The child is created here with the same services, so history visibility has a
            // backing object from construction onward.
            ExpandableDocListViewModel = new DocActivityLogsViewModel(activityLogService, syncManager, eventAggregator, connectionService, logger);
        }
        #endregion //Constructor

        #region Lifecycle Methods/Overrides

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            // Without a Document parameter, no item is selected and every tab stays hidden.
            if(parameters.ContainsKey(DocumentNavParams.Document))
            {
                CurrentSelectedGridItem = parameters.TryGetParameterWithDefault<FolderContentItem>(DocumentNavParams.Document);

                // A missing or null item also leaves the tabs hidden and the child untouched.
                if (CurrentSelectedGridItem == null) return;

                CurrentSelectedGridItem.AddTelemetryEvent("ItemDetail", "ViewedDocDetail");
                // Properties is the default tab; the guard in ShowProperties passes because all
                // flags start false.
                ShowProperties();
                // The child receives the project identifier before the item it should show
                // activity for.
                ExpandableDocListViewModel.SelectedProjectItem = parameters.GetProjectIdentifierFromParams();
                ExpandableDocListViewModel.UpdateSelectedGridItem(CurrentSelectedGridItem);
            }
        }

        #endregion //Lifecycle Methods/Overrides

        #region Methods
        /// <summary>
        /// The early return means repeated taps on an open tab record no extra telemetry. This
        /// method needs CurrentSelectedGridItem to be set, because it logs against it. The other
        /// two flags are cleared so only one tab is visible.
        /// </summary>
        private void ShowProperties()
        {
            if (IsPropertiesTabVisible) return;

            CurrentSelectedGridItem.AddTelemetryEvent("ItemDetail", "ShowedProperties");
            IsPropertiesTabVisible = true;
            IsHistoryTabVisible = false;
            IsCommentsTabVisible = false;
        }

        /// <summary>
        /// Follows the same pattern as ShowProperties. Setting IsHistoryTabVisible writes into the
        /// child view model.
        /// </summary>
        private void ShowHistory()
        {
            if (IsHistoryTabVisible) return;

            CurrentSelectedGridItem.AddTelemetryEvent("ItemDetail", "ShowedHistory");
            IsPropertiesTabVisible = false;
            IsHistoryTabVisible = true;
            IsCommentsTabVisible = false;
        }

        /// <summary>
        /// Same pattern for the comments tab. It requires a selected item and hides properties and
        /// history.
        /// </summary>
        private void ShowComments()
        {
            if (IsCommentsTabVisible) return;

            CurrentSelectedGridItem.AddTelemetryEvent("ItemDetail", "ShowedComments");
            IsPropertiesTabVisible = false;
            IsHistoryTabVisible = false;
            IsCommentsTabVisible = true;
        }
        #endregion //Methods
    }
}
