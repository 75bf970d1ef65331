/*
 * Declares issue project settings data access: reading one project's settings by int id, and
 * merging a list of IssueProjectSettingsDto objects through a call that takes no project id.
 */
using Field.DTOs;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
	public interface IIssueProjectSettingsRepository : IRepository<IssueProjectSettings>
	{
		Task<IssueProjectSettings> ReadIssueSettingsForProject(int projectId, CancellationToken token);
		Task MergeIssueProjectSettingsDtos(List<IssueProjectSettingsDto> projectSettings, CancellationToken token);
	}
}
