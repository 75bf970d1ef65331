using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models.Enums;

namespace Field.Mobile.DailyLogModule.Services.Interfaces
{
    /// <summary>
    /// Routes for the daily log pages. Optional Guid parameters decide between create and edit:
    /// passing null opens a new entry, and passing an id opens that entry for editing.
    /// </summary>
    public interface IDailyLogNavigationService : ITeamNavigationService
    {
        /// <summary>
        /// Navigates to the Daily Log Page
        /// </summary>
        Task PushDailyLogDetailPage(ProjectItemIdentifier dailyLogIdentifier, bool skipReviewPage = false, bool ShowNextPrevious = false);

        /// <summary>
        /// Navigates to the Daily Log Work List Page
        /// </summary>
        /// <param name="dailyLogIdentifier">Daily log clientId for the specified daily log page</param>
        /// <param name="removeCurrentPage">If true, then it removes the page refrence of DailyLog WorkList page.
        /// (used when successfully created a Daily Log to go back to DailyLog Page)</param>
        Task PushDailyLogWorkList(ProjectItemIdentifier dailyLogIdentifier, bool removeCurrentPage = false, bool workLogChanged = false);

        /// <summary>
        /// Navigates to the Create or Edit Work Log Page
        /// </summary>
        /// <param name="dailyLogIdentifier">
        /// Is a client generated GUID that acts as a DailyLog primary key and which is used to associate
        /// a DailyLog with its child objects until the DailyLog is successfully synced and associated with 
        /// a database generate Id in the database
        /// </param>
        /// <param name="workLogClientId">Is a client generated GUID that acts as a WorkLog primary key and which is used to associate
        /// a WorkLog with its local binding. For creates, this is generated
        /// and for edits it is passed in to the page and used to look up
        /// the particular WorkLog to edit or update</param>
        /// <param name="isFirstCreate">If this and removeCurrentpage is true, then it removes the page refrence of CreateEditWork page.
        /// (used when successfully remove to go back to WorkList Page)</param>
        Task PushCreateEditWorkLog(ProjectItemIdentifier dailyLogIdentifier, Guid? workLogClientId = null, bool isFirstCreate = false);

        /// <summary>
        /// Navigates to the DailyLogReviewPage
        /// </summary>
        /// <param name="dailyLogIdentifier">
        /// Is a client generated GUID that acts as a DailyLog primary key and which is used to associate
        /// a DailyLog with its child objects until the DailyLog is successfully synced and associated with 
        /// a database generate Id in the database
        /// </param>
        /// <param name="skipEditPage">do not pop to page to exist before this page, causing the back button
        /// to be grayed out from the Editor page (used after a successfull daily log create)</param>
        Task PushDailyLogReviewPage(ProjectItemIdentifier dailyLogIdentifier, bool skipEditPage = false, bool ShowNextPrevious = false);

        /// <summary>
        /// Navigates to the ActivityList Page
        /// </summary>
        /// <param name="dailyLogIdentifier">Is a client generated GUID that acts as a DailyLog primary key and which is used to associate
        /// a DailyLog with its child objects until the DailyLog is successfully synced and associated with 
        /// a database generate Id in the database</param>
        Task PushDailyLogActivityPage(ProjectItemIdentifier dailyLogIdentifier);


        /// <summary>
        /// Navigates to the Create or Edit Activity Page
        /// </summary>
        /// <param name="dailyLogIdentifier">
        /// Is a client generated GUID that acts as a DailyLog primary key and which is used to associate
        /// a DailyLog with its child objects until the DailyLog is successfully synced and associated with 
        /// a database generate Id in the database
        /// </param>
        /// <param name="activityType">DailyLogActivityType value that specifies the type of activity log this represents.</param>
        Task PushDailyLogCreateEditActivityPage(ProjectItemIdentifier dailyLogIdentifier, DailyLogActivityType activityType);

        /// <summary>
        /// Naviagates to the Create edit Activity page with out setting the type.
        /// This is used when we edit the existing Activity where we retrieve the activity type
        /// based upon the type stored in the activity stored in the client gui
        /// </summary>
        /// <param name="dailyLogIdentifier">
        /// Is a client generated GUID that acts as a DailyLog primary key and which is used to associate
        /// a DailyLog with its child objects until the DailyLog is successfully synced and associated with 
        /// a database generate Id in the database
        /// </param>
        Task PushDailyLogCreateEditActivityPage(
            ProjectItemIdentifier dailyLogIdentifier, Guid? activityLogClientId = null);

        /// <summary>
        /// Navigates to the Create or Edit Equipment Page
        /// </summary>
        /// <param name="dailyLogIdentifier">
        /// Is a client generated GUID that acts as a DailyLog primary key and which is used to associate
        /// a DailyLog with its child objects until the DailyLog is successfully synced and associated with 
        /// a database generate Id in the database
        /// </param>
        /// <param name="equipmentLogClientId">/// Is a client generated GUID that acts as a Equipment primary key and which is used to associate
        /// a DailyLog with its child objects until the DailyLog is successfully synced and associated with 
        /// a database generate Id in the database</param>
        /// <param name="isFirstCreate">If this and removeCurrentpage is true, then it removes the page refrence of CreateEditEquipment page.
        /// (used when successfully remove to go back to EquipmentList Page)</param>
        Task PushCreateEditEquipmentLog(ProjectItemIdentifier dailyLogIdentifier, Guid? equipmentLogClientId = null, bool isFirstCreate = false);

