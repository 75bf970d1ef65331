/*
 * Builds a swipeable carousel of one project's daily logs. GetEntities loads the logs through
 * DailyLogService. EntityToSwipeableViewModel asks the hosted module that handles daily-log work
 * items for each log's detail view model. GetSelectedItem picks the log to open from the current
 * item identifier. The constructor sets up a navigation bar with a back button and the entity
 * action command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.ViewModels.Interfaces;
using static Field.Mobile.Common.Views.Controls.TeamNavigationBar;
using Field.Mobile.DailyLogModule.Services.Interfaces;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;
using Field.Models;
using Field.DTOs.Enums;

namespace Field.Mobile.DailyLogModule.ViewModels
{
	public class DailyLogCarouselPageViewModel : BaseCarouselPageViewModel<DailyLog, IDailyLogNavigationService>
	{
		IDailyLogService _dailyLogService;

		/// <summary>
		/// Unity fills this property after construction, so it is null inside the constructor and
		/// must be set before GetEntities runs; assigning the same instance raises no change
		/// notification.
		/// </summary>
		[Dependency]
		public IDailyLogService DailyLogService
		{
			get { return _dailyLogService; }
			set
			{
				if (object.Equals(_dailyLogService, value))
					return;
				_dailyLogService = value;
				RaisePropertyChanged();
			}
		}

		public DailyLogCarouselPageViewModel(
			INavigationService navigationService,
			IDailyLogNavigationService teamNavigationService,
			IEventAggregator eventAggregator,
			INavigationMenuViewModel navigationMenuViewModel,
			IUnityContainer unityContainer,
			IHostedModuleService hostedModuleService,
			ILogger logger) :
			base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, unityContainer, hostedModuleService, logger)
		{
			// The flags and empty strings are positional, so each one's meaning follows
			// SetupTeamNavigationBar's parameter order.
			SetupTeamNavigationBar(
				LeftButtonType.Back,
				false,
				true,
				true,
				string.Empty,
				true,
				string.Empty,
				null,
				new Command(ExecuteEntityActionCommand),
				string.Empty,
				null,
				string.Empty,
				false);

			CarouselRightButtonText = "🎙";
			CarouselRightButtonImageSource = null;
		}

		protected override async Task<ISwipeableViewModel> EntityToSwipeableViewModel(DailyLog dailyLog)
		{
			// SingleOrDefault throws InvalidOperationException if more than one hosted module
			// lists DailyLog among its work item types.
			var module = HostedModuleService.GetModuleItems().SingleOrDefault(x => x.WorkItemTypes.Contains(WorkItemEntityType.DailyLog));
			var entityProjectItemIdentifier = new ProjectItemIdentifier(dailyLog);
			var viewmodel = await module.GetWorkItemDetailViewModel(entityProjectItemIdentifier, null, _unityContainer, _navigationService);
			var swipeableViewModel = viewmodel as ISwipeableViewModel;
			// Records which log this detail view model shows, using the same identifier that was
			// passed to the module.
			swipeableViewModel._currentItem = entityProjectItemIdentifier;
			swipeableViewModel.ModuleName = ModuleNames.GetModuleName(module.ModuleName, true);
			return swipeableViewModel;
		}

		protected override async Task<List<DailyLog>> GetEntities(CancellationToken ct)
		{
			// Cancellation follows Cts.Token, not the ct argument; ConfigureAwait(false) lets the
			// result come back off the calling context.
			return await DailyLogService.GetDailyLogsAsync(ProjectIdentifier.ProjectId, Cts.Token, false).ConfigureAwait(false);
		}

		protected override DailyLog GetSelectedItem(ProjectItemIdentifier currentProjectItemIdentifier)
		{
			// A log matches on its ClientId where the identifier has one, else on its server Id,
			// so each log created offline (all with Id default until they sync) is selected as
			// itself.
			return Entities.FirstOrDefault(x => currentProjectItemIdentifier.ItemClientId != Guid.Empty ? x.ClientId == currentProjectItemIdentifier.ItemClientId : x.Id == currentProjectItemIdentifier.ItemId);
		}
	}
}
