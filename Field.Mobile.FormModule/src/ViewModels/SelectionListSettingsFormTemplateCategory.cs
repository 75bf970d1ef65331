/*
 * Builds the rows of the shared selection list page for template categories, taken from the form
 * service and labelled with each category's name. The caller passes no list of its own; whether
 * the page is in multi-select mode decides which categories are asked for. Searching filters by
 * name, and a saved pick is read back under its own state key.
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
using Field.Mobile.FormModule.Services.Interfaces;
using Field.Models;
using Field.Strings;
using Prism.Events;
using Prism.Navigation;

namespace Field.Mobile.FormModule.ViewModels
{
    /// <summary>
    /// Lists the template categories: to create a form, one category of the templates the user may
    /// create from; to filter the form list, any number of categories of all templates. The pick
    /// comes back as "SelectedTemplatesCategories".
    /// </summary>
    public class SelectionListSettingsFormTemplateCategory : BaseSelectionListSettings, ISelectionListSettings
    {
        private readonly IFormService _formService;

        public SelectionListSettingsFormTemplateCategory(IFormService formService, IEventAggregator eventAggregator) : base(eventAggregator)
        {
            _formService = formService;
        }

        public SelectionListType SelectionListType => SelectionListType.FormTemplateCategory;
        public bool IsGrouped => false;
        public string SelectedParamForBack => CreateEditNavParams.SelectedTemplatesCategories;
        public string EditListTitle => FormLocalization.Categories;
        public string EditListSubTitle => null;
        public bool IsSearchVisible => true;
        /// <summary>
        /// Case-insensitive substring match with a null name treated as empty; rows that are not
        /// categories always pass. For example, "ELEC" keeps "Electrical".
        /// </summary>
        public Func<object, string, bool> SearchPredicate => (obj, search) => !(obj is TemplateCategory category) || (category.Name ?? string.Empty).ToLower().Contains(search.ToLower());

        public async Task<List<SelectableListItemViewModel>> GetItemSourceAsync(INavigationParameters parameters, bool showExpanded)
        {
            // Multi-select counts only when the parameter is present and true; a missing one means
            // single select.
            var isMultiSelect = parameters.TryGetValue(CreateEditListNavParams.IsMultiSelect, out bool multiSelect) && multiSelect;
            // The mode flag goes straight to includeCantCreate, so only the multi-select (filter)
            // case also gets categories the user cannot create from.
            var categories = await _formService.GetCategories(includeCantCreate: isMultiSelect);
            return categories.Select(x => new SelectableListItemViewModel(x, x.Name)).ToList();
        }

        public IList StateRestoreSelection(IStateRestoreService stateRestoreService)
        {
            return stateRestoreService.GetSavedStateData<List<TemplateCategory>>("FormTemplateCategoryMultiSelect");
        }

        public void StartInitialPull(INavigationParameters parameters, ISyncManager syncManager)
        {
        }
    }
}
