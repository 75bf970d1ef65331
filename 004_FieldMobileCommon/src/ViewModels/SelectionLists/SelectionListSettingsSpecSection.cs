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
    /// The spec section list of an RFI, issue or submittal form: the project's spec sections; the
    /// pick goes back as "SelectedSpecSection".
    /// </summary>
    public class SelectionListSettingsSpecSection : BaseSelectionListSettings, ISelectionListSettings
    {
        private readonly IProjectService _projectService;

        public SelectionListSettingsSpecSection(IProjectService projectService, IEventAggregator eventAggregator) : base(eventAggregator)
        {
            _projectService = projectService;
        }

        public SelectionListType SelectionListType => SelectionListType.SpecSection;
        public bool IsGrouped => false;
        public string SelectedParamForBack => CreateEditNavParams.SelectedSpecSection;
        public string EditListTitle => Field.Strings.RfiLocalization.SpecSection;
        public string EditListSubTitle => null;
        public bool IsSearchVisible => true;
        public Func<object, string, bool> SearchPredicate => (obj, search) => !(obj is SpecSection specSection) || (specSection.SpecSectionDescription ?? string.Empty).ToLower().Contains(search.ToLower());

        public async Task<List<SelectableListItemViewModel>> GetItemSourceAsync(INavigationParameters parameters, bool showExpanded)
        {
            ProjectIdentifier projectIdentifier = parameters.GetProjectIdentifierFromParams();
            var specSections = await _projectService.GetProjectSpecSections(projectIdentifier.ProjectId);
            return specSections.Select(x => new SelectableListItemViewModel(x, x.SpecSectionDescription)).ToList();
        }

        public IList StateRestoreSelection(IStateRestoreService stateRestoreService)
        {
            return stateRestoreService.GetSavedStateData<List<SpecSection>>("CreateEditListSelectedItem");
        }

        public void StartInitialPull(INavigationParameters parameters, ISyncManager syncManager)
        {
        }
    }
}
