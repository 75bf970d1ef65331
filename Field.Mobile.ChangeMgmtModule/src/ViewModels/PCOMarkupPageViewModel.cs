/*
 * Hosts a markup view model that the caller passes in through navigation and keeps its amount and
 * percent current. Initialize takes the view model from the "ViewModel" parameter. A
 * PCOUpdateEvent subscription reacts to markup post-state changes for that same Id by reloading
 * the markup through PCOService and copying its values onto the view model on the main thread.
 */
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using Field.Mobile.ChangeMgmtModule.ViewModels.Controls;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.ViewModels;
using Prism.Events;
using Prism.Navigation;
using System.Threading.Tasks;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.ChangeMgmtModule.ViewModels
{
    public class PCOMarkupPageViewModel : BaseNavigationAwareViewModel<IChangeMgmtNavigationService>
    {
        private IPCOService pcoService;
        [Dependency]
        public IPCOService PCOService
        {
            get => pcoService;
            set
            {
                if (Equals(pcoService, value))
                {
                    return;
                }
                pcoService = value;
                RaisePropertyChanged(nameof(PCOService));
            }
        }

        private PCOMarkupViewModel viewModel;
        public PCOMarkupViewModel ViewModel
        {
            get => viewModel;
            set
            {
                if (Equals(viewModel, value))
                {
                    return;
                }
                viewModel = value;
                RaisePropertyChanged(nameof(ViewModel));
            }
        }

        public PCOMarkupPageViewModel(INavigationService navigationService, IChangeMgmtNavigationService teamNavigationService, IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger) 
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // If the parameter is missing, ViewModel stays null, and OnItemPostStateChanged reads
            // its Id through a null-conditional.
            if (parameters.TryGetValue("ViewModel", out PCOMarkupViewModel mmViewModel))
            {
                ViewModel = mmViewModel;
            }
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            subscriber.Subscribe<PCOUpdateEvent, ChangePostStateChanged>(async x => await OnItemPostStateChanged(x));
        }

        private async Task OnItemPostStateChanged(ChangePostStateChanged arg)
        {
            // Only markup events whose Id equals the shown markup's Id trigger a reload; events
            // for other items or other change kinds are ignored.
            if (arg.EventType == Common.Enums.ChangeEventType.Markup && ViewModel?.Id == arg.Id)
            {
                // The reload is awaited without ConfigureAwait, and the property writes are still
                // posted to the main thread so the bound view updates there.
                var markup = await PCOService.GetMarkupById(ViewModel.Id);

                if (markup != null)
                {
                    await Device.InvokeOnMainThreadAsync(() =>
                    {
                        // A null amount or percent from the service is shown as 0, not left
                        // unchanged.
                        ViewModel.MarkupAmount = markup.MarkupAmount ?? 0;
                        ViewModel.MarkupPercent = markup.MarkupPercent ?? 0;
                    });
                }
            }
        }
    }
}
