using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Prism.Events;

namespace Field.Mobile.Common.ViewModels.SelectionLists
{
    /// <summary>
    /// The "from" list of an RFI and the responsible party list of an issue: the same contacts and
    /// role filter as the "to" list; the picked one goes back as "SelectedFromAssignment".
    /// </summary>
    public class SelectionListSettingsFromAssignment : SelectionListSettingsToAssignment, ISelectionListSettings
    {
        public SelectionListSettingsFromAssignment(IAssignmentService assignmentService, IContactRepository contactRepository, IEventAggregator eventAggregator) : base(assignmentService, contactRepository, eventAggregator)
        {
        }

        public new SelectionListType SelectionListType => SelectionListType.FromAssignment;
        public new string SelectedParamForBack => CreateEditNavParams.SelectedFromAssignment;
        public new string EditListTitle => Field.Strings.RfiLocalization.From;
    }
}
