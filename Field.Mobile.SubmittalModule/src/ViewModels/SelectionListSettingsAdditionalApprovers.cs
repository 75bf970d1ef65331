using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.ViewModels.SelectionLists;
using Prism.Events;

namespace Field.Mobile.SubmittalModule.ViewModels
{
    /// <summary>
    /// The additional approvers' list of a submittal form or workflow action: the same contacts as
    /// the "to" list; the picks go back as "SelectedAdditionalApprovers".
    /// </summary>
    public class SelectionListSettingsAdditionalApprovers : SelectionListSettingsToAssignment, ISelectionListSettings
    {
        public SelectionListSettingsAdditionalApprovers(IAssignmentService assignmentService, IContactRepository contactRepository, IEventAggregator eventAggregator) : base(assignmentService, contactRepository, eventAggregator)
        {
        }

        public new SelectionListType SelectionListType => SelectionListType.AdditionalApprovers;
        public new string SelectedParamForBack => CreateEditNavParams.SelectedAdditionalApprovers;
        public new string EditListTitle => Field.Strings.SubmittalLocalization.AdditionalApprovers;
    }
}
