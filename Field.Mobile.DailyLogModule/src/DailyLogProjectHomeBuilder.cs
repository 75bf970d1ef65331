/*
 * Connects the daily log feature to the project home screen through IHostedModuleItem. It decides
 * which work items appear, whether the module can be reached for a project, and which view, view
 * model or page opens for an item. The choice between the editable detail screen and the review
 * screen depends on the daily log's state, fetched from the daily log service. A missing log or
 * one in the Opened or Created state leads to the detail screen, and any other state leads to
 * review. Navigation calls first pass the caller's Prism navigation service to the shared daily
 * log navigation service, then hand the page push or reset to it.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Field.Mobile.DailyLogModule.ViewModels;
using Field.Mobile.DailyLogModule.Views.Controls;
using Field.Models;
using Prism.Ioc;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.DailyLogModule
{
    public class DailyLogProjectHomeBuilder : IHostedModuleItem
    {
        private readonly IDailyLogNavigationService _dailyLogNavigationService;
        private readonly ICustomResourceStringService _customResourceStringService;
        private readonly IDailyLogService _dailyLogService;

        /// <summary>
        /// Forwards to GetDailyLogDataTemplate, so the template rule lives in one place.
        /// </summary>
        public DataTemplate DetailDataTemplate(object vm) => GetDailyLogDataTemplate(vm);

        public ModuleName ModuleName => ModuleName.DailyLog;

        public IEnumerable<WorkItemEntityType> WorkItemTypes => new List<WorkItemEntityType> { WorkItemEntityType.DailyLog };

        public DailyLogProjectHomeBuilder(IDailyLogNavigationService teamNavigationService, IDailyLogService dailyLogService, ICustomResourceStringService customResourceStringService)
        {
            _dailyLogNavigationService = teamNavigationService;
            _customResourceStringService = customResourceStringService;
            _dailyLogService = dailyLogService;
        }

        public DataTemplate GetDailyLogDataTemplate(object dailyLogVM)
        {
            // Only a ReviewPageViewModel gets the review layout; any other object, null included,
            // falls through to the detail template.
            if (dailyLogVM is ReviewPageViewModel) return new DataTemplate(() => new ReviewView());

            return new DataTemplate(() => new Views.Controls.DetailView());
        }

        public Task<bool> HasAccess(Project projectRequested)
        {
            // The enum value is cast to an index into the project's authorization flags; a null
            // project yields false without touching the array.
            return Task.FromResult(projectRequested != null && projectRequested.ActionAuthorizationArray[(int)Field.Models.Enums.ProjectAuthorizationType.CanAccessDailyLogs]);
        }

        public Task<List<WorkItem>> FilterWorkItems(List<WorkItem> allWorkItems, CancellationToken ct)
        {
            // Keeps daily log items whose due date falls on or before today's local date,
            // comparing dates only: with today 5 May, an item due 5 May 23:00 is kept, one due 6
            // May is dropped, and one with no due date is dropped.
            var selectedWorkItems = allWorkItems?.Where(wi => wi.EntityTypeId == (int)WorkItemEntityType.DailyLog && wi.DueDate.HasValue && wi.DueDate.Value.Date <= DateTime.Now.Date)?.ToList();
            // A null input list yields an empty list rather than null.
            return Task.FromResult(selectedWorkItems ?? new List<WorkItem>());
        }

        public async Task<ContentView> GetWorkItemDetailView(ProjectItemIdentifier itemIdentifier)
        {
            DailyLog dailyLog = await _dailyLogService.GetDailyLogAsync(itemIdentifier.ItemId);
            // A missing log gets the detail view, matching GetWorkItemDetailViewModel and
            // NavigateToWorkItemDetail, which also treat null, Opened and Created as detail cases.
            if (dailyLog != null && dailyLog.State != DailyLogState.Opened && dailyLog.State != DailyLogState.Created)
                return new ReviewView();

            return new DetailView();
        }

        public async Task<ITeamNavigationViewModel> GetWorkItemDetailViewModel(ProjectItemIdentifier itemIdentifier, ICommand changeDetailCommand, IUnityContainer container, INavigationService navigationService)
        {
            DailyLog dailyLog = await _dailyLogService.GetDailyLogAsync(itemIdentifier.ItemId);
            if (dailyLog == null || dailyLog.State == DailyLogState.Opened || dailyLog.State == DailyLogState.Created)
            {
                DetailPageViewModel detailViewModel = container.ResolveViewModel<DetailPageViewModel>(navigationService);
                // Stores the caller's command so the detail view model can switch to the review
                // screen; the review branch below stores the same command for the opposite switch.
                detailViewModel.SwitchToReviewCommand = changeDetailCommand;
                return detailViewModel;
            }

            ReviewPageViewModel reviewViewModel = container.ResolveViewModel<ReviewPageViewModel>(navigationService);
            reviewViewModel.SwitchToDetailCommand = changeDetailCommand;
            return reviewViewModel;
        }

        public async Task NavigateToWorkItemDetail(ProjectItemIdentifier itemIdentifier, INavigationService prismService, bool isModal = false)
        {
            // Must be set before any push, because the shared navigation service navigates through
            // whichever Prism service was stored last.
            _dailyLogNavigationService.PrismNavigationService = prismService;
            DailyLog dailyLog = await _dailyLogService.GetDailyLogAsync(itemIdentifier.ItemId);
            if (dailyLog == null || dailyLog.State == DailyLogState.Opened || dailyLog.State == DailyLogState.Created)
            {
                await _dailyLogNavigationService.PushDailyLogDetailPage(itemIdentifier);
            }
            else
            {
                await _dailyLogNavigationService.PushDailyLogReviewPage(itemIdentifier);
            }
        }

        public IEnumerable<IDeepLinkService> GetDeepLinkServices()
        {
            return new IDeepLinkService[]
            {
                new Services.DailyLogDeepLinkService(_dailyLogNavigationService)
            };
        }

        public async Task ResetToModuleList(ProjectIdentifier projectIdentifier, INavigationService prismService, bool resetToRoot = true)
        {
            // Same ordering as NavigateToWorkItemDetail: the Prism service is stored before the
            // reset is requested.
            _dailyLogNavigationService.PrismNavigationService = prismService;
            await _dailyLogNavigationService.ResetToDailyLogPage(projectIdentifier, resetToRoot);
        }

        public Task SetListFilter(FilterProperties filterProperties, ProjectIdentifier projectIdentifier)
        {
            // Completes at once and applies no filter.
            return Task.FromResult((object)null);
        }

        public Task<bool> GetCanCreate(ProjectIdentifier projectIdentifier)
        {
            // Reports that creation is not available for any project, and the create entry point
            // below completes at once without navigating.
            return Task.FromResult(false);
        }

        public Task NavigateToWorkItemCreate(ProjectIdentifier projectIdentifier, INavigationService prismService, bool removeCurrentPage, bool relateFromDrawing)
        {
            return Task.FromResult((object)null);
        }

        public void DemoModeUnitySetup(IContainerRegistry containerRegistry)
        {
        }

        public void DemoModeunityTeardown(IContainerRegistry containerRegistry)
        {
        }
    }
}
