/*
 * Builds the equipment pick list for an equipment log from the enterprise's equipment, read
 * through IEquipmentService. The enterprise id comes from the project identifier in the navigation
 * parameters. Items are sorted and labeled by description, and search matches the description
 * regardless of case. The saved selection is restored as a list of Equipment, and no initial pull
 * is started.
 */
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.ViewModels.SelectionLists;
using Field.Models;
using Field.Strings;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Field.Mobile.DailyLogModule.ViewModels
{
    /// <summary>
    /// The enterprise's equipment, by description, for an equipment log; the picked equipment
    /// goes back as SelectedEquipment.
    /// </summary>
    public class SelectionListSettingsEquipment : BaseSelectionListSettings, ISelectionListSettings
    {
        private readonly IEquipmentService _equipmentService;

        public SelectionListSettingsEquipment(IEquipmentService equipmentService, IEventAggregator eventAggregator) : base(eventAggregator)
        {
            _equipmentService = equipmentService;
        }

        public SelectionListType SelectionListType => SelectionListType.Equipment;
        public bool IsGrouped => false;
        public string SelectedParamForBack => CreateEditNavParams.SelectedEquipment;
        public string EditListTitle => DailyLogLocalization.Equipment;
        public string EditListSubTitle => null;
        public bool IsSearchVisible => true;
        /// <summary>
        /// Objects that are not Equipment always pass. A null description counts as empty, so it
        /// matches only an empty search. For example, "exc" matches "Excavator".
        /// </summary>
        public Func<object, string, bool> SearchPredicate => (obj, search) => !(obj is Equipment equipment) || (equipment.Description ?? string.Empty).ToLower().Contains(search.ToLower());

        public async Task<List<SelectableListItemViewModel>> GetItemSourceAsync(INavigationParameters parameters, bool showExpanded)
        {
            // Only the identifier's EnterpriseId is used, so the list covers the whole enterprise
            // rather than the one project.
            ProjectIdentifier projectIdentifier = parameters.GetProjectIdentifierFromParams();
            var equipment = await _equipmentService.GetEnterpriseEquipment(projectIdentifier.EnterpriseId);
            // The default string comparer puts null descriptions first.
            return equipment.OrderBy(x => x.Description).Select(x => new SelectableListItemViewModel(x, x.Description)).ToList();
        }

        public IList StateRestoreSelection(IStateRestoreService stateRestoreService)
        {
            // The type argument must match the list type saved under this key.
            return stateRestoreService.GetSavedStateData<List<Equipment>>("CreateEditListSelectedItem");
        }

        public void StartInitialPull(INavigationParameters parameters, ISyncManager syncManager)
        {
        }
    }
}
