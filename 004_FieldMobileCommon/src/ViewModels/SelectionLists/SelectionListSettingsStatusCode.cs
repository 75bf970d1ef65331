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
    /// The status list of an RFI, issue or submittal form or workflow step: the project's status codes of
    /// the category the list parameter names ("RFI", "ISSUE"...); the pick goes back as
    /// "SelectedStatusCode".
    /// </summary>
    public class SelectionListSettingsStatusCode : BaseSelectionListSettings, ISelectionListSettings
    {
        private readonly IProjectService _projectService;

        public SelectionListSettingsStatusCode(IProjectService projectService, IEventAggregator eventAggregator) : base(eventAggregator)
        {
            _projectService = projectService;
        }

        public SelectionListType SelectionListType => SelectionListType.StatusCode;
        public bool IsGrouped => false;
        public string SelectedParamForBack => CreateEditNavParams.SelectedStatusCode;
        public string EditListTitle => Field.Strings.RfiLocalization.Status;
        public string EditListSubTitle => null;
        public bool IsSearchVisible => true;
        public Func<object, string, bool> SearchPredicate => (obj, search) => !(obj is StatusCode statusCode) || (statusCode.StatusCodeDescription ?? string.Empty).ToLower().Contains(search.ToLower());

        public async Task<List<SelectableListItemViewModel>> GetItemSourceAsync(INavigationParameters parameters, bool showExpanded)
        {
            ProjectIdentifier projectIdentifier = parameters.GetProjectIdentifierFromParams();
            parameters.TryGetValue(CreateEditListNavParams.ListParameter, out string category);
            var statusCodes = await _projectService.GetProjectStatusCodes(projectIdentifier.ProjectId, category);
            return statusCodes.Select(x => new SelectableListItemViewModel(x, x.StatusCodeDescription)).ToList();
        }

        public IList StateRestoreSelection(IStateRestoreService stateRestoreService)
        {
            return stateRestoreService.GetSavedStateData<List<StatusCode>>("CreateEditListSelectedItem");
        }

        public void StartInitialPull(INavigationParameters parameters, ISyncManager syncManager)
        {
        }
    }
}
