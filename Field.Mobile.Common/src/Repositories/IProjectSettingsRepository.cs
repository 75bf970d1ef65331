/*
 * Repository contract for ProjectSettings records that adds one read returning a single settings
 * record for an integer project id.
 */
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface IProjectSettingsRepository : IRepository<ProjectSettings>
    {
        Task<ProjectSettings> ReadProjectSettingsByProjectId(int projectId, CancellationToken token);
    }
}
