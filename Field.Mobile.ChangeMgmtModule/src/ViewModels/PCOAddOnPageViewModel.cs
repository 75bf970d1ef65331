/*
 * Hosts a single add-on view model handed in through navigation and keeps it current while the
 * page is open. Initialize takes the PCOAddOnViewModel stored under the "ViewModel" navigation
 * key. AddEventSubscriptions listens for PCOUpdateEvent. When an update concerns the displayed
 * add-on, the handler reloads it through PCOService and copies the new values into the existing
 * view model on the main thread.
 */
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using Field.Mobile.ChangeMgmtModule.ViewModels.Controls;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.ViewModels;
using Field.Models;
using Prism.Events;
using Prism.Navigation;
using System.Threading.Tasks;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.ChangeMgmtModule.ViewModels
{
    public class PCOAddOnPageViewModel : BaseNavigationAwareViewModel<IChangeMgmtNavigationService>
    {
        IPCOService pcoService;
        [Dependency]
        public IPCOService PCOService
        {
            get => pcoService;
            set
            {
                if (Equals(pcoService, value))
                    return;

                pcoService = value;
                RaisePropertyChanged(nameof(PCOService));
            }
        }

        PCOAddOnViewModel viewModel;
        public PCOAddOnViewModel ViewModel
        {
            get => viewModel;
            set
            {
                if (Equals(viewModel, value))
                    return;

                viewModel = value;
                RaisePropertyChanged(nameof(ViewModel));
            }
        }

        public PCOAddOnPageViewModel(INavigationService navigationService,
                                     IChangeMgmtNavigationService teamNavigationService,
                                     IEventAggregator eventAggregator,
                                     INavigationMenuViewModel navigationMenuViewModel,
                                     ILogger logger) 
            : base(navigationService, 
                   teamNavigationService, 
                   eventAggregator, 
                   navigationMenuViewModel, 
                   logger)
        {
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // If the key is missing or holds another type, ViewModel keeps its previous value,
            // which starts as null.
            if (parameters.TryGetValue("ViewModel", out PCOAddOnViewModel vm))
            {
                ViewModel = vm;
            }
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            // The base subscriptions are added first so this page keeps whatever the base class
            // listens for.
            base.AddEventSubscriptions(subscriber);

            subscriber.Subscribe<PCOUpdateEvent, ChangePostStateChanged>(
                async x => await OnItemPostStateChanged(x));
        }

        /// <summary>
        /// Runs for every PCOUpdateEvent. Only AddOn events whose Id matches the shown add-on
        /// trigger a reload.
        /// </summary>
        async Task OnItemPostStateChanged(ChangePostStateChanged arg)
        {
            // The null-conditional keeps an event that arrives before a ViewModel is set from
            // throwing.
            if (arg.EventType == Common.Enums.ChangeEventType.AddOn && ViewModel?.Id == arg.Id)
            {
                // When the lookup returns null, the displayed values are left as they were.
                PCOAddOn entity = await PCOService.GetAddOnById(ViewModel.Id);
                if (entity != null)
                {
                    // UpdateAddOnValues changes bound properties, so it is marshalled to the main
                    // thread, since the event handler itself is not guaranteed to run there.
                    await Device.InvokeOnMainThreadAsync(() =>
                    {
                        ViewModel.UpdateAddOnValues(entity);
                    });
                }
            }
        }
    }
}
