/*
 * Supplies the settings for a searchable, ungrouped list of PCO types. The items are the distinct
 * Type values of every PCO view in the project given by the navigation parameters. A saved
 * selection is restored from the state service under a type-specific key.
 */
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.ViewModels.SelectionLists;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Field.Mobile.ChangeMgmtModule.ViewModels
{
    public class SelectionListSettingsPCOType : BaseSelectionListSettings, ISelectionListSettings
    {
        private IPCOViewService _pcoViewService;

        public SelectionListSettingsPCOType(IPCOViewService pcoViewService, IEventAggregator eventAggregator) : base(eventAggregator)
        {
            _pcoViewService = pcoViewService;
        }

        public SelectionListType SelectionListType => SelectionListType.PCOType;
        public bool IsGrouped => false;
        public string SelectedParamForBack => "SelectedTypes";
        public string EditListTitle => "Type";
        public string EditListSubTitle => null;
		public bool IsSearchVisible { get => true; }
        /// <summary>
        /// Case-insensitive substring match on the lowercased text, so "Change" matches "ANG".
        /// Items that are not strings always pass.
        /// </summary>
        public Func<object, string, bool> SearchPredicate => (obj, search) => !(obj is string item) || item.ToLower().Contains(search.ToLower());

        public async Task<List<SelectableListItemViewModel>> GetItemSourceAsync(INavigationParameters parameters, bool showExpanded)
        {
            ProjectIdentifier projectIdentifier = parameters.GetProjectIdentifierFromParams();
            List<string> originalSelections = parameters.TryGetParameterWithDefault<List<string>>(CreateEditListNavParams.InitialSelectedItems) ?? new List<string>();

            // Loads every PCO view for the project id; the list is built from their Type values
            // only.
            var views = await _pcoViewService.GetPCOViewsByProjectId(projectIdentifier.ProjectId);

            // Default string equality, so types that differ only in case appear as separate items.
            var distinctItems = views.Select(x => x.Type).Distinct();

            // The same type string is used for both constructor arguments of each item.
            var items = distinctItems.Select(x => new SelectableListItemViewModel(x, x)).ToList();

            return items;
        }

        public IList StateRestoreSelection(IStateRestoreService stateRestoreService)
        {
            // Reads the restored selection under the type list's own key, so it does not mix with
            // status selections.
            return stateRestoreService.GetSavedStateData<List<string>>("PCOTypeMultiSelect");
        }

        public void StartInitialPull(INavigationParameters parameters, ISyncManager syncManager)
        {
        }
    }
}
