/*
 * Drives page navigation for the daily log screens on top of Prism. Each Push method builds
 * navigation parameters from a project or daily log identifier plus optional flags or client ids,
 * records a NavigationStackItem on the inherited _navigationStack, and then awaits
 * PrismNavigationService.NavigateAsync for the same view. The _navigationStack mirror is kept the
 * same depth as the real page stack. So whenever a method navigates with a "../" relative path,
 * which makes Prism remove the current page, it first pops the mirror's top entry.
 * ResetToDailyLogPage instead navigates from a root prefix, and returns early when there is no
 * stack or the daily log page is already showing.
 */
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
    public class DailyLogNavigationService : TeamNavigationService, Interfaces.IDailyLogNavigationService
    {
        /// <summary>
        /// Adds no state of its own; both dependencies go straight to the TeamNavigationService
        /// base.
        /// </summary>
        public DailyLogNavigationService(IEventAggregator eventAggregator, IRuntimePlatformService runtimePlatformService) : base(eventAggregator, runtimePlatformService)
        {

        }
        /// <summary>
        /// The daily log page is reached with project-level parameters from
        /// AddProjectIdentifierParameters, not a daily log item identifier. resetToRoot only
        /// decides which prefix GetRootNav returns.
        /// </summary>
        public async Task ResetToDailyLogPage(ProjectIdentifier projectIdentifier, bool resetToRoot = true)
        {
            // Without a stack mirror there is nowhere to record the page, so no navigation happens
            // at all.
            if (_navigationStack == null) return;

            // bail if we're already on the desired page
            if (IsNavigationStackAtDesiredPage(projectIdentifier, DailyLogViews.DailyLog)) return;

            INavigationParameters navParams = (new NavigationParameters()).AddProjectIdentifierParameters(projectIdentifier);

            // The URI is the GetRootNav prefix followed by the view name. The entry is pushed
            // before NavigateAsync is awaited, so the mirror already shows DailyLog while Prism is
            // still navigating.
            var viewUri = GetRootNav(resetToRoot);
            viewUri += DailyLogViews.DailyLog;
            _navigationStack.Push(new NavigationStackItem(DailyLogViews.DailyLog, navParams));

            await PrismNavigationService.NavigateAsync(viewUri, navParams);
        }

        #region Daily Log Flow
        /// <summary>
        /// Shows the work list for one daily log. workLogChanged adds a "WorkLogsChanged" flag for
        /// the page. removeCurrentPage replaces the current page instead of stacking on top of it.
        /// </summary>
        public async Task PushDailyLogWorkList(ProjectItemIdentifier dailyLogIdentifier, bool removeCurrentPage = false, bool workLogChanged = false)
        {
            var navParameters = new NavigationParameters().AddProjectItemIdentifierParameters(dailyLogIdentifier);

            if(workLogChanged)
            {
                navParameters.Add("WorkLogsChanged", true);
            }

            var path = DailyLogViews.WorkList;
            // Example: the mirror [DailyLog, CreateEditWorkLog] becomes [DailyLog] after Pop, then
            // [DailyLog, WorkList] after Push. Prism meanwhile navigates to "../WorkList", which
            // drops the current page and shows the list in its place, so both stacks end at the
            // same depth.
            if (removeCurrentPage)
            {
                _navigationStack.Pop();
                path = "../" + path;
            }

            _navigationStack.Push(new NavigationStackItem(DailyLogViews.WorkList, navParameters));
            await PrismNavigationService.NavigateAsync(path, navParameters);

        }

        /// <summary>
        /// Follows the same pattern as PushDailyLogWorkList, for the equipment list. The change
        /// flag is sent under DailyLogIntentParameters.EQUIPMENTLOG_CHANGED_PARAM instead of a
        /// literal key.
        /// </summary>
        public async Task PushEquipmentListPage(ProjectItemIdentifier dailyLogIdentifier, bool removeCurrentPage = false, bool equipmentLogChanged = false)
        {
            var navParameters = new NavigationParameters().AddProjectItemIdentifierParameters(dailyLogIdentifier);
            var path = DailyLogViews.EquipmentList;
            if (equipmentLogChanged)
            {
                navParameters.Add(DailyLogIntentParameters.EQUIPMENTLOG_CHANGED_PARAM, true);
            }

            if (removeCurrentPage)
            {
                _navigationStack.Pop();
                path = "../" + path;
            }

            _navigationStack.Push(new NavigationStackItem(DailyLogViews.EquipmentList, navParameters));
            await PrismNavigationService.NavigateAsync(path, navParameters);
        }

        /// <summary>
        /// Opens the work log editor and always stacks it on the current page. A null
        /// workLogClientId leaves the client id key out of the parameters entirely. isFirstCreate
        /// adds an "IsFirstCreate" flag.
        /// </summary>
        public async Task PushCreateEditWorkLog(ProjectItemIdentifier dailyLogIdentifier, Guid? workLogClientId = null, bool isFirstCreate = false)
        {
            var navParameters = new NavigationParameters().AddProjectItemIdentifierParameters(dailyLogIdentifier);
            if (workLogClientId != null)
            {
                navParameters.Add(DailyLogIntentParameters.WORKLOG_CLIENTID_PARAM, workLogClientId.Value);
            }

            if(isFirstCreate)
            {
                navParameters.Add("IsFirstCreate", true);
            }

            _navigationStack.Push(new NavigationStackItem(DailyLogViews.CreateEditWorkLog, navParameters));
            await PrismNavigationService.NavigateAsync(DailyLogViews.CreateEditWorkLog, navParameters);
        }

        /// <summary>
        /// skipReviewPage replaces the current page through the same Pop plus "../" route as the
        /// list methods. ShowNextPrevious adds NavParams.CanViewNextPrevious.
        /// </summary>
        public async Task PushDailyLogDetailPage(ProjectItemIdentifier dailyLogIdentifier, bool skipReviewPage = false, bool ShowNextPrevious = false)
        {
            var navigationParameters = new NavigationParameters().AddProjectItemIdentifierParameters(dailyLogIdentifier);

            string path = DailyLogViews.DetailPage;

            if (skipReviewPage)
            {
                _navigationStack.Pop();
                path = "../" + path;
            }

            if (ShowNextPrevious)
            {
                navigationParameters.Add(NavParams.CanViewNextPrevious, true);

            }

            _navigationStack.Push(new NavigationStackItem(DailyLogViews.DetailPage, navigationParameters));
            // In Prism's NavigateAsync(name, parameters, useModalNavigation, animated) overload,
            // false turns off modal navigation. The last argument turns the animation off exactly
            // when the current page is being replaced.
            await PrismNavigationService.NavigateAsync(path, navigationParameters, false, !skipReviewPage);

        }

        /// <summary>
        /// The mirror entry holds only the view name; the daily log identifier goes to Prism
        /// navigation alone.
        /// </summary>
        public async Task PushDailyLogActivityPage(ProjectItemIdentifier dailyLogIdentifier)
        {
            var navigationParameters = new NavigationParameters().AddProjectItemIdentifierParameters(dailyLogIdentifier);
            _navigationStack.Push(new NavigationStackItem(DailyLogViews.ActivityListPage));
            await PrismNavigationService.NavigateAsync(DailyLogViews.ActivityListPage, navigationParameters);
        }

        /// <summary>
        /// Create variant: the activity type is sent under ACTIVITY_TYPE together with the daily
        /// log identifier parameters.
        /// </summary>
        public async Task PushDailyLogCreateEditActivityPage(ProjectItemIdentifier dailyLogIdentifier, DailyLogActivityType activityType)
        {
            var navigationParameters = new NavigationParameters() { { DailyLogIntentParameters.ACTIVITY_TYPE, activityType } }.AddProjectItemIdentifierParameters(dailyLogIdentifier);
            _navigationStack.Push(new NavigationStackItem(DailyLogViews.CreateEditActivity, navigationParameters));
            await PrismNavigationService.NavigateAsync(DailyLogViews.CreateEditActivity, navigationParameters);


        }
        /// <summary>
        /// Edit variant: ACTIVITYLOG_CLIENTID_PARAM is added even when activityLogClientId is null,
        /// whereas the work, equipment and call log editors omit their id key for null. A call
        /// passing only the identifier binds here, because the activity-type overload has no
        /// default for its second argument.
        /// </summary>
        public async Task PushDailyLogCreateEditActivityPage(ProjectItemIdentifier dailyLogIdentifier, Guid? activityLogClientId = null)
        {
            var navigationParameters = new NavigationParameters() { { DailyLogIntentParameters.ACTIVITYLOG_CLIENTID_PARAM, activityLogClientId } }.AddProjectItemIdentifierParameters(dailyLogIdentifier);
            _navigationStack.Push(new NavigationStackItem(DailyLogViews.CreateEditActivity, navigationParameters));
            await PrismNavigationService.NavigateAsync(DailyLogViews.CreateEditActivity, navigationParameters);

        }

        /// <summary>
        /// Mirrors PushDailyLogDetailPage for the review page, with skipEditPage replacing the
        /// current page. The null modal argument leaves Prism's default navigation mode, and
        /// animation is off only when replacing.
        /// </summary>
        public async Task PushDailyLogReviewPage(ProjectItemIdentifier dailyLogIdentifier, bool skipEditPage = false, bool ShowNextPrevious = false)
        {
            var navigationParameters = new NavigationParameters().AddProjectItemIdentifierParameters(dailyLogIdentifier);
            string path = DailyLogViews.ReviewPage;

            if (skipEditPage)
            {
                _navigationStack.Pop();
                path = "../" + path;
            }

            if (ShowNextPrevious)
            {
                navigationParameters.Add(NavParams.CanViewNextPrevious, true);
            }

            _navigationStack.Push(new NavigationStackItem(DailyLogViews.ReviewPage, navigationParameters));
            await PrismNavigationService.NavigateAsync(path, navigationParameters, null, !skipEditPage);
        }

        /// <summary>
        /// Opens the equipment log editor with the same parameter rules as PushCreateEditWorkLog,
        /// keyed by EQUIPMENTLOG_CLIENTID_PARAM.
        /// </summary>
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

            _navigationStack.Push(new NavigationStackItem(DailyLogViews.CreateEditEquipmentLog, navParameters));
            await PrismNavigationService.NavigateAsync(DailyLogViews.CreateEditEquipmentLog, navParameters);
        }

        /// <summary>
        /// The caller supplies one extra parameter as a key/value pair. It is added as-is next to
        /// the identifier parameters, so the caller chooses both the key and the value the
        /// selection list receives.
        /// </summary>
        public async Task PushCopyPreviousLogSelectionList(ProjectItemIdentifier dailyLogIdentifier, System.Collections.Generic.KeyValuePair<string, object> selectedAssigneeParameter)
        {
            INavigationParameters navParams = (new NavigationParameters()).AddProjectItemIdentifierParameters(dailyLogIdentifier);
            navParams.Add(selectedAssigneeParameter.Key, selectedAssigneeParameter.Value);
            _navigationStack.Push(new NavigationStackItem(DailyLogViews.CopyPreviousSelectionList, navParams));
            await PrismNavigationService.NavigateAsync(DailyLogViews.CopyPreviousSelectionList, navParams);
        }

        /// <summary>
        /// As with the activity list, the mirror entry holds only the view name.
        /// </summary>
        public async Task PushDailyLogNoteListPage(ProjectItemIdentifier dailyLogIdentifier)
        {
            var navigationParameters = new NavigationParameters().AddProjectItemIdentifierParameters(dailyLogIdentifier);
            _navigationStack.Push(new NavigationStackItem(DailyLogViews.NotesListPage));
            await PrismNavigationService.NavigateAsync(DailyLogViews.NotesListPage, navigationParameters);
        }

        /// <summary>
        /// Create variant for notes: the note type is sent under NOTE_TYPE.
        /// </summary>
        public async Task PushDailyLogCreateEditNotePage(ProjectItemIdentifier dailyLogIdentifier, DailyLogNoteType noteType)
        {
            var navigationParameters = new NavigationParameters() { { DailyLogIntentParameters.NOTE_TYPE, noteType } }.AddProjectItemIdentifierParameters(dailyLogIdentifier);
            _navigationStack.Push(new NavigationStackItem(DailyLogViews.CreateEditNote, navigationParameters));
            await PrismNavigationService.NavigateAsync(DailyLogViews.CreateEditNote, navigationParameters);

        }
        /// <summary>
        /// Edit variant for notes: NOTE_CLIENTID is added even when noteClientId is null. A call
        /// with only the identifier binds to this overload.
        /// </summary>
        public async Task PushDailyLogCreateEditNotePage(ProjectItemIdentifier dailyLogIdentifier, Guid? noteClientId = null)
        {
            var navigationParameters = new NavigationParameters() { { DailyLogIntentParameters.NOTE_CLIENTID, noteClientId } }.AddProjectItemIdentifierParameters(dailyLogIdentifier);
            _navigationStack.Push(new NavigationStackItem(DailyLogViews.CreateEditNote, navigationParameters));
            await PrismNavigationService.NavigateAsync(DailyLogViews.CreateEditNote, navigationParameters);
        }

        /// <summary>
        /// Call list counterpart of PushEquipmentListPage. callLogChanged is sent under
        /// CALLLOGS_CHANGED_PARAM.
        /// </summary>
        public async Task PushCallListPage(ProjectItemIdentifier dailyLogIdentifier, bool removeCurrentPage = false, bool callLogChanged = false)
        {
            var navParameters = new NavigationParameters().AddProjectItemIdentifierParameters(dailyLogIdentifier);
            var path = DailyLogViews.CallList;
            if (callLogChanged)
            {
                navParameters.Add(DailyLogIntentParameters.CALLLOGS_CHANGED_PARAM, true);
            }

            if (removeCurrentPage)
            {
                _navigationStack.Pop();
                path = "../" + path;
            }

            _navigationStack.Push(new NavigationStackItem(DailyLogViews.CallList, navParameters));
            await PrismNavigationService.NavigateAsync(path, navParameters);
        }

        /// <summary>
        /// Opens the call log editor, with the same id and first-create handling as the work and
        /// equipment log editors.
        /// </summary>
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

            _navigationStack.Push(new NavigationStackItem(DailyLogViews.CreateEditCallLog, navParameters));
            await PrismNavigationService.NavigateAsync(DailyLogViews.CreateEditCallLog, navParameters);
        }

        /// <summary>
        /// Like the activity and notes lists, the mirror entry carries no parameters.
        /// </summary>
        public async Task PushDailyLogWeatherListPage(ProjectItemIdentifier dailyLogIdentifier)
        {
            var navParams = new NavigationParameters().AddProjectItemIdentifierParameters(dailyLogIdentifier);

            _navigationStack.Push(new NavigationStackItem(DailyLogViews.WeatherList));
            await PrismNavigationService.NavigateAsync(DailyLogViews.WeatherList, navParams);
        }

        /// <summary>
        /// The weather client id is added only when HasValue is true, so the stored value is never
        /// null.
        /// </summary>
        public async Task PushDailyLogCreateEditWeatherObservationPage(ProjectItemIdentifier dailyLogIdentifier, Guid? weatherClientId = null)
        {
            var navParams = new NavigationParameters().AddProjectItemIdentifierParameters(dailyLogIdentifier);
            if (weatherClientId.HasValue)
            {
                navParams.Add(DailyLogIntentParameters.WEATHER_CLIENTID_PARAM, weatherClientId);
            }
            _navigationStack.Push(new NavigationStackItem(DailyLogViews.CreateEditWeatherObservation, navParams));

            await PrismNavigationService.NavigateAsync(DailyLogViews.CreateEditWeatherObservation, navParams);
        }

        /// <summary>
        /// Each of the bot, create and carousel pages pushes and navigates with one shared
        /// parameter object and view name.
        /// </summary>
        public async Task PushBotPage(ProjectItemIdentifier dailyLogIdentifier)
        {
            var navParams = new NavigationParameters().AddProjectItemIdentifierParameters(dailyLogIdentifier);
            var pageName = DailyLogViews.BotPage;
            _navigationStack.Push(new NavigationStackItem(pageName, navParams));

            await PrismNavigationService.NavigateAsync(pageName, navParams);
        }

        /// <summary>
        /// Takes a ProjectIdentifier rather than a ProjectItemIdentifier, so only project-level
        /// parameters are sent.
        /// </summary>
        public async Task PushCreateDailyLogPage(ProjectIdentifier projectIdentifier)
        {
            var navParams = new NavigationParameters().AddProjectIdentifierParameters(projectIdentifier);
            var pageName = DailyLogViews.CreateDailyLogPage;
            _navigationStack.Push(new NavigationStackItem(pageName, navParams));

            await PrismNavigationService.NavigateAsync(pageName, navParams);
        }

        public async Task PushDailyLogCarouselPage(ProjectItemIdentifier projectItemIdentifier)
        {
            // ItemEntityType is sent as its own parameter, in addition to the standard parameters
            // built from the same identifier.
            var navParams = new NavigationParameters { { "ItemEntityType", projectItemIdentifier.ItemEntityType } }.AddProjectItemIdentifierParameters(projectItemIdentifier);
            var view = DailyLogViews.DailyLogCarouselPage;
            _navigationStack.Push(new NavigationStackItem(view, navParams));
            await PrismNavigationService.NavigateAsync(view, navParams);

        }
        #endregion
    }
}
