using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Models.Enums;
using Prism.Common;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Threading.Tasks;


namespace Field.Mobile.DailyLogModule.Services
{
    /// <summary>
    /// Keeps its own _navigationStack of pages and parameters alongside Prism's, so every push or
    /// pop here has to be mirrored in both or they drift apart.
    /// </summary>
    public class DailyLogNavigationService : TeamNavigationService, Interfaces.IDailyLogNavigationService
    {
        public DailyLogNavigationService(IEventAggregator eventAggregator, IRuntimePlatformService runtimePlatformService) : base(eventAggregator, runtimePlatformService)
        {

        }
        /// <summary>
        /// Nothing happens when the stack is missing or already on the daily log page; otherwise it
        /// navigates from the root given by GetRootNav(resetToRoot).
        /// </summary>
        public async Task ResetToDailyLogPage(ProjectIdentifier projectIdentifier, bool resetToRoot = true)
        {
            // Every later step reads or pushes the stack, so with no stack there is nothing to
            // navigate.
            if (_navigationStack == null) return;

            // bail if we're already on the desired page
            if (IsNavigationStackAtDesiredPage(projectIdentifier, ProjectDetailsSegues.DAILY_LOG)) return;

            INavigationParameters navParams = (new NavigationParameters()).AddProjectIdentifierParameters(projectIdentifier);

            var viewUri = GetRootNav(resetToRoot);
            viewUri += ProjectDetailsSegues.DAILY_LOG;
            // The item goes on the stack before NavigateAsync runs, so it stays there even if
            // navigation later fails.
            _navigationStack.Push(new NavigationStackItem(ProjectDetailsSegues.DAILY_LOG, navParams));

            await PrismNavigationService.NavigateAsync(viewUri, navParams);
        }

        #region Daily Log Flow
        /// <summary>
        /// With removeCurrentPage the current page is replaced rather than stacked, e.g. a stack
        /// [log, edit] becomes [log, worklist].
        /// </summary>
        public async Task PushDailyLogWorkList(ProjectItemIdentifier dailyLogIdentifier, bool removeCurrentPage = false, bool workLogChanged = false)
        {
            var navParameters = new NavigationParameters().AddProjectItemIdentifierParameters(dailyLogIdentifier);

            if(workLogChanged)
            {
                // This key is a plain literal, unlike the equipment and call variants, which use
                // DailyLogIntentParameters constants.
                navParameters.Add("WorkLogsChanged", true);
            }

            var path = DailyLogSegues.WORKLIST;
            if (removeCurrentPage)
            {
                // The pop must match the "../" prefix below: one tracked item removed for the one
                // page Prism removes.
                _navigationStack.Pop();
                // In Prism, "../" removes the current page before pushing the new one.
                path = "../" + path;
            }

            _navigationStack.Push(new NavigationStackItem(DailyLogSegues.WORKLIST, navParameters));
            await PrismNavigationService.NavigateAsync(path, navParameters);

        }

        public async Task PushEquipmentListPage(ProjectItemIdentifier dailyLogIdentifier, bool removeCurrentPage = false, bool equipmentLogChanged = false)
        {
            var navParameters = new NavigationParameters().AddProjectItemIdentifierParameters(dailyLogIdentifier);
            var path = DailyLogSegues.EQUIPMENTLIST;
            if (equipmentLogChanged)
            {
                navParameters.Add(DailyLogIntentParameters.EQUIPMENTLOG_CHANGED_PARAM, true);
            }

            if (removeCurrentPage)
            {
                _navigationStack.Pop();
                path = "../" + path;
            }

            _navigationStack.Push(new NavigationStackItem(DailyLogSegues.EQUIPMENTLIST, navParameters));
            await PrismNavigationService.NavigateAsync(path, navParameters);
        }

