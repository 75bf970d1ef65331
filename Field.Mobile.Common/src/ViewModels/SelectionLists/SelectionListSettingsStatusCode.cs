using System.Collections.Generic;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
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
    public class SelectionListSettingsStatusCode : ProjectRecordSelectionListSettings<StatusCode>
    {
        public SelectionListSettingsStatusCode(IProjectService projectService, IEventAggregator eventAggregator) : base(projectService, eventAggregator)
        {
        }

        public override SelectionListType SelectionListType => SelectionListType.StatusCode;
        public override string SelectedParamForBack => CreateEditNavParams.SelectedStatusCode;
        public override string EditListTitle => Field.Strings.RfiLocalization.Status;

        protected override Task<List<StatusCode>> GetRecordsAsync(INavigationParameters parameters, int projectId)
        {
            parameters.TryGetValue(CreateEditListNavParams.ListParameter, out string category);
            return ProjectService.GetProjectStatusCodes(projectId, category);
        }

        protected override string Name(StatusCode record) => record.StatusCodeDescription;
    }
}
