/*
 * Redirects the user away from a list page whose project is no longer available.
 * TriggeredDuringStart stores the project and navigation service, subscribes to sync failures for
 * the guarded entity type, and asks ShouldTrigger whether the project is missing from the stored
 * project list. Trigger is reached from start-up or from a matching sync failure, and its body
 * runs at most once per instance. That body clears a custom home page that points at the same
 * project and module, then pushes the to-do list. ProjectIdentifier and TeamNavigationService must
 * be set first, or ShouldTrigger and Trigger throw.
 */
using Common.Events;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Models;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.Common.Services
{
	public class ListPageNavigationGuard: IListPageNavigationGuard
	{
		#region Properties
		private WorkItemEntityType _guardedEntityType;
		/// <summary>
		/// Zero until the first Trigger. Interlocked.Exchange then sets it to 1, so later calls
		/// from start-up or from sync failures do nothing.
		/// </summary>
		private int _hasBeenTriggered = 0;
		[Dependency]
		public IProjectService ProjectService { get; set; }
		[Dependency]
		public ISettingsService SettingsService { get; set; }
		public ProjectIdentifier ProjectIdentifier { get; set; }
		public ITeamNavigationService TeamNavigationService { get; set; }
		#endregion

		#region Public
		public async Task<bool> TriggeredDuringStart(ProjectIdentifier projectIdentifier, ITeamNavigationService teamNavigationService, IEventSubscriber subscriber, WorkItemEntityType entityType)
		{
			ProjectIdentifier = projectIdentifier;
			TeamNavigationService = teamNavigationService;
			// The subscription is made before the awaited project lookup, so a sync failure that
			// arrives during the lookup can still trigger.
			AddEventSubscriptions(subscriber, entityType);

			if (await ShouldTrigger())
			{
				// Trigger pushes a page, so it is run on the main thread.
				await Device.InvokeOnMainThreadAsync(async () => await Trigger());
				return true;
			}

			return false;
		}

		public async Task<bool> ShouldTrigger()
		{
			if (ProjectIdentifier.Equals(ProjectIdentifier.Empty))
			{
				throw new InvalidOperationException("ListPageNavigationGuard: Project not set.");
			}

			// A null result counts as an empty list. An empty list gives false, because with no
			// projects known, absence cannot be judged. Example: ids {4, 9} with ProjectId 7 give
			// true, while ProjectId 9 gives false.
			var projectList = await ProjectService.GetAllProjectNamesAsync(CancellationToken.None) ?? new List<Project>();
			var projectForCurrentIdentifierIsNotInListOfProjects = projectList.Any() && !projectList.Any(x => x.Id == ProjectIdentifier.ProjectId);

			return projectForCurrentIdentifierIsNotInListOfProjects;
		}

		public async Task Trigger()
		{
			if (TeamNavigationService == null)
			{
				throw new InvalidOperationException("ListPageNavigationGuard: Navigation not set.");
			}

			// Only the first caller gets 0 back and runs the body. Any later call, even a
			// concurrent one, gets 1 and skips it. The navigation null check above still runs on
			// every call.
			if (Interlocked.Exchange(ref _hasBeenTriggered, 1) == 0)
			{
				var customHomePage = SettingsService.GetCustomHomePage();
				if (customHomePage != null)
				{
					var customHomePageProject = new ProjectIdentifier
					{
						ProjectId = customHomePage.ProjectId,
						EnterpriseId = customHomePage.EnterpriseId,
						BusinessUnitId = customHomePage.BusinessUnitId
					};
					// The saved home page is cleared only when both its project identifiers and
					// its module match this guard. A home page for another module of the same
					// project is kept.
					var projectWasDeleted = ProjectIdentifier.Equals(customHomePageProject) && ListModuleMatchesEntityType(_guardedEntityType, customHomePage.Module);
					if (projectWasDeleted)
					{
						SettingsService.DeleteCustomHomePage();
					}
				}
				await TeamNavigationService.PushToDoList();
			}
		}

		public void AddEventSubscriptions(IEventSubscriber subscriber, WorkItemEntityType guardedEntityType)
		{
			_guardedEntityType = guardedEntityType;
			subscriber.Subscribe<SyncFailedEvent<ProjectEntityListIdentifier>, ProjectEntityListIdentifier>(OnSyncFailed, ThreadOption.UIThread);
		}

		/// <summary>
		/// This is async void because it is an event callback, so the publisher does not observe
		/// exceptions from Trigger. Failures for other projects or entity types are ignored.
		/// </summary>
		private async void OnSyncFailed(ProjectEntityListIdentifier failedProjectEntityList)
		{
			if (failedProjectEntityList.ProjectIdentifier.Equals(ProjectIdentifier)
				 && failedProjectEntityList.WorkItemEntityType == _guardedEntityType)
			{
				await Trigger();
			}
		}
		#endregion

		#region Private
		/// <summary>
		/// Modules without a case, and mismatched pairs, return false.
		/// </summary>
		private bool ListModuleMatchesEntityType(WorkItemEntityType entityType, Enums.ModuleName module)
		{
			var isListModuleEqualToEntityType = false;
			switch (module)
			{
				case Enums.ModuleName.Issue:
					isListModuleEqualToEntityType = entityType == WorkItemEntityType.Issue;
					break;
				case Enums.ModuleName.DailyLog:
					isListModuleEqualToEntityType = entityType == WorkItemEntityType.DailyLog;
					break;
				case Enums.ModuleName.Drawings:
					isListModuleEqualToEntityType = entityType == WorkItemEntityType.Drawing;
					break;
				case Enums.ModuleName.Rfi:
					isListModuleEqualToEntityType = entityType == WorkItemEntityType.Rfi;
					break;
				case Enums.ModuleName.DocumentControl:
					isListModuleEqualToEntityType = entityType == WorkItemEntityType.Document;
					break;
				case Enums.ModuleName.Submittal:
					isListModuleEqualToEntityType = entityType == WorkItemEntityType.Submittal;
					break;
			}
			return isListModuleEqualToEntityType;
		}
		#endregion
	}
}
