/*
 * Defines the configuration each kind of selection list screen draws on. SelectionListType names
 * each kind with a fixed number. ISelectionListSettings supplies that kind's update, refresh and
 * completion commands, its titles, search, grouping and refresh flags, and the key for returning
 * the selection. It also loads items as SelectableListItemViewModel lists from Prism navigation
 * parameters, restores a selection from IStateRestoreService and starts the first pull. The sync
 * manager is passed into StartInitialPull rather than held as a property.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync.Interfaces;
using Prism.Navigation;
using Xamarin.Essentials;

namespace Field.Mobile.Common.ViewModels
{
    /// <summary>
    /// Each member has an explicit value from 0 to 30, so adding or reordering names leaves
    /// existing members' numbers unchanged.
    /// </summary>
    public enum SelectionListType
    {
        None = 0,
        DocumentType = 1,
        StatusCode = 2,
        SpecSection = 3,
        ToAssignment = 4,
        FromAssignment = 5,
        Participant = 6,
        Submitter = 7,
        Reviewer = 8,
        Approver = 9,
        Package = 10,
        DailyLogActivityType = 11,
        OrganizationOrContact = 12,
        Equipment = 13,
        NoteType = 14,
        Drawing = 15,
        EnterpriseForImpersonation = 16,
        ContactForImpersonation = 17,
        Organization = 18,
        AdditionalApprovers = 19,
        AdditionalReviewers = 20,
        FormMultiSelect = 21,
        FormTemplate = 22,
        FormTemplateCategory = 23,
        FormStateMultiSelect = 24,
        PCOStatus = 25,
        PCOType = 26,
        PhotoFileType = 27,
        TakenBy = 28,
        OrganizationContacts = 29,
        ContactsRoles = 30,
    }
    public interface ISelectionListSettings
    {
        ICommand UpdateListCommand { get; set; }

        ICommand RefreshListCommand { get; set; }

        ICommand CustomCompleteCommand { get; }
        ITeamNavigationService TeamNavigationService { get; set; }

        SelectionListType SelectionListType { get; }

        bool IsGrouped { get; }

        bool IsRefreshEnabled { get; }
        /// <summary>
        /// Returns a non-generic IList, so callers must cast its elements to whatever type the
        /// implementation stores.
        /// </summary>
        IList StateRestoreSelection(IStateRestoreService stateRestoreService);

        /// <summary>
        /// returns key to use in OnGoingBackParameters
        /// </summary>
        string SelectedParamForBack { get; }

        string EditListTitle { get; }
        string EditListSubTitle { get; }
        bool IsSearchVisible { get; }

        string RightButtonIconFileName {get;}

        /// <summary>
        /// Takes an item typed as object and a string and returns whether they match, so the
        /// predicate must cast the item itself.
        /// </summary>
        Func<object, string, bool> SearchPredicate { get; }

        /// <summary>
        /// The showExpanded flag is passed alongside the navigation parameters when building the
        /// item list.
        /// </summary>
        Task<List<SelectableListItemViewModel>> GetItemSourceAsync(INavigationParameters parameters, bool showExpanded);


        void StartInitialPull(INavigationParameters parameters, ISyncManager syncManager);

        void Destroy();
    }
}
