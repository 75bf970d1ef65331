using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.ViewModels.SelectionLists;
using Prism.Events;

namespace Field.Mobile.SubmittalModule.ViewModels
{
    /// <summary>
    /// The reviewer list of a submittal form: the same contacts as the "to" list; the picked one
    /// goes back as "SelectedReviewer".
    /// </summary>
    public class SelectionListSettingsReviewer : SelectionListSettingsToAssignment, ISelectionListSettings
    {
        public SelectionListSettingsReviewer(IAssignmentService assignmentService, IContactRepository contactRepository, IEventAggregator eventAggregator) : base(assignmentService, contactRepository, eventAggregator)
        {
        }

        public new SelectionListType SelectionListType => SelectionListType.Reviewer;
        public new string SelectedParamForBack => CreateEditNavParams.SelectedReviewer;
        public new string EditListTitle => Field.Strings.SubmittalLocalization.Reviewer;
    }
}
