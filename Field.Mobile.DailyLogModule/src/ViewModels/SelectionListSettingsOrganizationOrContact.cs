/*
 * Builds one flat pick list that holds the project's organizations and then its contacts, both
 * read through IProjectService by project id. Display gives the label of each kind and also drives
 * search, so both kinds are searched by the name that is shown. The saved selection is restored as
 * a list of ModelBase, which holds either kind. No initial pull is started.
 */
using Field.Mobile.Common.Enums;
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
    /// Who did a work log's work: the project's organizations, then its contacts; the pick goes
    /// back as "SelectedOrganizationOrContact".
    /// </summary>
    public class SelectionListSettingsOrganizationOrContact : BaseSelectionListSettings, ISelectionListSettings
    {
        private readonly IProjectService _projectService;

        public SelectionListSettingsOrganizationOrContact(IProjectService projectService, IEventAggregator eventAggregator) : base(eventAggregator)
        {
            _projectService = projectService;
        }

        public SelectionListType SelectionListType => SelectionListType.OrganizationOrContact;
        public bool IsGrouped => false;
        public string SelectedParamForBack => "SelectedOrganizationOrContact";
        public string EditListTitle => DailyLogLocalization.CompanyOrIndividual_AllCaps;
        public string EditListSubTitle => null;
        public bool IsSearchVisible => true;
        /// <summary>
        /// Organizations match on OrganizationName and contacts on Name. Any other object gives
        /// null, which counts as empty, so it matches only an empty search.
        /// </summary>
        public Func<object, string, bool> SearchPredicate => (obj, search) => (Display(obj) ?? string.Empty).ToLower().Contains(search.ToLower());

        public async Task<List<SelectableListItemViewModel>> GetItemSourceAsync(INavigationParameters parameters, bool showExpanded)
        {
            // Both lookups use the ProjectId from the navigation parameters.
            ProjectIdentifier projectIdentifier = parameters.GetProjectIdentifierFromParams();
            var organizations = await _projectService.GetProjectOrganizations(projectIdentifier.ProjectId);
            // The contacts keep the order the service returns for the FirstName sort option; they
            // are not sorted again here.
            var contacts = await _projectService.GetProjectContacts(projectIdentifier.ProjectId, ContactSortOption.FirstName, false);
            // Cast to ModelBase lets both kinds share one sequence. Organizations, sorted by name,
            // always come before every contact.
            return organizations.OrderBy(x => x.OrganizationName).Cast<ModelBase>().Concat(contacts)
                .Select(x => new SelectableListItemViewModel(x, Display(x))).ToList();
        }

        /// <summary>
        /// An Organization gives OrganizationName, a Contact gives Name, and any other object gives
        /// null.
        /// </summary>
        static string Display(object item) => item is Organization organization ? organization.OrganizationName : (item as Contact)?.Name;

        public IList StateRestoreSelection(IStateRestoreService stateRestoreService)
        {
            // ModelBase is used so that a saved pick of either kind can be restored.
            return stateRestoreService.GetSavedStateData<List<ModelBase>>("CreateEditListSelectedItem");
        }

        public void StartInitialPull(INavigationParameters parameters, ISyncManager syncManager)
        {
        }
    }
}
