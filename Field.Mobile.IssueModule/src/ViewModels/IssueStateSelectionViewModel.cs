/*
 * Offers a fixed set of issue workflow states as toggleable items for multi-selection and returns
 * the chosen states to the previous page. Incoming "SelectedStates" set the initial ticks, each
 * tap flips one item, and going back pops with the ticked states under the same key. The caller
 * and this page therefore share both that key and the List of IssueState type.
 */
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Services.Interfaces;
using System.Windows.Input;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Globalization;
using Xamarin.Forms;
using Field.Models.Enums;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.IssueModule.Services.Interfaces;
using System.Collections.Generic;
using Field.Mobile.Common.Converters;

namespace Field.Mobile.IssueModule.ViewModels
{
    public class IssueStateSelectionViewModel : BaseNavigationAwareViewModel<IIssueNavigationService>
    {
        public ObservableCollection<SelectableListItemViewModel> States { get; } = new ObservableCollection<SelectableListItemViewModel>();

        public IssueStateSelectionViewModel(INavigationService navigationService,
            IIssueNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger)
            : base(navigationService,
                teamNavigationService,
                eventAggregator,
                navigationMenuViewModel,
                logger)
        {
            // Labels come from the workflow-state converter with upper-casing off; if the
            // conversion returns null, the item's label is null.
            var stateConverter = new WorkflowStateToStringConverter() { ToUpper = false };

            // The array order is the display order, seven states from Draft through Closed.
            var orderedStates = new[]
            {
                IssueState.Draft,
                IssueState.Opened,
                IssueState.Forwarded,
                IssueState.Assigned,
                IssueState.Responded,
                IssueState.Completed,
                IssueState.Closed
            };

            foreach (IssueState state in orderedStates)
                States.Add(new SelectableListItemViewModel(state, stateConverter.Convert(state, typeof(string), null, CultureInfo.CurrentCulture)?.ToString()));
        }

        private ICommand _selectStateCommand;
        public ICommand SelectStateCommand =>
            _selectStateCommand ?? (_selectStateCommand = new Command<SelectableListItemViewModel>((x) => x.IsSelected = !x.IsSelected));

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            // If no list is passed, the lookup gives null and no item is touched.
            var selectedStates = parameters.TryGetParameterWithDefault<List<IssueState>>("SelectedStates");
            if (selectedStates != null)
            {
                foreach(var state in States)
                {
                    // Every item is set to match the list, so a state absent from it is cleared;
                    // the cast holds because each item was built from an IssueState in the
                    // constructor.
                    state.IsSelected = selectedStates.Contains((IssueState)state.Item);
                }
            }
        }
        protected override async void GoBack()
        {
            // Ticked states keep the display order. With none ticked, an empty list is still sent,
            // not a missing parameter.
            var selectedStates = States.Where(x => x.IsSelected).Select(x => (IssueState)x.Item);
            var navParams = new NavigationParameters()
            {
                { "SelectedStates", selectedStates.ToList() }
            };
            // The previous page receives the selection through these pop parameters.
            await TeamNavigationService.Pop(navParams);
        }
    }
}
