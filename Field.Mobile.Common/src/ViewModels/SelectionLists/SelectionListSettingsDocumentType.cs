using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Models;
using Prism.Events;
using Prism.Navigation;

namespace Field.Mobile.Common.ViewModels.SelectionLists
{
    /// <summary>
    /// The type list of an RFI, issue or submittal form or filter: the project's document types of
    /// the category the list parameter names ("RFI", "ISSUE"...), or the types offered; the pick
    /// goes back as "SelectedDocumentType".
    /// </summary>
    public class SelectionListSettingsDocumentType : ProjectRecordSelectionListSettings<DocumentType>
    {
        public SelectionListSettingsDocumentType(IProjectService projectService, IEventAggregator eventAggregator) : base(projectService, eventAggregator)
        {
        }

        public override SelectionListType SelectionListType => SelectionListType.DocumentType;
        public override string SelectedParamForBack => CreateEditNavParams.SelectedDocumentType;
        public override string EditListTitle => Field.Strings.FieldLocalization.Type;

        protected override Task<List<DocumentType>> GetRecordsAsync(INavigationParameters parameters, int projectId)
        {
            if (parameters.TryGetValue(CreateEditListNavParams.AvailableListItems, out IList offered))
                return Task.FromResult(offered.OfType<DocumentType>().ToList());
            parameters.TryGetValue(CreateEditListNavParams.ListParameter, out string category);
            return ProjectService.GetProjectDocumentTypes(projectId, category);
        }

        protected override string Name(DocumentType record) => record.DocumentTypeDescription;
    }
}
