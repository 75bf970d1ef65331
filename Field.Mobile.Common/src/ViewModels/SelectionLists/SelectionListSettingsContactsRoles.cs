/*
 * Builds the role picker used when inviting a contact. Every ContactRoles value except None
 * becomes a row labelled by ContactRoleToString. Search matches that label without regard to case,
 * and a restored selection is read back as a list of roles. The rows come from the enum itself, so
 * no service is called and nothing is pulled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync.Interfaces;
using Prism.Events;
using Prism.Navigation;

namespace Field.Mobile.Common.ViewModels.SelectionLists
{
    /// <summary>
    /// The role list of inviting a contact: every project role but None, each shown by its name
    /// in words; the pick goes back as "SelectedContactRole".
    /// </summary>
    public class SelectionListSettingsContactsRoles : BaseSelectionListSettings, ISelectionListSettings
    {
        public SelectionListSettingsContactsRoles(IEventAggregator eventAggregator) : base(eventAggregator)
        {
        }

        public SelectionListType SelectionListType => SelectionListType.ContactsRoles;
        public bool IsGrouped => false;
        public string SelectedParamForBack => CreateEditNavParams.SelectedContactRole;
        public string EditListTitle => "Role";
        public string EditListSubTitle => null;
        public bool IsSearchVisible => true;
        /// <summary>
        /// Objects that are not ContactRoles always pass. A role passes when its lowered label
        /// contains the lowered search text, so "MAN" and "man" match the same labels.
        /// </summary>
        public Func<object, string, bool> SearchPredicate => (obj, search) => !(obj is ContactRoles role) || role.ContactRoleToString().ToLower().Contains(search.ToLower());

        public Task<List<SelectableListItemViewModel>> GetItemSourceAsync(INavigationParameters parameters, bool showExpanded)
        {
            // Enum.GetValues returns values ordered by their underlying numbers, so the rows
            // follow that order with None removed.
            var roles = Enum.GetValues(typeof(ContactRoles)).Cast<ContactRoles>().Where(x => x != ContactRoles.None);
            return Task.FromResult(roles.Select(x => new SelectableListItemViewModel(x, x.ContactRoleToString())).ToList());
        }

        public IList StateRestoreSelection(IStateRestoreService stateRestoreService)
        {
            return stateRestoreService.GetSavedStateData<List<ContactRoles>>("CreateEditListSelectedItem");
        }

        /// <summary>
        /// Left empty because the rows come from the enum and there is nothing to fetch first.
        /// </summary>
        public void StartInitialPull(INavigationParameters parameters, ISyncManager syncManager)
        {
        }
    }
}
