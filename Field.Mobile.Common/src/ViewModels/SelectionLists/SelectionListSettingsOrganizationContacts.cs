/*
 * Builds the user picker for one organization. The organization id arrives as the list parameter,
 * the contact service returns that organization's users, and each user becomes a row labelled by
 * Name. Search filters on the name, and a restored selection is read back as contacts. The list
 * therefore depends on an organization having been chosen on an earlier screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;
using Prism.Events;
using Prism.Navigation;

namespace Field.Mobile.Common.ViewModels.SelectionLists
{
    /// <summary>
    /// The user list of inviting a contact: the contacts of the organization picked before (the
    /// list parameter carries its id); the pick goes back as "SelectedToContact".
    /// </summary>
    public class SelectionListSettingsOrganizationContacts : BaseSelectionListSettings, ISelectionListSettings
    {
        /// <summary>
        /// Queried once per list build, using the organization id taken from the parameters.
        /// </summary>
        private readonly IContactService _contactService;

        public SelectionListSettingsOrganizationContacts(IContactService contactService, IEventAggregator eventAggregator) : base(eventAggregator)
        {
            _contactService = contactService;
        }

        public SelectionListType SelectionListType => SelectionListType.OrganizationContacts;
        public bool IsGrouped => false;
        public string SelectedParamForBack => CreateEditNavParams.SelectedToContact;
        public string EditListTitle => Field.Strings.FieldLocalization.User;
        public string EditListSubTitle => null;
        public bool IsSearchVisible => true;
        /// <summary>
        /// A null Name is treated as empty, so that contact matches only an empty search. Objects
        /// that are not Contact always pass.
        /// </summary>
        public Func<object, string, bool> SearchPredicate => (obj, search) => !(obj is Contact contact) || (contact.Name ?? string.Empty).ToLower().Contains(search.ToLower());

        public async Task<List<SelectableListItemViewModel>> GetItemSourceAsync(INavigationParameters parameters, bool showExpanded)
        {
            // If the parameter is missing, organizationId keeps its default of 0, and that 0 is
            // still passed to the service.
            parameters.TryGetValue(CreateEditListNavParams.ListParameter, out int organizationId);
            var contacts = await _contactService.GetUsersForOrganization(organizationId);
            // Rows keep the order the service returns; nothing is sorted here.
            return contacts.Select(x => new SelectableListItemViewModel(x, x.Name)).ToList();
        }

        public IList StateRestoreSelection(IStateRestoreService stateRestoreService)
        {
            return stateRestoreService.GetSavedStateData<List<Contact>>("CreateEditListSelectedItem");
        }

        public void StartInitialPull(INavigationParameters parameters, ISyncManager syncManager)
        {
        }
    }
}