        public async Task PushCreateEditWorkLog(ProjectItemIdentifier dailyLogIdentifier, Guid? workLogClientId = null, bool isFirstCreate = false)
        {
            var navParameters = new NavigationParameters().AddProjectItemIdentifierParameters(dailyLogIdentifier);
            // A null id means a new work log is being created, so the key is left out and the page
            // must treat it as absent.
            if (workLogClientId != null)
            {
                navParameters.Add(DailyLogIntentParameters.WORKLOG_CLIENTID_PARAM, workLogClientId.Value);
            }

            if(isFirstCreate)
            {
                navParameters.Add("IsFirstCreate", true);
            }

            _navigationStack.Push(new NavigationStackItem(DailyLogSegues.CREATEEDITWORKLOG, navParameters));
            await PrismNavigationService.NavigateAsync(DailyLogSegues.CREATEEDITWORKLOG, navParameters);
        }

        /// <summary>
        /// skipReviewPage replaces the current page, and only then does the transition run without
        /// animation.
        /// </summary>
        public async Task PushDailyLogDetailPage(ProjectItemIdentifier dailyLogIdentifier, bool skipReviewPage = false, bool ShowNextPrevious = false)
        {
            var navigationParameters = new NavigationParameters().AddProjectItemIdentifierParameters(dailyLogIdentifier);

            string path = DailyLogSegues.DETAILPAGE;

            if (skipReviewPage)
            {
                _navigationStack.Pop();
                path = "../" + path;
            }

            if (ShowNextPrevious)
            {
                navigationParameters.Add(INTENT_PARAM.CAN_VIEW_NEXT_PREVIOUS, true);

            }

            _navigationStack.Push(new NavigationStackItem(DailyLogSegues.DETAILPAGE, navigationParameters));
            // The last argument is the animation flag, so the animation is turned off when a page
            // is being replaced.
            await PrismNavigationService.NavigateAsync(path, navigationParameters, false, !skipReviewPage);

        }

        public async Task PushDailyLogActivityPage(ProjectItemIdentifier dailyLogIdentifier)
        {
            var navigationParameters = new NavigationParameters().AddProjectItemIdentifierParameters(dailyLogIdentifier);
            // This item has no parameters, unlike most others here, so whatever reads the stack
            // later gets none back for this page.
            _navigationStack.Push(new NavigationStackItem(DailyLogSegues.ACTIVITYLIST));
            await PrismNavigationService.NavigateAsync(DailyLogSegues.ACTIVITYLIST, navigationParameters);
        }

        public async Task PushDailyLogCreateEditActivityPage(ProjectItemIdentifier dailyLogIdentifier, DailyLogActivityType activityType)
        {
            var navigationParameters = new NavigationParameters() { { DailyLogIntentParameters.ACTIVITY_TYPE, activityType } }.AddProjectItemIdentifierParameters(dailyLogIdentifier);
            _navigationStack.Push(new NavigationStackItem(DailyLogSegues.CREATEEDITACTIVITY, navigationParameters));
            await PrismNavigationService.NavigateAsync(DailyLogSegues.CREATEEDITACTIVITY, navigationParameters);


        }
        /// <summary>
        /// Unlike the activity-type overload, the key is always added, even when the id is null, so
        /// the page gets a null value instead of no key.
        /// </summary>
        public async Task PushDailyLogCreateEditActivityPage(ProjectItemIdentifier dailyLogIdentifier, Guid? activityLogClientId = null)
        {
            var navigationParameters = new NavigationParameters() { { DailyLogIntentParameters.ACTIVITYLOG_CLIENTID_PARAM, activityLogClientId } }.AddProjectItemIdentifierParameters(dailyLogIdentifier);
            _navigationStack.Push(new NavigationStackItem(DailyLogSegues.CREATEEDITACTIVITY, navigationParameters));
            await PrismNavigationService.NavigateAsync(DailyLogSegues.CREATEEDITACTIVITY, navigationParameters);

        }

        /// <summary>
        /// Same as the detail page: skipEditPage replaces the current page and turns the animation
        /// off.
        /// </summary>
        public async Task PushDailyLogReviewPage(ProjectItemIdentifier dailyLogIdentifier, bool skipEditPage = false, bool ShowNextPrevious = false)
        {
            var navigationParameters = new NavigationParameters().AddProjectItemIdentifierParameters(dailyLogIdentifier);
            string path = DailyLogSegues.REVIEWPAGE;

            if (skipEditPage)
            {
                _navigationStack.Pop();
                path = "../" + path;
            }

            if (ShowNextPrevious)
            {
                navigationParameters.Add(INTENT_PARAM.CAN_VIEW_NEXT_PREVIOUS, true);
            }

            _navigationStack.Push(new NavigationStackItem(DailyLogSegues.REVIEWPAGE, navigationParameters));
            // The third argument is null here but false on the detail page; the animation flag is
            // the fourth argument in both.
            await PrismNavigationService.NavigateAsync(path, navigationParameters, null, !skipEditPage);
        }

