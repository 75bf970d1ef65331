/*
 * Lists RFIs that have not been sent, returned by the RFI service, with commands to open one for
 * editing, delete one, or close the modal. Initialize and every post-state-change event reload the
 * list through one fetch method. That method swaps the collection contents and the empty-message
 * flag on the main thread. Deleting an item removes the RFI and its related errors through the
 * service and then reloads. Destroy empties the collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Field.Models;
using Field.Mobile.Common.Converters;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.RfiModule.Services.Interfaces;
using Unity;
using Xamarin.Forms;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Field.Strings;
using Field.DTOs.Enums;
using System.Windows.Input;
using System.Diagnostics;
using System.Threading;
using Field.Mobile.Common.Services;
using INavigationService = Prism.Navigation.INavigationService;


namespace Field.Mobile.RfiModule.ViewModels
{
    public class UnsentItemsViewModel : BaseNavigationAwareViewModel<IRfiNavigationService>
    {

        private IRfiService _rfiService;
        /// <summary>
        /// The service is set by Unity property injection after construction, so it is only used
        /// from Initialize onward and never in the constructor.
        /// </summary>
        [Dependency]
        public IRfiService RfiService
        {
            get => _rfiService;
            set
            {
                if (Equals(_rfiService, value)) return;
                _rfiService = value;
                RaisePropertyChanged();
            }
        }
        public ObservableCollection<Rfi> UnsentRfiList { get; } = new ObservableCollection<Rfi>();
        /// <summary>
        /// This starts false, so the empty message stays hidden until the first fetch finishes and
        /// shows there are no items.
        /// </summary>
        private bool _isEmptyListTextVisible = false;
        public bool IsEmptyListTextVisible
        {
            get => _isEmptyListTextVisible;
            private set
            {
                if (_isEmptyListTextVisible == value) return;
                _isEmptyListTextVisible = value;
                RaisePropertyChanged();
            }
        }
        public string EmptyListText { get; } = FieldLocalization.Unsent_No_Items;
        public string EmptyListExplanation { get; } = FieldLocalization.Unsent_Explanation;

        private int _gridColumnByPlatform;
        public int GridColumnByPlatform
        {
            get => _gridColumnByPlatform;
            set
            {
                if (_gridColumnByPlatform == value) return;
                _gridColumnByPlatform = value;
                RaisePropertyChanged();
            }
        }

        private ICommand _openDetailsCommand;
        /// <summary>
        /// A Xamarin.Forms Command typed to Rfi, so the tapped list row is passed in as the RFI to
        /// open.
        /// </summary>
        public ICommand OpenDetailsCommand => _openDetailsCommand ?? (_openDetailsCommand = new Command<Rfi>(
            async x => await OnErrorRfiSelected(x)));

        private DelegateCommand _closeCommand;
        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand(
            async () => await CloseModal()));

        private DelegateCommand<Rfi> _deleteCommand;
        public ICommand DeleteCommand => _deleteCommand ?? (_deleteCommand = new DelegateCommand<Rfi>(
            DeleteUnsentItem));

        private async void DeleteUnsentItem(Rfi rfi)
        {
            // The RFI is identified by its ClientId, and the delete cannot be cancelled since a
            // default token is passed.
            await RfiService.DeleteRfiAndRelatedErrors(rfi.ClientId, default(CancellationToken));
            // The list is cleared before the reload finishes, so the deleted row leaves the screen
            // at once instead of waiting for the fetch.
            UnsentRfiList.Clear();
            await GetRfiErrorList();
        }

        /// <summary>
        /// Instantiates the list view model
        /// </summary>
        /// <param name="navigationService"></param>
        /// <param name="teamNavigationService"></param>
        /// <param name="eventAggregator"></param>
        /// <param name="navigationMenuViewModel"></param>
        /// <param name="logger"></param>
        /// 
        #region Constructor
        public UnsentItemsViewModel(INavigationService navigationService,
                                    IRfiNavigationService teamNavigationService,
                                    IEventAggregator eventAggregator,
                                    INavigationMenuViewModel navigationMenuViewModel,
                                    ILogger logger) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {

        }

        #endregion

        #region Model Control
        /// <summary>
        /// Triggers after the view has loaded and finished navigation
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // Fetch the RFIs now.
            await GetRfiErrorList();
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            // Each post-state change of a project item reloads the whole list, so it tracks
            // whatever GetUnsentRfis returns after a send attempt.
            subscriber.Subscribe<PostProjectItemEvent, ProjectItemPostStateChanged>(async x => await GetRfiErrorList());
        }

        /// <summary>
        /// Called when the view has been destroyed
        /// </summary>
        public override void Destroy()
        {
            base.Destroy();

            UnsentRfiList.Clear();
        }

        /// <summary>
        /// Gets RFI from the database
        /// </summary>
        private async Task GetRfiErrorList()
        {
            Debug.WriteLine("Getting RFIs with a send error");
            // The fetch may finish off the UI thread, so the bound collection is only changed
            // inside the main-thread block below.
            var results = await RfiService.GetUnsentRfis(new CancellationToken());

            Device.BeginInvokeOnMainThread(() =>
            {
                // The list is cleared and refilled in full on each call, so overlapping reloads do
                // not add duplicate rows.
                UnsentRfiList.Clear();
                // A null result leaves the list empty, and the flag below then shows the empty
                // message.
                results?.ForEach(x => UnsentRfiList.Add(x));

                // The flag is computed after the refill, so it shows the message only when no
                // unsent RFI was returned.
                IsEmptyListTextVisible = !UnsentRfiList.Any();
            });
        }

        /// <summary>
        /// Opens Rfi details from a tap in the list
        /// </summary>
        private async Task OnErrorRfiSelected(Rfi rfiCell)
        {
            // A null tap does nothing. Any other RFI opens the create/edit form modal in Edit
            // mode, keyed by a ProjectItemIdentifier built from it.
            if (rfiCell == null) return;
            await TeamNavigationService.PushCreateEditFormModal(new ProjectItemIdentifier(rfiCell), Common.Enums.CreateEditMode.Edit);
        }

        private async Task CloseModal()
        {
            await TeamNavigationService.Pop();
        }
        #endregion
    }
}
