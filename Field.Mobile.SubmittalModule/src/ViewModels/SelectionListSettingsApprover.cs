using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.ViewModels.SelectionLists;
using Prism.Events;

namespace Field.Mobile.SubmittalModule.ViewModels
{
    /// <summary>
    /// The approver list of a submittal form: the same contacts as the "to" list; the picked one
    /// goes back as "SelectedApprover".
    /// </summary>
    public class SelectionListSettingsApprover : SelectionListSettingsToAssignment, ISelectionListSettings
    {
        public SelectionListSettingsApprover(IAssignmentService assignmentService, IContactRepository contactRepository, IEventAggregator eventAggregator) : base(assignmentService, contactRepository, eventAggregator)
        {
        }

        public new SelectionListType SelectionListType => SelectionListType.Approver;
        public new string SelectedParamForBack => CreateEditNavParams.SelectedApprover;
        public new string EditListTitle => Field.Strings.SubmittalLocalization.Approver;
    }
}
