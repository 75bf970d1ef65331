/*
 * Supplies the contact list behind the photo filter's "uploaded by" picker. The project id comes
 * from the navigation parameters, and the project's photo takers come back from the project
 * service sorted by first name. Picks go back under the SelectedTakenBy parameter, and a saved
 * selection is restored from the state restore service.
 */
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.ViewModels.SelectionLists;
using Field.Models;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Field.Mobile.PhotoModule.ViewModels
{
    /// <summary>
    /// Fills the photo filter's "uploaded by" list with the project's contacts who took photos;
    /// the picked contacts come back to the filter page as "SelectedTakenBy".
    /// </summary>
    public class SelectionListSettingsTakenBy : BaseSelectionListSettings, ISelectionListSettings
    {
        private readonly IProjectService _projectService;

        public SelectionListSettingsTakenBy(IProjectService projectService, IEventAggregator eventAggregator) : base(eventAggregator)
        {
            _projectService = projectService;
        }

        public SelectionListType SelectionListType => SelectionListType.TakenBy;
        public bool IsGrouped => false;
        public string SelectedParamForBack => CreateEditNavParams.SelectedTakenBy;
        public string EditListTitle => Field.Strings.FieldLocalization.UploadedBy;
        public string EditListSubTitle => null;
        public bool IsSearchVisible => true;
        /// <summary>
        /// Items that are not contacts always pass. A contact with no name is matched as an empty
        /// string, and matching ignores case, so a search of "an" matches "Anna".
        /// </summary>
        public Func<object, string, bool> SearchPredicate => (obj, search) => !(obj is Contact contact) || (contact.Name ?? string.Empty).ToLower().Contains(search.ToLower());

        public async Task<List<SelectableListItemViewModel>> GetItemSourceAsync(INavigationParameters parameters, bool showExpanded)
        {
            ProjectIdentifier projectIdentifier = parameters.GetProjectIdentifierFromParams();
            // The third argument is passed through to the project service as false.
            var takenBy = await _projectService.GetProjectTakenBy(projectIdentifier.ProjectId, ContactSortOption.FirstName, false);
            // Each contact becomes one row with its Name as the display text, in the order the
            // service returns them.
            return takenBy.Select(x => new SelectableListItemViewModel(x, x.Name)).ToList();
        }

        public IList StateRestoreSelection(IStateRestoreService stateRestoreService)
        {
            // Reads back the contacts saved under "PhotoTakenByMultiSelect", so a rebuilt page
            // shows the same picks.
            return stateRestoreService.GetSavedStateData<List<Contact>>("PhotoTakenByMultiSelect");
        }

        public void StartInitialPull(INavigationParameters parameters, ISyncManager syncManager)
        {
        }
    }
}
