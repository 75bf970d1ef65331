/*
 * Page view model that shows the cost details of one PCO and keeps them current. Initialize takes
 * a PCOCostViewModel from the "ViewModel" navigation parameter. When a PostProjectItemEvent
 * reports a post-state change for a PCO item, the handler fetches the cost by that view model's
 * ClientId. It then copies each cost field onto it on the main thread. The handler relies on
 * Initialize having set ViewModel.
 */
using System.Diagnostics;
using System.Threading.Tasks;
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using Field.Mobile.ChangeMgmtModule.ViewModels.Controls;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.ViewModels;
using Field.Strings;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.ChangeMgmtModule.ViewModels
{
    public class PCOCostPageViewModel : BaseNavigationAwareViewModel<IChangeMgmtNavigationService>
    {
        /// <summary>
        /// Supplied by Unity property injection and used only to reload the cost after a post-state
        /// change.
        /// </summary>
        [Dependency]
        public IPCOService PCOService
        {
            get => pcoService;
            set
            {
                if (Equals(pcoService, value))
                    return;

                pcoService = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The cost data shown on the page; its properties are updated in place rather than the
        /// object being replaced, so bindings stay on the same instance.
        /// </summary>
        public PCOCostViewModel ViewModel
        {
            get => viewModel;
            set
            {
                if (Equals(viewModel, value))
                    return;

                viewModel = value;
                RaisePropertyChanged();
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IPCOService pcoService;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private PCOCostViewModel viewModel;

        public PCOCostPageViewModel(
            INavigationService navigationService,
            IChangeMgmtNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger)
           : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // ViewModel stays unset if the caller passes no value under this key or one of another
            // type.
            if (parameters.TryGetValue<PCOCostViewModel>("ViewModel", out var viewModel))
            {
                ViewModel = viewModel;
            }
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            // Each event is handled by an async lambda; the subscriber does not wait for the
            // refresh to finish.
            subscriber.Subscribe<PostProjectItemEvent, ProjectItemPostStateChanged>(async (e) => await OnItemPostStateChanged(e));
        }

        private async Task OnItemPostStateChanged(ProjectItemPostStateChanged arg)
        {
            // Only PCO items trigger a refresh. The identifier of the changed item is not compared
            // with this page's PCO, so any PCO post change reloads this one.
            if (arg.ProjectItemIdentifier.ItemEntityType == Field.DTOs.Enums.WorkItemEntityType.PCO)
            {
                // Reloads by ClientId; a null result leaves the displayed values as they were.
                var getPCOCost = await PCOService.GetCostById(ViewModel.ClientId);
                var pco = getPCOCost;
                if (pco != null)
                {
                    // The fetch may resume off the UI thread, so the bound properties are set on
                    // the main thread. Each field is copied one by one, and any cost field not
                    // listed keeps its old value.
                    await Device.InvokeOnMainThreadAsync(() =>
                    {
                        ViewModel.CostPerHour = pco.CostPerHour;
                        ViewModel.CostPerUnit = pco.CostPerUnit;
                        ViewModel.CostType = pco.CostType;
                        ViewModel.CostTypeType = pco.CostTypeType;
                        ViewModel.Estimate = pco.Estimate;
                        ViewModel.Hours = pco.Hours;
                        ViewModel.HoursPerUnit = pco.HoursPerUnit;
                        ViewModel.Phase = pco.Phase;
                        ViewModel.PurchaseOrder = pco.PurchaseOrder;
                        ViewModel.PurchaseOrderAmount = pco.PurchaseOrderAmount;
                        ViewModel.PurchaseOrderItem = pco.PurchaseOrderItem;
                        ViewModel.Quantity = pco.Quantity;
                        ViewModel.Subcontract = pco.Subcontract;
                        ViewModel.SubcontractAmount = pco.SubcontractAmount;
                        ViewModel.SubcontractItem = pco.SubcontractItem;
                        ViewModel.UnitOfMeasure = pco.UnitOfMeasure;
                        ViewModel.Vendor = pco.Vendor;
                        ViewModel.AllowsPOSL = pco.AllowsPOSL;
                        ViewModel.IsPurchaseOrderCostType = pco.IsPurchaseOrderCostType;
                        ViewModel.IsSubcontractCostType = pco.IsSubcontractCostType;
                    });
                }
            }
        }
    }
}
