/*
 * Declares storage for submittal project settings, adding one read for a project's settings to the
 * base repository.
 */
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
// ReSharper disable UnusedMemberInSuper.Global
namespace Field.Mobile.Common.Repositories
{
    public interface ISubmittalProjectSettingsRepository : IRepository<SubmittalProjectSettings>
    {
        Task<SubmittalProjectSettings> ReadSubmittalProjectSettingsForProject(int projectId, CancellationToken token);
    }
}
