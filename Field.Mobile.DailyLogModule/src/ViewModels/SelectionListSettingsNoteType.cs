/*
 * Builds the pick list of daily log note types on the device. The types come from the navigation
 * parameters when the caller passes them; otherwise every value of DailyLogNoteType is offered,
 * with none left out. Labels come from DailyLogNoteTypeToDisplayConverter in the current culture.
 * The saved selection is restored as a list of DailyLogNoteType, and no initial pull is started.
 */
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.ViewModels.SelectionLists;
using Field.Mobile.DailyLogModule.Converters;
using Field.Models.Enums;
using Field.Strings;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace Field.Mobile.DailyLogModule.ViewModels
{
    /// <summary>
    /// The note types a note can take: those the daily log uses (passed as the available items),
    /// else all of them; the picked type goes back as "NoteType".
    /// </summary>
    public class SelectionListSettingsNoteType : BaseSelectionListSettings, ISelectionListSettings
    {
        public SelectionListSettingsNoteType(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }

        public SelectionListType SelectionListType => SelectionListType.NoteType;
        public bool IsGrouped => false;
        public string SelectedParamForBack => "NoteType";
        public string EditListTitle => DailyLogLocalization.Note_Type;
        public string EditListSubTitle => null;
        public bool IsSearchVisible => false;
        /// <summary>
        /// Search is hidden, so this predicate accepts every item.
        /// </summary>
        public Func<object, string, bool> SearchPredicate => (obj, search) => true;

        public Task<List<SelectableListItemViewModel>> GetItemSourceAsync(INavigationParameters parameters, bool showExpanded)
        {
            // One converter instance serves every item in the list.
            var converter = new DailyLogNoteTypeToDisplayConverter();
            // A passed IList keeps only its DailyLogNoteType entries, so an empty list gives an
            // empty pick list. A missing key, or a value that is not an IList, falls back to all
            // enum values.
            var types = ((parameters.ContainsKey(CreateEditListNavParams.AvailableListItems) ? parameters[CreateEditListNavParams.AvailableListItems] as IList : null)?.OfType<DailyLogNoteType>()
                ?? Enum.GetValues(typeof(DailyLogNoteType)).Cast<DailyLogNoteType>()).ToList();
            // The converter's object result is cast to string and used as the row label.
            return Task.FromResult(types.Select(x => new SelectableListItemViewModel(x, (string)converter.Convert(x, typeof(string), null, CultureInfo.CurrentCulture))).ToList());
        }

        public IList StateRestoreSelection(IStateRestoreService stateRestoreService)
        {
            return stateRestoreService.GetSavedStateData<List<DailyLogNoteType>>("CreateEditListSelectedItem");
        }

        /// <summary>
        /// Nothing is pulled here, because the types come from an enum.
        /// </summary>
        public void StartInitialPull(INavigationParameters parameters, ISyncManager syncManager)
        {
        }
    }
}
