/*
 * Feeds the shared selection list page with the form states the caller passes in, labelling each
 * one, with no search and no sync. A saved pick is read back under its own state key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.ViewModels.SelectionLists;
using Field.Models.Enums;
using Field.Strings;
using Prism.Events;
using Prism.Navigation;

namespace Field.Mobile.FormModule.ViewModels
{
    /// <summary>
    /// Lists the form states the caller offers (open and closed for the form list filter); the
    /// state picked comes back as "SelectedMultiSelect".
    /// </summary>
    public class SelectionListSettingsFormState : BaseSelectionListSettings, ISelectionListSettings
    {
        public SelectionListSettingsFormState(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }

        public SelectionListType SelectionListType => SelectionListType.FormStateMultiSelect;
        public bool IsGrouped => false;
        public string SelectedParamForBack => FormsNavParams.SelectedMultiSelect;
        public string EditListTitle => FieldLocalization.State;
        public string EditListSubTitle => null;
        public bool IsSearchVisible => false;
        /// <summary>
        /// The search box is hidden, so every row is kept whatever the text.
        /// </summary>
        public Func<object, string, bool> SearchPredicate => (obj, search) => true;

        public Task<List<SelectableListItemViewModel>> GetItemSourceAsync(INavigationParameters parameters, bool showExpanded)
        {
            // Without the parameter the list is empty and the page shows no rows.
            var states = parameters.TryGetValue(CreateEditListNavParams.AvailableListItems, out List<FormState> offered) ? offered : new List<FormState>();
            // Only Closed gets the closed label and every other state is shown as open, so a list
            // of Open and Closed shows the open and closed labels in that order.
            return Task.FromResult(states.Select(x => new SelectableListItemViewModel(x, x == FormState.Closed ? FormLocalization.Closed : FormLocalization.Open)).ToList());
        }

        public IList StateRestoreSelection(IStateRestoreService stateRestoreService)
        {
            return stateRestoreService.GetSavedStateData<List<FormState>>("FormStateMultiSelect");
        }

        /// <summary>
        /// Nothing is pulled, since the states come only from the parameters.
        /// </summary>
        public void StartInitialPull(INavigationParameters parameters, ISyncManager syncManager)
        {
        }
    }
}
