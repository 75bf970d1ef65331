using Field.Models;

namespace Field.Mobile.DailyLogModule.Services.Interfaces
{
    /// <summary>
    /// Call entries of a daily log.
    /// </summary>
    public interface IDailyLogCallsService : IDailyLogChildService<DailyLogCallLog>
    {
    }
}