        /// <summary>
        /// Navigates to the DailyLog Equipment List Page
        /// </summary>
        /// <param name="dailyLogIdentifier">Daily log clientId for the specified daily log page</param>
        /// <param name="removeCurrentPage">If true, then it removes the page refrence of DailyLog EquipmentList page.
        /// (used when successfully created a Daily Log to go back to DailyLog Page)</param>
        Task PushEquipmentListPage(ProjectItemIdentifier dailyLogIdentifier, bool removeCurrentPage = false, bool equipmentLogChanged = false);

        /// <summary>
        /// Naviates to the Copy Previous Selection List for logs.
        /// Takes a kvp for the selected Assignee so it can be passed via navigation.
        /// </summary>
        /// <param name="selectedAssigneeParameter">Parameter object containin the selected assignee data</param>
        Task PushCopyPreviousLogSelectionList(ProjectItemIdentifier dailyLogIdentifier, KeyValuePair<string, object> selectedAssigneeParameter);

        /// <summary>
        /// Pushes the note list page.
        /// </summary>
        Task PushDailyLogNoteListPage(ProjectItemIdentifier dailyLogIdentifier);

        /// <summary>
        /// Push the create/edit page with the note type and workflowstep ids
        /// </summary>
        /// <param name="dailyLogIdentifier">
        /// Is a client generated GUID that acts as a DailyLog primary key and which is used to associate
        /// a DailyLog with its child objects until the DailyLog is successfully synced and associated with 
        /// a database generate Id in the database
        /// </param>
        /// <param name="type">What type of note the creation is</param>
        Task PushDailyLogCreateEditNotePage(ProjectItemIdentifier dailyLogIdentifier, DailyLogNoteType type);

        /// <summary>
        /// Naviagates to the Create edit Note page with out setting the note type.
        /// This is used that we edit the existing note where we retrieve the note type 
        /// </summary>
        /// <param name="dailyLogIdentifier">
        /// Is a client generated GUID that acts as a DailyLog primary key and which is used to associate
        /// a DailyLog with its child objects until the DailyLog is successfully synced and associated with 
        /// a database generate Id in the database
        /// </param>
        Task PushDailyLogCreateEditNotePage(ProjectItemIdentifier dailyLogIdentifier, Guid? activityLogClientId = null);

        /// <summary>
        /// Navigates to the DailyLog Call List Page
        /// </summary>
        /// <param name="dailyLogIdentifier">Daily log clientId for the specified daily log page</param>
        /// <param name="removeCurrentPage">If true, then it removes the page refrence of DailyLog CallList page.</param>
        /// <param name="callLogChanged">Should refresh list page? (Mainly used to determine whether toalert the user if they lost data there)</param>
        Task PushCallListPage(ProjectItemIdentifier dailyLogIdentifier, bool removeCurrentPage = false, bool callLogChanged = false);

        /// <summary>
        /// Navigates to the Create or Edit CallLog page
        /// </summary>
        /// <param name="dailyLogIdentifier">Is a client generated GUID that acts as a DailyLog primary key and which is used to associate
        ///     a DailyLog with its child objects until the DailyLog is successfully synced and associated with a database generate Id in the database</param>
        /// <param name="callLogClientId">This optional parameter indicates that the page supports edit functionality. It is a client generated GUID that acts as a call log primary key.</param>
        /// <param name="isFirstCreate">If this and removeCurrentpage is true, then it removes the page refrence of CreateEditEquipment page.
        ///     (used when successfully remove to go back to EquipmentList Page)</param>
        Task PushCreateEditCallLog(ProjectItemIdentifier dailyLogIdentifier, Guid? callLogClientId = null, bool isFirstCreate = false);

        /// <summary>
        /// Pushes the weather list view page.
        /// </summary>
        Task PushDailyLogWeatherListPage(ProjectItemIdentifier dailyLogIdentifier);

        /// <summary>
        /// Pushes the create edit weather page for daily logs.
        /// </summary>
        Task PushDailyLogCreateEditWeatherObservationPage(ProjectItemIdentifier dailyLogIdentifier, Guid? weatherClientId = null);


        /// <summary>
        /// Navigates to the DailyLog Page
        /// </summary>
        Task ResetToDailyLogPage(ProjectIdentifier projectIdentifier, bool resetToRoot = true);

        /// <summary>
        /// Opens the page registered under DailyLogViews.BotPage for the given daily log.
        /// </summary>
        Task PushBotPage(ProjectItemIdentifier dailyLogIdentifier);

        /// <summary>
        /// Starts the create flow at project level, because no daily log identifier exists yet.
        /// </summary>
        Task PushCreateDailyLogPage(ProjectIdentifier projectIdentifier);

        /// <summary>
        /// Navigates to the DailyLog carousel page, which shows a daily log page and the next and previous if available
        /// </summary>
        Task PushDailyLogCarouselPage(ProjectItemIdentifier projectItemIdentifier);
    }
}