        public async Task PushCreateEditEquipmentLog(ProjectItemIdentifier dailyLogIdentifier, Guid? equipmentLogClientId = null, bool isFirstCreate = false)
        {
            var navParameters = new NavigationParameters().AddProjectItemIdentifierParameters(dailyLogIdentifier);
            if (equipmentLogClientId.HasValue)
            {
                navParameters.Add(DailyLogIntentParameters.EQUIPMENTLOG_CLIENTID_PARAM, equipmentLogClientId.Value);
            }

            if(isFirstCreate)
            {
                navParameters.Add("IsFirstCreate", true);
            }

            _navigationStack.Push(new NavigationStackItem(DailyLogSegues.CREATEEDITEQUIPMENTLOG, navParameters));
            await PrismNavigationService.NavigateAsync(DailyLogSegues.CREATEEDITEQUIPMENTLOG, navParameters);
        }

        /// <summary>
        /// The assignee key and value are passed on unchanged, so the caller picks the parameter
        /// name the selection page reads.
        /// </summary>
        public async Task PushCopyPreviousLogSelectionList(ProjectItemIdentifier dailyLogIdentifier, System.Collections.Generic.KeyValuePair<string, object> selectedAssigneeParameter)
        {
            INavigationParameters navParams = (new NavigationParameters()).AddProjectItemIdentifierParameters(dailyLogIdentifier);
            navParams.Add(selectedAssigneeParameter.Key, selectedAssigneeParameter.Value);
            _navigationStack.Push(new NavigationStackItem(DailyLogSegues.COPYPREVIOUSSELECTIONLIST, navParams));
            await PrismNavigationService.NavigateAsync(DailyLogSegues.COPYPREVIOUSSELECTIONLIST, navParams);
        }

        public async Task PushDailyLogNoteListPage(ProjectItemIdentifier dailyLogIdentifier)
        {
            var navigationParameters = new NavigationParameters().AddProjectItemIdentifierParameters(dailyLogIdentifier);
            _navigationStack.Push(new NavigationStackItem(DailyLogSegues.NOTESLIST));
            await PrismNavigationService.NavigateAsync(DailyLogSegues.NOTESLIST, navigationParameters);
        }

        public async Task PushDailyLogCreateEditNotePage(ProjectItemIdentifier dailyLogIdentifier, DailyLogNoteType noteType)
        {
            var navigationParameters = new NavigationParameters() { { DailyLogIntentParameters.NOTE_TYPE, noteType } }.AddProjectItemIdentifierParameters(dailyLogIdentifier);
            _navigationStack.Push(new NavigationStackItem(DailyLogSegues.CREATEEDITNOTE, navigationParameters));
            await PrismNavigationService.NavigateAsync(DailyLogSegues.CREATEEDITNOTE, navigationParameters);

        }
        /// <summary>
        /// NOTE_CLIENTID is always set, and is null when a new note is being created.
        /// </summary>
        public async Task PushDailyLogCreateEditNotePage(ProjectItemIdentifier dailyLogIdentifier, Guid? noteClientId = null)
        {
            var navigationParameters = new NavigationParameters() { { DailyLogIntentParameters.NOTE_CLIENTID, noteClientId } }.AddProjectItemIdentifierParameters(dailyLogIdentifier);
            _navigationStack.Push(new NavigationStackItem(DailyLogSegues.CREATEEDITNOTE, navigationParameters));
            await PrismNavigationService.NavigateAsync(DailyLogSegues.CREATEEDITNOTE, navigationParameters);
        }

