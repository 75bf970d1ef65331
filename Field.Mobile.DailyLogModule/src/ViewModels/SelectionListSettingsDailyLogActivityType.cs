/*
 * Builds the pick list of daily log activity types on the device, with no service calls. The types
 * come from the navigation parameters when the caller passes them; otherwise every enum value
 * except None is offered. Each type becomes a SelectableListItemViewModel that carries the enum
 * value and a localized label. The saved selection is restored from state as a list of
 * DailyLogActivityType, and no initial pull is started.
 */
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.ViewModels.SelectionLists;
using Field.Models.Enums;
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
    /// The activity types an activity log can take: those the daily log uses (passed as the
    /// available items), else all of them; the picked type goes back as "ActivityType".
    /// </summary>
    public class SelectionListSettingsDailyLogActivityType : BaseSelectionListSettings, ISelectionListSettings
    {
        public SelectionListSettingsDailyLogActivityType(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }

        public SelectionListType SelectionListType => SelectionListType.DailyLogActivityType;
        public bool IsGrouped => false;
        public string SelectedParamForBack => "ActivityType";
        public string EditListTitle => DailyLogLocalization.Activity_Type;
        public string EditListSubTitle => null;
        public bool IsSearchVisible => false;
        /// <summary>
        /// Search is hidden, so this predicate accepts every item.
        /// </summary>
        public Func<object, string, bool> SearchPredicate => (obj, search) => true;

        public Task<List<SelectableListItemViewModel>> GetItemSourceAsync(INavigationParameters parameters, bool showExpanded)
        {
            // When AvailableListItems is present and is an IList, only its DailyLogActivityType
            // entries are kept, in the order given; OfType drops any other kind of entry. A
            // missing key, or a value that is not an IList, yields null, and the ?? falls back to
            // every enum value except None. A passed list that is empty gives an empty pick list,
            // not the full set.
            var types = ((parameters.ContainsKey(CreateEditListNavParams.AvailableListItems) ? parameters[CreateEditListNavParams.AvailableListItems] as IList : null)?.OfType<DailyLogActivityType>()
                ?? Enum.GetValues(typeof(DailyLogActivityType)).Cast<DailyLogActivityType>().Where(x => x != DailyLogActivityType.None)).ToList();
            return Task.FromResult(types.Select(x => new SelectableListItemViewModel(x, Display(x))).ToList());
        }

        /// <summary>
        /// Accident and Delivery have their own labels; every other value, None included, is shown
        /// as Visitor.
        /// </summary>
        static string Display(DailyLogActivityType type)
        {
            switch (type)
            {
                case DailyLogActivityType.Accident:
                    return DailyLogLocalization.Accident;
                case DailyLogActivityType.Delivery:
                    return DailyLogLocalization.Delivery;
                default:
                    return DailyLogLocalization.Visitor;
            }
        }

        public IList StateRestoreSelection(IStateRestoreService stateRestoreService)
        {
            // The type argument must match the list type saved under this key.
            return stateRestoreService.GetSavedStateData<List<DailyLogActivityType>>("CreateEditListSelectedItem");
        }

        /// <summary>
        /// Nothing is pulled here, because the types come from an enum.
        /// </summary>
        public void StartInitialPull(INavigationParameters parameters, ISyncManager syncManager)
        {
        }
    }
}
