using Field.Models;
using System.Threading;
using Field.Mobile.Common.Services.Interfaces;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    /// <summary>
    /// Holds PCO settings per project, keyed by an int project id.
    /// </summary>
    public interface IPCOProjectSettingsRepository : IRepository<PCOProjectSettings>
    {
        /// <summary>
        /// Deletes any PCO settings that are associated with a specific project.
        /// </summary>
        Task<int> DeletePCOProjectSettingsForProject(int projectId, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Retrieves the PCO settings that are associated with a specific project.
        /// </summary>
        Task<PCOProjectSettings> GetPCOProjectSettingsForProject(int projectId, CancellationToken token = default(CancellationToken));
    }
}