        public async Task PushCallListPage(ProjectItemIdentifier dailyLogIdentifier, bool removeCurrentPage = false, bool callLogChanged = false)
        {
            var navParameters = new NavigationParameters().AddProjectItemIdentifierParameters(dailyLogIdentifier);
            var path = DailyLogSegues.CALLLIST;
            if (callLogChanged)
            {
                navParameters.Add(DailyLogIntentParameters.CALLLOGS_CHANGED_PARAM, true);
            }

            if (removeCurrentPage)
            {
                _navigationStack.Pop();
                path = "../" + path;
            }

            _navigationStack.Push(new NavigationStackItem(DailyLogSegues.CALLLIST, navParameters));
            await PrismNavigationService.NavigateAsync(path, navParameters);
        }

        public async Task PushCreateEditCallLog(ProjectItemIdentifier dailyLogIdentifier, Guid? callLogClientId = null, bool isFirstCreate = false)
        {
            var navParameters = new NavigationParameters().AddProjectItemIdentifierParameters(dailyLogIdentifier);
            if (callLogClientId.HasValue)
            {
                navParameters.Add(DailyLogIntentParameters.CALLLOG_CLIENTID_PARAM, callLogClientId.Value);
            }

            if(isFirstCreate)
            {
                navParameters.Add("IsFirstCreate", true);
            }

            _navigationStack.Push(new NavigationStackItem(DailyLogSegues.CREATEEDITCALLLOG, navParameters));
            await PrismNavigationService.NavigateAsync(DailyLogSegues.CREATEEDITCALLLOG, navParameters);
        }

        public async Task PushDailyLogWeatherListPage(ProjectItemIdentifier dailyLogIdentifier)
        {
            var navParams = new NavigationParameters().AddProjectItemIdentifierParameters(dailyLogIdentifier);

            _navigationStack.Push(new NavigationStackItem(DailyLogSegues.WEATHERLIST));
            await PrismNavigationService.NavigateAsync(DailyLogSegues.WEATHERLIST, navParams);
        }

        public async Task PushDailyLogCreateEditWeatherObservationPage(ProjectItemIdentifier dailyLogIdentifier, Guid? weatherClientId = null)
        {
            var navParams = new NavigationParameters().AddProjectItemIdentifierParameters(dailyLogIdentifier);
            if (weatherClientId.HasValue)
            {
                // The nullable value itself is stored, not .Value, unlike the work, equipment and
                // call variants.
                navParams.Add(DailyLogIntentParameters.WEATHER_CLIENTID_PARAM, weatherClientId);
            }
            _navigationStack.Push(new NavigationStackItem(DailyLogSegues.CREATEEDITWEATHEROBSERVATION, navParams));

            await PrismNavigationService.NavigateAsync(DailyLogSegues.CREATEEDITWEATHEROBSERVATION, navParams);
        }

        public async Task PushBotPage(ProjectItemIdentifier dailyLogIdentifier)
        {
            var navParams = new NavigationParameters().AddProjectItemIdentifierParameters(dailyLogIdentifier);
            var pageName = DailyLogSegues.BOTPAGE;
            _navigationStack.Push(new NavigationStackItem(pageName, navParams));

            await PrismNavigationService.NavigateAsync(pageName, navParams);
        }

        public async Task PushCreateDailyLogPage(ProjectIdentifier projectIdentifier)
        {
            var navParams = new NavigationParameters().AddProjectIdentifierParameters(projectIdentifier);
            var pageName = DailyLogSegues.CREATEDAILYLOGPAGE;
            _navigationStack.Push(new NavigationStackItem(pageName, navParams));

            await PrismNavigationService.NavigateAsync(pageName, navParams);
        }

        public async Task PushDailyLogCarouselPage(ProjectItemIdentifier projectItemIdentifier)
        {
            // ItemEntityType is added on top of the identifier parameters, so the carousel page
            // can read it directly.
            var navParams = new NavigationParameters { { "ItemEntityType", projectItemIdentifier.ItemEntityType } }.AddProjectItemIdentifierParameters(projectItemIdentifier);
            var view = DailyLogSegues.DAILYLOG_CAROUSELPAGE;
            _navigationStack.Push(new NavigationStackItem(view, navParams));
            await PrismNavigationService.NavigateAsync(view, navParams);

        }
        #endregion
    }
}
