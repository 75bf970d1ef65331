/*
 * Fills the organization picker with the project's organizations, each labelled by
 * OrganizationName. This class only supplies the records and their label to
 * ProjectRecordSelectionListSettings, which handles everything else about the list.
 */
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
    /// The organization list of a filter or of inviting a contact: the project's organizations; the
    /// picks go back as "SelectedOrganization".
    /// </summary>
    public class SelectionListSettingsOrganization : ProjectRecordSelectionListSettings<Organization>
    {
        public SelectionListSettingsOrganization(IProjectService projectService, IEventAggregator eventAggregator) : base(projectService, eventAggregator)
        {
        }

        public override SelectionListType SelectionListType => SelectionListType.Organization;
        /// <summary>
        /// The pick is returned under the filter key FilterNavParams.SelectedOrganization.
        /// </summary>
        public override string SelectedParamForBack => FilterNavParams.SelectedOrganization;
        public override string EditListTitle => Field.Strings.FieldLocalization.Organizations;

        /// <summary>
        /// The list parameter is not read, so every organization of the project is offered with no
        /// category filter.
        /// </summary>
        protected override Task<List<Organization>> GetRecordsAsync(INavigationParameters parameters, int projectId) => ProjectService.GetProjectOrganizations(projectId);

        protected override string Name(Organization record) => record.OrganizationName;
    }
}
