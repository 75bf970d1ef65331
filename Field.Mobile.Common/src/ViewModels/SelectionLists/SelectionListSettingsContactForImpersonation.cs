/*
 * Fills the impersonation user list from the impersonation service. GetItemSourceAsync takes the
 * enterprise id from the navigation parameters' project identifier, fetches that enterprise's
 * contacts and shows each one by its name. Search matches on the contact name, and a saved
 * selection is restored as a list of contacts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;
using Prism.Events;
using Prism.Navigation;

namespace Field.Mobile.Common.ViewModels.SelectionLists
{
    /// <summary>
    /// The user list of impersonating a user: the contacts of the enterprise picked before (the
    /// list's project identifier carries its id); the pick goes back as "SelectedToContact".
    /// </summary>
    public class SelectionListSettingsContactForImpersonation : BaseSelectionListSettings, ISelectionListSettings
    {
        private readonly IUserImpersonationService _impersonationService;

        public SelectionListSettingsContactForImpersonation(IUserImpersonationService impersonationService, IEventAggregator eventAggregator) : base(eventAggregator)
        {
            _impersonationService = impersonationService;
        }

        public SelectionListType SelectionListType => SelectionListType.ContactForImpersonation;
        public bool IsGrouped => false;
        public string SelectedParamForBack => CreateEditNavParams.SelectedToContact;
        public string EditListTitle => Field.Strings.FieldLocalization.User;
        public string EditListSubTitle => null;
        public bool IsSearchVisible => true;
        /// <summary>
        /// A row that is not a Contact always matches. A null name is searched as empty and case is
        /// ignored, so the name "Site Office" matches "office".
        /// </summary>
        public Func<object, string, bool> SearchPredicate => (obj, search) => !(obj is Contact contact) || (contact.Name ?? string.Empty).ToLower().Contains(search.ToLower());

        public async Task<List<SelectableListItemViewModel>> GetItemSourceAsync(INavigationParameters parameters, bool showExpanded)
        {
            ProjectIdentifier projectIdentifier = parameters.GetProjectIdentifierFromParams();
            // The fetch cannot be cancelled, and a null result gives an empty list rather than an
            // error; showExpanded is not used.
            var contacts = await _impersonationService.GetContactsForEnterprise(projectIdentifier.EnterpriseId, CancellationToken.None);
            return (contacts ?? new List<Contact>()).Select(x => new SelectableListItemViewModel(x, x.Name)).ToList();
        }

        public IList StateRestoreSelection(IStateRestoreService stateRestoreService)
        {
            // Restored under the same key the record lists use, and read back as a list of
            // Contact.
            return stateRestoreService.GetSavedStateData<List<Contact>>("CreateEditListSelectedItem");
        }

        /// <summary>
        /// No sync starts when the list opens; the contacts come only from the fetch above.
        /// </summary>
        public void StartInitialPull(INavigationParameters parameters, ISyncManager syncManager)
        {
        }
    }
}
