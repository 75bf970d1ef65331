using Field.Mobile.Common.Services.Interfaces;
using Field.Models;

namespace Field.Mobile.Common.Repositories
{
    /// <summary>
    /// The daily log settings of each project, kept by their Id.
    /// </summary>
    public interface IDailyLogProjectSettingsRepository : IRepository<DailyLogProjectSettings>
    {
    }
}
