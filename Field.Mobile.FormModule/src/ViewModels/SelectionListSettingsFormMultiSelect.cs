/*
 * Feeds the shared selection list page with the question's options exactly as the navigation
 * parameters carry them, without reading storage or starting a sync. GetItemSourceAsync wraps each
 * LookupItem in a row labelled with its name. Searching filters those rows by name, and a saved
 * selection is read back under its own state key.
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
using Field.Strings;
using DralaRix.Forms.ViewModels;
using Prism.Events;
using Prism.Navigation;

namespace Field.Mobile.FormModule.ViewModels
{
    /// <summary>
    /// Lists the options of a checkbox list question, handed over by the form; the options ticked
    /// go back under the key the form passes, which names the question.
    /// </summary>
    public class SelectionListSettingsFormMultiSelect : BaseSelectionListSettings, ISelectionListSettings
    {
        public SelectionListSettingsFormMultiSelect(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }

        public SelectionListType SelectionListType => SelectionListType.FormMultiSelect;
        public bool IsGrouped => false;
        public string SelectedParamForBack => FormsNavParams.SelectedMultiSelect;
        public string EditListTitle => FormLocalization.Form;
        public string EditListSubTitle => null;
        public bool IsSearchVisible => true;
        /// <summary>
        /// Case-insensitive substring match on the name, with a null name treated as empty; rows
        /// holding anything other than a LookupItem always pass. For example, the search "Ye" keeps
        /// "Yes" because "yes" contains "ye".
        /// </summary>
        public Func<object, string, bool> SearchPredicate => (obj, search) => !(obj is LookupItem item) || (item.Name ?? string.Empty).ToLower().Contains(search.ToLower());

        public Task<List<SelectableListItemViewModel>> GetItemSourceAsync(INavigationParameters parameters, bool showExpanded)
        {
            // A missing parameter gives no rows, and OfType drops any entry that is not a
            // LookupItem.
            var options = parameters.TryGetValue(CreateEditListNavParams.AvailableListItems, out IList offered) ? offered.OfType<LookupItem>() : Enumerable.Empty<LookupItem>();
            return Task.FromResult(options.Select(x => new SelectableListItemViewModel(x, x.Name)).ToList());
        }

        public IList StateRestoreSelection(IStateRestoreService stateRestoreService)
        {
            return stateRestoreService.GetSavedStateData<List<LookupItem>>("FormQuestionMultiSelect");
        }

        public void StartInitialPull(INavigationParameters parameters, ISyncManager syncManager)
        {
        }
    }
}
