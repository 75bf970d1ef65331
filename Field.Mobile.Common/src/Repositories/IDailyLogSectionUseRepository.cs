/*
 * Extends the generic repository with a read of section use for a project id and integer
 * configuration type.
 */
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface IDailyLogSectionUseRepository : IRepository<DailyLogSectionUse>
    {
        Task<DailyLogSectionUse> GetSectionUse(int projectId, int configurationType, CancellationToken token);
    }
}
