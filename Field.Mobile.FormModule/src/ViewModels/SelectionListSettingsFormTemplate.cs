/*
 * Builds the rows of the shared selection list page for form templates, each labelled with the
 * template's name. A list passed by the caller is used as given. Only when none is passed does it
 * ask the form service for the project named by the parameters, which then have to carry a project
 * identifier. Searching filters by name, and a saved pick is read back under its own state key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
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
    /// Lists form templates: those handed over by the caller (the templates of the chosen
    /// category when creating a form), otherwise all of the project's templates. The pick comes
    /// back as "SelectedFormTemplates".
    /// </summary>
    public class SelectionListSettingsFormTemplate : BaseSelectionListSettings, ISelectionListSettings
    {
        private readonly IFormService _formService;

        public SelectionListSettingsFormTemplate(IFormService formService, IEventAggregator eventAggregator) : base(eventAggregator)
        {
            _formService = formService;
        }

        public SelectionListType SelectionListType => SelectionListType.FormTemplate;
        public bool IsGrouped => false;
        public string SelectedParamForBack => CreateEditNavParams.SelectedFormTemplates;
        public string EditListTitle => FormLocalization.Templates;
        public string EditListSubTitle => null;
        public bool IsSearchVisible => true;
        /// <summary>
        /// Case-insensitive substring match; a null name matches only an empty search, and rows
        /// that are not templates always pass. For example, "saf" keeps "Daily Safety".
        /// </summary>
        public Func<object, string, bool> SearchPredicate => (obj, search) => !(obj is FormTemplate template) || (template.Name ?? string.Empty).ToLower().Contains(search.ToLower());

        public async Task<List<SelectableListItemViewModel>> GetItemSourceAsync(INavigationParameters parameters, bool showExpanded)
        {
            // An empty list passed in is kept as it is and gives no rows; it does not fall back to
            // the project's templates.
            if (!parameters.TryGetValue(CreateEditListNavParams.AvailableListItems, out List<FormTemplate> templates))
            {
                templates = await _formService.GetFormTemplatesForProject(parameters.GetProjectIdentifierFromParams().ProjectId, true);
            }

            return templates.Select(x => new SelectableListItemViewModel(x, x.Name)).ToList();
        }

        public IList StateRestoreSelection(IStateRestoreService stateRestoreService)
        {
            return stateRestoreService.GetSavedStateData<List<FormTemplate>>("FormTemplateMultiSelect");
        }

        public void StartInitialPull(INavigationParameters parameters, ISyncManager syncManager)
        {
        }
    }
}
