using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Prism.Events;

namespace Field.Mobile.Common.ViewModels.SelectionLists
{
    /// <summary>
    /// The "add people" list of a participant list (the CCs of an RFI, issue or submittal, a daily
    /// log's contributors): the same contacts as the "to" list; the picks go back as
    /// "SelectedParticipants".
    /// </summary>
    public class SelectionListSettingsParticipant : SelectionListSettingsToAssignment, ISelectionListSettings
    {
        public SelectionListSettingsParticipant(IAssignmentService assignmentService, IContactRepository contactRepository, IEventAggregator eventAggregator) : base(assignmentService, contactRepository, eventAggregator)
        {
        }

        public new SelectionListType SelectionListType => SelectionListType.Participant;
        public new string SelectedParamForBack => CreateEditNavParams.SelectedParticipants;
        public new string EditListTitle => Field.Strings.RfiLocalization.Participant_AddPeopleTitle;
    }
}
