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
    /// The type list of an RFI, issue or submittal form or filter: the project's document types of
    /// the category the list parameter names ("RFI", "ISSUE"...); the pick goes back as
    /// "SelectedDocumentType".
    /// </summary>
    public class SelectionListSettingsDocumentType : BaseSelectionListSettings, ISelectionListSettings
    {
        private readonly IProjectService _projectService;

        public SelectionListSettingsDocumentType(IProjectService projectService, IEventAggregator eventAggregator) : base(eventAggregator)
        {
            _projectService = projectService;
        }

        public SelectionListType SelectionListType => SelectionListType.DocumentType;
        public bool IsGrouped => false;
        public string SelectedParamForBack => CreateEditNavParams.SelectedDocumentType;
        public string EditListTitle => Field.Strings.FieldLocalization.Type;
        public string EditListSubTitle => null;
        public bool IsSearchVisible => true;
        public Func<object, string, bool> SearchPredicate => (obj, search) => !(obj is DocumentType type) || (type.DocumentTypeDescription ?? string.Empty).ToLower().Contains(search.ToLower());

        public async Task<List<SelectableListItemViewModel>> GetItemSourceAsync(INavigationParameters parameters, bool showExpanded)
        {
            ProjectIdentifier projectIdentifier = parameters.GetProjectIdentifierFromParams();
            parameters.TryGetValue(CreateEditListNavParams.ListParameter, out string category);
            var types = await _projectService.GetProjectDocumentTypes(projectIdentifier.ProjectId, category);
            return types.Select(x => new SelectableListItemViewModel(x, x.DocumentTypeDescription)).ToList();
        }

        public IList StateRestoreSelection(IStateRestoreService stateRestoreService)
        {
            return stateRestoreService.GetSavedStateData<List<DocumentType>>("CreateEditListSelectedItem");
        }

        public void StartInitialPull(INavigationParameters parameters, ISyncManager syncManager)
        {
        }
    }
}
