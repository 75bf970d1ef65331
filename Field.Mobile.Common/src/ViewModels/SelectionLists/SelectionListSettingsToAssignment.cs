/*
 * Builds the assignee picker shared by the "to", "from" and participant lists. It loads the
 * project's assignments sorted by first name. When a role filter is given, it removes user
 * assignments whose id is not among the project contacts holding those roles. Rows are labelled by
 * assignment name, search matches that name, and a restored selection is read back as assignments.
 * Subclasses hide the type, title and return key with new members but reuse this loading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Prism.Events;
using Prism.Navigation;

namespace Field.Mobile.Common.ViewModels.SelectionLists
{
    /// <summary>
    /// The "to" list of an RFI, issue, daily log, submittal or form action: the project's contacts
    /// and distribution groups. A list parameter (the module's comma list of role ids) keeps only
    /// the contacts of those roles; the picked one goes back as "SelectedToAssignment".
    /// </summary>
    public class SelectionListSettingsToAssignment : BaseSelectionListSettings, ISelectionListSettings
    {
        /// <summary>
        /// Supplies every assignment of the project before any filtering.
        /// </summary>
        private readonly IAssignmentService _assignmentService;
        /// <summary>
        /// Used only when a role filter is present, to find which project contacts hold those
        /// roles.
        /// </summary>
        private readonly IContactRepository _contactRepository;

        public SelectionListSettingsToAssignment(IAssignmentService assignmentService, IContactRepository contactRepository, IEventAggregator eventAggregator) : base(eventAggregator)
        {
            _assignmentService = assignmentService;
            _contactRepository = contactRepository;
        }

        public SelectionListType SelectionListType => SelectionListType.ToAssignment;
        public bool IsGrouped => false;
        public string SelectedParamForBack => CreateEditNavParams.SelectedToAssignment;
        public string EditListTitle => Field.Strings.FieldLocalization.To;
        public string EditListSubTitle => null;
        public bool IsSearchVisible => true;
        public Func<object, string, bool> SearchPredicate => (obj, search) => !(obj is Assignment assignment) || (assignment.Name ?? string.Empty).ToLower().Contains(search.ToLower());

        public async Task<List<SelectableListItemViewModel>> GetItemSourceAsync(INavigationParameters parameters, bool showExpanded)
        {
            ProjectIdentifier projectIdentifier = parameters.GetProjectIdentifierFromParams();
            // Sorted by first name here; the filter below uses Where, which keeps that order.
            var assignments = await _assignmentService.GetAssignmentsByProjectId(projectIdentifier.ProjectId, ContactSortOption.FirstName, false, true);
            // A missing, empty or whitespace-only parameter skips the filter, so every assignment
            // is offered.
            if (parameters.TryGetValue(CreateEditListNavParams.ListParameter, out string roleFilter) && !string.IsNullOrWhiteSpace(roleFilter))
            {
                var contactsInRoles = await _contactRepository.ReadAllContactsForProject(projectIdentifier.ProjectId, roleFilter, default);
                // Only user assignments are tested; assignments of any other type always stay. A
                // user stays when some contact in the roles has a GlobalUserId equal to its
                // AssignmentId. For example, if the role query returns contacts with GlobalUserIds
                // 7 and 9, user assignment 7 is kept and user assignment 8 is dropped.
                assignments = assignments.Where(x => x.AssignmentType != AssignmentType.User || contactsInRoles.Any(c => c.GlobalUserId == x.AssignmentId)).ToList();
            }
            return assignments.Select(x => new SelectableListItemViewModel(x, x.Name)).ToList();
        }

        public IList StateRestoreSelection(IStateRestoreService stateRestoreService)
        {
            return stateRestoreService.GetSavedStateData<List<Assignment>>("CreateEditListSelectedItem");
        }

        /// <summary>
        /// Left empty because the assignments are read directly from the services above.
        /// </summary>
        public void StartInitialPull(INavigationParameters parameters, ISyncManager syncManager)
        {
        }
    }
}
