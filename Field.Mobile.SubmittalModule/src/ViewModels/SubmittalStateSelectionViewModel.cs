/*
 * Lets the user pick any number of submittal states, for example to filter a list, and returns the
 * picks to the caller. Initialize reads the project identifier and any earlier selection, then
 * fetches the enterprise's custom "state" resources once. It adds one selectable row per state
 * with its display string and ticks the rows found in the earlier selection. Tapping a row toggles
 * it. Going back pops with the ticked states under "SelectedStates", the same key read on entry,
 * so a caller can pass the last result straight back in.
 */
using Common.Events;
using Field.DTOs.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.ViewModels.Controls;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Field.Models;
using Field.Strings;
using Prism.Events;
using Prism.Navigation;
using SlideOverKit;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.SubmittalModule.ViewModels
{
    public class SubmittalStateSelectionViewModel : BaseNavigationAwareViewModel<ISubmittalNavigationService>
    {
        [Dependency]
        public ISubmittalCustomResourceService SubmittalCustomResourceService
        {
            get => _submittalCustomResourceService;
            set
            {
                if (Equals(_submittalCustomResourceService, value)) { return; }

                _submittalCustomResourceService = value;
                RaisePropertyChanged();
            }
        }
        private ISubmittalCustomResourceService _submittalCustomResourceService;

        public ObservableCollection<SelectableListItemViewModel> States
        {
            get => _states;
            set
            {
                if (Equals(States, value)) { return; }

                _states = value;
                RaisePropertyChanged();
            }
        }

        private ObservableCollection<SelectableListItemViewModel> _states = new ObservableCollection<SelectableListItemViewModel>();

        /// <summary>
        /// Created on first use and cached; the tap only flips the row's IsSelected flag.
        /// </summary>
        public ICommand SelectStateCommand => _selectStateCommand ?? (_selectStateCommand =
                                                  new Command<SelectableListItemViewModel>(x => x.IsSelected = !x.IsSelected));

        private ICommand _selectStateCommand;

        public SubmittalStateSelectionViewModel(INavigationService navigationService,
            ISubmittalNavigationService teamNavigationService, 
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            ProjectIdentifier identifier = parameters.GetProjectIdentifierFromParams();

            // If the caller passed no selection, the null check below leaves every row unticked.
            List<SubmittalState> currentSelections = parameters.TryGetParameterWithDefault<List<SubmittalState>>("SelectedStates");

            // The enterprise's custom state labels are fetched once here and reused for all eight
            // display strings below.
            var customStates = await SubmittalCustomResourceService.GetCustomResourcesByResourceTypeAsync(identifier.EnterpriseId, "state", CancellationToken.None);

            // Rows are appended to the existing collection rather than replacing it, and their
            // order here is the display order, Draft through Closed. A second Initialize on the
            // same instance would list every state twice.
            States.Add(new SelectableListItemViewModel(SubmittalState.Draft, SubmittalCustomResourceService.GetStateDisplayString(SubmittalState.Draft, customStates)));
            States.Add(new SelectableListItemViewModel(SubmittalState.Issued, SubmittalCustomResourceService.GetStateDisplayString(SubmittalState.Issued, customStates)));
            States.Add(new SelectableListItemViewModel(SubmittalState.Submitted, SubmittalCustomResourceService.GetStateDisplayString(SubmittalState.Submitted, customStates)));
            States.Add(new SelectableListItemViewModel(SubmittalState.InReview, SubmittalCustomResourceService.GetStateDisplayString(SubmittalState.InReview, customStates)));
            States.Add(new SelectableListItemViewModel(SubmittalState.Approved, SubmittalCustomResourceService.GetStateDisplayString(SubmittalState.Approved, customStates)));
            States.Add(new SelectableListItemViewModel(SubmittalState.Rejected, SubmittalCustomResourceService.GetStateDisplayString(SubmittalState.Rejected, customStates)));
            States.Add(new SelectableListItemViewModel(SubmittalState.Reissued, SubmittalCustomResourceService.GetStateDisplayString(SubmittalState.Reissued, customStates)));
            States.Add(new SelectableListItemViewModel(SubmittalState.Closed, SubmittalCustomResourceService.GetStateDisplayString(SubmittalState.Closed, customStates)));

            if (currentSelections != null)
            {
                foreach (SelectableListItemViewModel stateFilter in States)
                {
                    // Every row is set explicitly. For example, a selection of Approved and Closed
                    // ticks those two rows and sets the other six to false.
                    stateFilter.IsSelected = currentSelections.Contains((SubmittalState)stateFilter.Item);
                }
            }

        }

        /// <summary>
        /// Overrides plain back navigation so that leaving the page always hands the current picks
        /// to the caller.
        /// </summary>
        protected override async void GoBack()
        {
            // The selection is kept in row order. For example, ticking Rejected and then Draft
            // returns Draft, Rejected; ToList below fixes the result before the pop.
            var selectedStates = States.Where(x => x.IsSelected).Select(x => (SubmittalState)x.Item);

            NavigationParameters navParams = new NavigationParameters
            {
                { ("SelectedStates"), selectedStates.ToList() }
            };

            // Pops with the list even when it is empty, so the caller can tell that nothing was
            // picked.
            await TeamNavigationService.Pop(navParams);
        }
    }
}
