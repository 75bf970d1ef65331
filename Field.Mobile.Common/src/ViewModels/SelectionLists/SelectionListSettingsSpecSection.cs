/*
 * Gives the shared project record list base what it needs for spec sections: the list type, the
 * key the pick goes back under, the title, how to fetch the records and what each row shows.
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
    /// The spec section list of an RFI, issue or submittal form: the project's spec sections; the
    /// pick goes back as "SelectedSpecSection".
    /// </summary>
    public class SelectionListSettingsSpecSection : ProjectRecordSelectionListSettings<SpecSection>
    {
        public SelectionListSettingsSpecSection(IProjectService projectService, IEventAggregator eventAggregator) : base(projectService, eventAggregator)
        {
        }

        public override SelectionListType SelectionListType => SelectionListType.SpecSection;
        public override string SelectedParamForBack => CreateEditNavParams.SelectedSpecSection;
        public override string EditListTitle => Field.Strings.RfiLocalization.SpecSection;

        /// <summary>
        /// No navigation parameter is read, so the list always holds all of the project's spec
        /// sections. The document type list, by contrast, can take offered items or a category.
        /// </summary>
        protected override Task<List<SpecSection>> GetRecordsAsync(INavigationParameters parameters, int projectId) => ProjectService.GetProjectSpecSections(projectId);

        /// <summary>
        /// Each row shows only the section's description, not a number as well as the package rows
        /// do.
        /// </summary>
        protected override string Name(SpecSection record) => record.SpecSectionDescription;
    }
}
