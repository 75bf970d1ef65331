/*
 * Lets the user pick any number of RFI workflow states from a fixed list and hands the picks back
 * to the page that opened it. The constructor fills the list with labelled entries, each holding
 * its WorkflowState as the item. Initialize marks entries from a "SelectedStates" parameter, and
 * the tap command toggles single entries. GoBack pops the page with the current picks under the
 * same "SelectedStates" key, so the caller sends and receives one list shape.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Field.Models;
using Field.Mobile.Common.Converters;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.RfiModule.Services.Interfaces;
using Unity;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Xamarin.Forms;
using INavigationService = Prism.Navigation.INavigationService;

namespace Field.Mobile.RfiModule.ViewModels
{
    public class RfiStateSelectionViewModel : BaseNavigationAwareViewModel<IRfiNavigationService>
    {
        #region ---- Bindable Properties ----

        public ObservableCollection<SelectableListItemViewModel> States { get; } = new ObservableCollection<SelectableListItemViewModel>();

        private ICommand _selectStateCommand;
        /// <summary>
        /// The command is built on first use and then reused, and each call flips the tapped
        /// entry's selection. Tapping Sent twice leaves it unselected.
        /// </summary>
        public ICommand SelectStateCommand => _selectStateCommand ?? (_selectStateCommand = new Command<SelectableListItemViewModel>(x => x.IsSelected = !x.IsSelected));
        #endregion

        #region ---- Constructor ----

        public RfiStateSelectionViewModel(INavigationService navigationService,
                                                  IRfiNavigationService teamNavigationService,
                                                  IEventAggregator eventAggregator,
                                                  INavigationMenuViewModel navigationMenuViewModel,
                                                  ILogger logger) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            // The list holds a fixed set of seven states, the ones an RFI of this version takes, in
            // this display order. Labels are converted once, here, with the culture current at
            // construction, and are not upper-cased.
            var converter = new WorkflowStateToStringConverter { ToUpper = false };
            // The enum value is stored as the entry's Item, and Initialize and GoBack cast it back
            // to WorkflowState, so only WorkflowState values belong in this list.
            States.Add(new SelectableListItemViewModel(WorkflowState.Draft, (string)converter.Convert(WorkflowState.Draft, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture)));
            States.Add(new SelectableListItemViewModel(WorkflowState.Sent, (string)converter.Convert(WorkflowState.Sent, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture)));
            States.Add(new SelectableListItemViewModel(WorkflowState.Forwarded, (string)converter.Convert(WorkflowState.Forwarded, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture)));
            States.Add(new SelectableListItemViewModel(WorkflowState.Answered, (string)converter.Convert(WorkflowState.Answered, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture)));
            States.Add(new SelectableListItemViewModel(WorkflowState.Responded, (string)converter.Convert(WorkflowState.Responded, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture)));
            States.Add(new SelectableListItemViewModel(WorkflowState.AnswerMarked, (string)converter.Convert(WorkflowState.AnswerMarked, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture)));
            States.Add(new SelectableListItemViewModel(WorkflowState.Closed, (string)converter.Convert(WorkflowState.Closed, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture)));
        }

        #endregion

        #region -- Overrides --

        /// <summary>
        /// Triggers after the view has loaded and finished navigation
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            // A missing parameter gives null here and the block is skipped, so every entry keeps
            // its current selection.
            var selectedStates = parameters.TryGetParameterWithDefault<List<WorkflowState>>("SelectedStates");
            if (selectedStates != null)
            {
                // Each entry is set from the incoming list, so states absent from it are cleared,
                // not left as they were. Passing [Sent, Closed] selects exactly those two.
                foreach (var state in States)
                {
                    state.IsSelected = selectedStates.Contains((WorkflowState)state.Item);
                }
            }
        }

        /// <summary>
        /// Returns the selected states to the previous page
        /// </summary>
        protected override async void GoBack()
        {
            // The result follows the display order of States, not the order of the picks, and is
            // an empty list, never null, when nothing is selected. Picking Closed and then Draft
            // returns [Draft, Closed].
            var selected = States.Where(x => x.IsSelected)
                                    .Select(x => (WorkflowState)x.Item);

            // The query is materialised with ToList so the caller gets a List<WorkflowState>, the
            // same type Initialize reads under this key.
            var navParams = new NavigationParameters
            {
                { "SelectedStates", selected.ToList() }
            };

            await TeamNavigationService.Pop(navParams, true);
        }

        #endregion

    }
}
