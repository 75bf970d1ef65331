using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;
using Prism.Events;
using Prism.Navigation;

namespace Field.Mobile.Common.ViewModels.SelectionLists
{
    /// <summary>
    /// The organization list of a filter or of inviting a contact: the project's organizations; the
    /// picks go back as "SelectedOrganization".
    /// </summary>
    public class SelectionListSettingsOrganization : BaseSelectionListSettings, ISelectionListSettings
    {
        private readonly IProjectService _projectService;

        public SelectionListSettingsOrganization(IProjectService projectService, IEventAggregator eventAggregator) : base(eventAggregator)
        {
            _projectService = projectService;
        }

        public SelectionListType SelectionListType => SelectionListType.Organization;
        public bool IsGrouped => false;
        public string SelectedParamForBack => FilterNavParams.SelectedOrganization;
        public string EditListTitle => Field.Strings.FieldLocalization.Organizations;
        public string EditListSubTitle => null;
        public bool IsSearchVisible => true;
        public Func<object, string, bool> SearchPredicate => (obj, search) => !(obj is Organization organization) || (organization.OrganizationName ?? string.Empty).ToLower().Contains(search.ToLower());

        public async Task<List<SelectableListItemViewModel>> GetItemSourceAsync(INavigationParameters parameters, bool showExpanded)
        {
            ProjectIdentifier projectIdentifier = parameters.GetProjectIdentifierFromParams();
            var organizations = await _projectService.GetProjectOrganizations(projectIdentifier.ProjectId);
            return organizations.Select(x => new SelectableListItemViewModel(x, x.OrganizationName)).ToList();
        }

        public IList StateRestoreSelection(IStateRestoreService stateRestoreService)
        {
            return stateRestoreService.GetSavedStateData<List<Organization>>("CreateEditListSelectedItem");
        }

        public void StartInitialPull(INavigationParameters parameters, ISyncManager syncManager)
        {
        }
    }
}
