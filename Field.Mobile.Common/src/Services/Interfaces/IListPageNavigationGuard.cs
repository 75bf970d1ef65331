/*
 * Declares one guard call that returns a bool, given a project, an ITeamNavigationService, an
 * IEventSubscriber and a WorkItemEntityType.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
	public interface IListPageNavigationGuard
	{
		Task<bool> TriggeredDuringStart(ProjectIdentifier projectIdentifier, ITeamNavigationService teamNavigationService, IEventSubscriber subscriber, WorkItemEntityType entityType);
	}
}
