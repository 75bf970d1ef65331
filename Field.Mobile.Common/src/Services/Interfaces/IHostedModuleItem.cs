/*
 * Declares what one hosted module supplies: access and create checks, work item filtering, detail
 * templates, views and view models, and navigation to detail, create and list pages. It also
 * supplies deep link services, list filters, and demo mode container setup.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Models;
using Prism.Ioc;
using Prism.Navigation;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IHostedModuleItem
	{
		Task<bool> HasAccess(Project projectRequested);
		Task<List<WorkItem>> FilterWorkItems(List<WorkItem> allWorkItems, CancellationToken ct);
		DataTemplate DetailDataTemplate(object vm);
		ModuleName ModuleName { get; }
		/// <summary>
		/// WorkItemTypes is a sequence, so one module can report several WorkItemEntityType values.
		/// </summary>
		IEnumerable<WorkItemEntityType> WorkItemTypes { get; }
		Task<ContentView> GetWorkItemDetailView(ProjectItemIdentifier itemIdentifier);
		/// <summary>
		/// Receives a change-detail ICommand, an IUnityContainer and a Prism INavigationService,
		/// and yields an ITeamNavigationViewModel.
		/// </summary>
		Task<ITeamNavigationViewModel> GetWorkItemDetailViewModel(ProjectItemIdentifier itemIdentifier, ICommand changeDetailCommand, IUnityContainer container, INavigationService navigationService);
		Task NavigateToWorkItemDetail(ProjectItemIdentifier itemIdentifier, INavigationService prismService, bool isModal = false);
		Task<bool> GetCanCreate(ProjectIdentifier projectIdentifier);
		/// <summary>
		/// removeCurrentPage and relateFromDrawing have no defaults, unlike isModal and resetToRoot
		/// on the neighbouring navigation calls.
		/// </summary>
		Task NavigateToWorkItemCreate(ProjectIdentifier projectIdentifier, INavigationService prismService, bool removeCurrentPage, bool relateFromDrawing);
		IEnumerable<IDeepLinkService> GetDeepLinkServices();
		Task ResetToModuleList(ProjectIdentifier projectIdentifier, INavigationService prismService, bool resetToRoot = true);
		Task SetListFilter(FilterProperties filterProperties, ProjectIdentifier projectIdentifier);

		/// <summary>
		/// Setup and teardown calls form a pair, and both are given a Prism IContainerRegistry.
		/// </summary>
		void DemoModeUnitySetup(IContainerRegistry containerRegistry);
		void DemoModeunityTeardown(IContainerRegistry containerRegistry);
	}
}
