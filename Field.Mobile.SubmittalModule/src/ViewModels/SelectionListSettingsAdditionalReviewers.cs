using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.ViewModels.SelectionLists;
using Prism.Events;

namespace Field.Mobile.SubmittalModule.ViewModels
{
    /// <summary>
    /// The additional reviewers' list of a submittal form or workflow action: the same contacts as
    /// the "to" list; the picks go back as "SelectedAdditionalReviewers".
    /// </summary>
    public class SelectionListSettingsAdditionalReviewers : SelectionListSettingsToAssignment, ISelectionListSettings
    {
        public SelectionListSettingsAdditionalReviewers(IAssignmentService assignmentService, IContactRepository contactRepository, IEventAggregator eventAggregator) : base(assignmentService, contactRepository, eventAggregator)
        {
        }

        public new SelectionListType SelectionListType => SelectionListType.AdditionalReviewers;
        public new string SelectedParamForBack => CreateEditNavParams.SelectedAdditionalReviewers;
        public new string EditListTitle => Field.Strings.SubmittalLocalization.AdditionalReviewers;
    }
}
