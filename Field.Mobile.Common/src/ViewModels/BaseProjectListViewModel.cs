/*
 * Backs a project picker. It loads every project with company info and marks each one accessible
 * if any hosted module grants access, and selected if it matches a passed-in identifier. It then
 * splits the cached list into current, favourite and other groups for display. GetGroups drives
 * the flow: it fetches and converts only on an initial load or pull-to-refresh, and otherwise
 * regroups the cached SelectableProjects. A lazily created cancellation source is shared by the
 * fetch and cancelled when the page is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Prism.Navigation;
using Prism.Events;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Strings;
using Common.Events;
using static Common.Events.ProjectSyncKey;

namespace Field.Mobile.Common.ViewModels
{
	public class BaseProjectListViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
	{
		IProjectService projectService;
		IHostedModuleService hostedModuleService;

		readonly INavigationMenuViewModel _navigationMenuViewModel;

		/// <summary>
		/// Loading starts true so the page shows as busy until UpdateUi runs after the first
		/// grouping.
		/// </summary>
		bool isLoading = true, isEmpty;
		string emptyProjectListText = string.Empty, filter;
		int currentProjectId;
		ObservableCollection<ProjectGroup<string, SelectableProject>> projectsGrouped;
		CancellationTokenSource _cts;
		List<SelectableProject> selectableProjects;

		/// <summary>
		/// Created on first use. CancelLoading nulls the field, so a later load gets a fresh,
		/// uncancelled source.
		/// </summary>
		protected CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());

		[Unity.Dependency]
		public IProjectService ProjectService {
			get => projectService;
			set {
				if (Equals (projectService, value))
					return;

				projectService = value;
				RaisePropertyChanged ();
			}
		}

		[Unity.Dependency]
		public IHostedModuleService HostedModuleService {
			get => hostedModuleService;
			set {
				if (Equals (hostedModuleService, value))
					return;

				hostedModuleService = value;
				RaisePropertyChanged ();
			}
		}

		public bool IsEmpty {
			get => isEmpty;
			set {
				if (isEmpty == value)
					return;

				isEmpty = value;
				RaisePropertyChanged ();
			}
		}

		public bool IsLoading {
			get => isLoading;
			set {
				if (isLoading == value)
					return;

				isLoading = value;
				RaisePropertyChanged ();
			}
		}

		public string EmptyProjectListText {
			get => emptyProjectListText;
			set {
				if (string.Equals (emptyProjectListText, value, StringComparison.Ordinal))
					return;

				emptyProjectListText = value;
				RaisePropertyChanged ();
			}
		}

		public string Filter {
			get => filter;
			set {
				if (string.Equals (filter, value, StringComparison.Ordinal))
					return;

				filter = value;
				RaisePropertyChanged ();
			}
		}

		public int CurrentProjectId
		{
			get => currentProjectId;
			set {
				if (currentProjectId == value)
					return;

				currentProjectId = value;
				RaisePropertyChanged ();
			}
		}

		public ObservableCollection <ProjectGroup<string, SelectableProject>> ProjectsGrouped
		{
			get => projectsGrouped;
			set {
				if (Equals (ProjectsGrouped, value))
					return;

				projectsGrouped = value;
				RaisePropertyChanged ();
			}
		}

		public List<SelectableProject> SelectableProjects
		{
			get => selectableProjects;
			set {
				if (Equals (SelectableProjects, value))
					return;

				selectableProjects = value;
				RaisePropertyChanged ();
			}
		}

		public BaseProjectListViewModel (
			INavigationService navigationService,
			ITeamNavigationService teamNavigationService,
			IEventAggregator eventAggregator,
			INavigationMenuViewModel navigationMenuViewModel,
			ILogger logger) : base (navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
		{
			_navigationMenuViewModel = navigationMenuViewModel;

			ProjectsGrouped = new ObservableCollection<ProjectGroup<string, SelectableProject>> ();
		}

		/// <summary>
		/// Records the current project, which RefreshProjectGroups later uses to split the lists.
		/// It then reports pending sends and starts a background Enterprise pull, and
		/// IsFetchingData reflects whether that pull is running.
		/// </summary>
		public override async void Initialize(INavigationParameters parameters)
		{
			base.Initialize(parameters);

			CurrentProjectId = AppSettingService.CurrentProject.ProjectId;

			IsSendingData = await SyncManager.CheckAnyPendingSendAndOnline();

			SyncManager.StartBackgroundPull<Enterprise>(false, null, true);
			IsFetchingData = SyncManager.IsSyncingItem<Enterprise>();
		}

		/// <summary>
		/// With false, the cached SelectableProjects are regrouped as they are, so an earlier call
		/// with true must already have filled them. projectIdentifiers is only used when fetching.
		/// </summary>
		public async Task GetGroups(bool isInitialLoadOrPullToRefresh, List<ProjectIdentifier> projectIdentifiers)
		{
			if (isInitialLoadOrPullToRefresh)
			{
				var projects = await ProjectService.GetAllProjectsWithCompanyInfoAsync(true, Cts.Token);
				SelectableProjects = await ConvertProjectsToSelectableProjects(projects, projectIdentifiers);
			}
			
			RefreshProjectGroups();
		}

		public async Task<List<SelectableProject>> ConvertProjectsToSelectableProjects(List<Project> projects, List<ProjectIdentifier> projectIdentifiers)
		{
			var hostedModules = HostedModuleService.GetModuleItems().ToArray();

			var selectableProjects = new List<SelectableProject>();

			foreach (var project in projects)
			{
				var hasAccess = false;

				// Any registered module that can view the project gives the user
				// access to view it.
				for (var x = 0; !hasAccess && x < hostedModules.Count(); x++) {
					// Modules are queried one at a time, and the loop stops at the first that
					// grants access. With three modules where the second returns true, the third
					// is never asked.
					hasAccess = await hostedModules[x].HasAccess (project);
				}

				// Determine whether project has already been selected.
				var isSelected = projectIdentifiers.Any(
					b => b.Equals(new ProjectIdentifier(project)));

				// Every project is kept, with or without access, so the result matches the input
				// in length and order.
				selectableProjects.Add(
					new SelectableProject(project, hasAccess)
					{
						IsSelected = isSelected
					});
			}

			return selectableProjects;
		}

		/// <summary>
		/// Splits SelectableProjects into three disjoint lists. Archived projects appear in none,
		/// the current project is excluded from the other two, and only favourites and others are
		/// narrowed by Filter. For example, with CurrentProjectId 5 and project 5 a favourite, it
		/// shows only under the current group, even if its description misses the filter.
		/// </summary>
		public void RefreshProjectGroups()
		{
			var currentProjectList = new List<SelectableProject>();
			if (CurrentProjectId != 0)
			{
				currentProjectList = SelectableProjects.Where(x => x.Project.Id == CurrentProjectId && !x.Project.IsArchived).ToList();
			}

			// A null IsProjectFavorite counts as not a favourite.
			var favorites = SelectableProjects.Where(x => x.Project.IsProjectFavorite == true 
				&& IsSearchTextInProjectDescription(x, Filter) 
				&& CurrentProjectId != x.Project.Id 
				&& !x.Project.IsArchived).ToList();

			var notFavorites = SelectableProjects.Where(x => x.Project.IsProjectFavorite != true 
				&& IsSearchTextInProjectDescription(x, Filter) 
				&& CurrentProjectId != x.Project.Id 
				&& !x.Project.IsArchived).ToList();

			// The new collection is bound to the view, so it is swapped in on the main thread.
			// UpdateUi runs there after the swap so it sees the new groups.
			Device.BeginInvokeOnMainThread(() => {
				ProjectsGrouped = new ObservableCollection<ProjectGroup<string, SelectableProject>>
				{
					new ProjectGroup<string, SelectableProject>(FieldLocalization.CurrentProject_AllCaps, 0, 
						currentProjectList),
					new ProjectGroup<string, SelectableProject>(FieldLocalization.FavoriteProjects_AllCaps, 1, 
						favorites),
					new ProjectGroup<string, SelectableProject>(FieldLocalization.AllOtherProjects_AllCaps, 2, 
						notFavorites)
				};

				UpdateUi();
			});
		}

		/// <summary>
		/// Case-insensitive substring match on the description. A null, empty or whitespace filter
		/// matches every project, and "tow" matches "Main Tower".
		/// </summary>
		public bool IsSearchTextInProjectDescription(SelectableProject selectableProject, string filter)
		{
			if (string.IsNullOrEmpty(filter) || string.IsNullOrWhiteSpace(filter))
				return true;
			
			if (selectableProject.Project.ProjectDescription.ToLower().Contains(filter.ToLower()))
				return true;
			
			return false;
		}

		/// <summary>
		/// Only a sync that completes with key None triggers a reload; any other key returns at
		/// once. The selection is rebuilt from the current list, or is empty if nothing has been
		/// loaded yet.
		/// </summary>
		public async Task TryUpdateProjectsFromSyncChange(ProjectSyncKey syncCompletedKey)
		{
			if(syncCompletedKey != None)
				return;

			// Reload after sync passes the currently selected projects so their selection is kept.
			var selected = SelectableProjects?.Where(x => x.IsSelected)
				.Select(x => new ProjectIdentifier(x.Project)).ToList() ?? new List<ProjectIdentifier>();
			await GetGroups(true, selected);
		}

		/// <summary>
		/// Cancels the token passed to the project fetch, so an in-flight load stops when the page
		/// goes away.
		/// </summary>
		public override void Destroy()
		{
			base.Destroy();
			CancelLoading("User navigated away from the project page. Cancelling tasks.");
		}

		protected void UpdateUi()
		{
			IsEmpty = !ProjectsGrouped.Any() || ProjectsGrouped == null;
			if (IsEmpty)
				EmptyProjectListText = RfiLocalization.No_Projects;

			IsLoading = false;
		}

		/// <summary>
		/// Disposing and nulling after Cancel means the next read of Cts builds a new source
		/// instead of reusing a cancelled one.
		/// </summary>
		void CancelLoading(string message)
		{
			Debug.WriteLine(message);
			_cts?.Cancel();
			_cts?.Dispose();
			_cts = null;
		}
	}
}
